/*
 * Finds phone numbers and email addresses in crawled page content and passes each accepted hit to
 * AddPageIfNew with a kind code: 0 for emails, 1 from ExtractPhoneNumbers and 9 from
 * ExtractPhoneNumbersAlt. Each extractor first asks ShouldSkipDomain whether the page's host has
 * reached its result limit. It then decodes and cleans the HTML, runs a regex scan, and filters
 * candidates through the configured word lists and options. Emails whose domain is neither known
 * nor blocked are queued in deferredEmails when VerifyEmailDomains is on, instead of being added.
 * ShouldSkipDomain and TryReserveDomain share the per-host tuples in domainHits: Item1 counts
 * results and Item2 counts pages. Both can ask the crawler to stop a host and report it. Every
 * method catches its own exceptions, so a failure partway through a page ends that page's scan
 * without an error reaching the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Abot.Crawler;
using CefSharp;

public partial class BrowserForm : Form, IRequestHandler
{
    /// <summary>
    /// Scans one page for phone numbers. Entities are decoded first, then CSS or scripts are
    /// optionally removed, then comments are stripped and tags are optionally stripped.
    /// defaultFilter finds the candidates. A candidate with more than 15 digits is cut into pieces
    /// by PhoneSplitPattern, and each piece is tested on its own. Whole candidates and pieces then
    /// pass the same chain of tests: excluded terms, defaultSearch, dates, phoneMustContain, the
    /// keyword lists and OnlyVerifiedPhones. Each survivor is recorded with kind 1.
    /// </summary>
    private void ExtractPhoneNumbers(string content, string title, string url, bool extraFlag = false)
    {
        try
        {
            // A count of 0 records no new results. It only asks whether the host has already
            // reached MaxResultsPerDomain, so a page from a host at its limit is not scanned at
            // all.
            if (this.options.LimitPerDomain && this.ShouldSkipDomain(url, 0, true))
            {
                return;
            }
            try
            {
                // If HtmlDecode throws, the content stays as received. If a later Replace throws,
                // the decoded text is kept. Either way the scan continues.
                content = WebUtility.HtmlDecode(content);
                // These replacements run after HtmlDecode. Entity text that is still present after
                // the first decode, for example text that was encoded twice, is turned into its
                // character in this second pass.
                content = content.Replace(UiText.EncodedSpace, UiText.Space).Replace(UiText.AmpEntity, "&").Replace(UiText.LtEntity, "<").Replace(UiText.GtEntity, ">").Replace(UiText.SlashCharRef, "/").Replace(UiText.QuoteEntity, UiText.DoubleQuote).Replace(UiText.AposCharRef, "'").Replace(UiText.AmpCharRef, "&").Replace(UiText.LtCharRef, "<").Replace(UiText.GtCharRef, ">").Replace(UiText.NbspEntity, " ");
            }
            catch
            {
            }
            // The empty default matters when cleaning fails. If RemoveCssAndJs throws, pageText
            // stays empty and nothing is found. If StripComments or CleanHtml throws, the scan
            // uses the last step that succeeded.
            string pageText = "";
            try
            {
                pageText = ((this.options.RemoveCss || this.options.RemoveScripts) ? this.RemoveCssAndJs(content, this.options.RemoveCss, this.options.RemoveScripts) : content);
                pageText = this.StripComments(pageText);
                if (this.options.StripTags)
                {
                    pageText = this.CleanHtml(pageText);
                }
            }
            catch
            {
            }
            // The regex runs twice, once to size the allMatches and once to fill it. Candidates with
            // fewer than minDigits digits are dropped before any per-candidate checks run.
            Match[] allMatches = new Match[Regex.Matches(pageText, this.defaultFilter).Count];
            Regex.Matches(pageText, this.defaultFilter).CopyTo(allMatches, 0);
            List<Match> matches = (from o in allMatches
                       where o.ToString().Trim().Count(char.IsDigit) >= this.minDigits
                       select o).ToList<Match>();
            bool prefixMatched = false;
            for (int index = 0; index < matches.Count; index++)
            {
                // The prefixMatched is reset for each candidate. TryParsePhone sets it through the ref
                // parameter, and OnlyVerifiedPhones relies on it not carrying over from an earlier
                // match.
                prefixMatched = false;
                string value = matches[index].Groups[0].Value;
                // The raw match, lowercased and trimmed, must pass IsPhoneNumber before any other
                // test is applied.
                if (this.IsPhoneNumber(value.ToLower().Trim()))
                {
                    // The digit count is taken again on the text left after NonPhoneCharPattern is
                    // removed. This second count decides both the minimum-length test and whether
                    // the candidate is split.
                    string phone = Regex.Replace(value.ToLower().Trim(), UiText.NonPhoneCharPattern, "");
                    int digitCount = phone.Count(char.IsDigit);
                    if (digitCount >= this.minDigits)
                    {
                        // A candidate with 16 or more digits goes to the split path. One with
                        // exactly 15 digits is tested whole in the else branch.
                        if (digitCount > 15)
                        {
                            // The pieces are cut from the lowercased raw match, not from the
                            // stripped phone, so separators are still present when
                            // PhoneSplitPattern runs.
                            MatchCollection matchCollection = Regex.Matches(value.ToLower().Trim(), UiText.PhoneSplitPattern);
                            for (int i = 0; i < matchCollection.Count; i++)
                            {
                                prefixMatched = false;
                                phone = Regex.Replace(matchCollection[i].Groups[0].Value.ToLower().Trim(), UiText.NonPhoneCharPattern, "");
                                digitCount = phone.Count(char.IsDigit);
                                // On this path the excluded terms are compared with the stripped
                                // piece. On the whole-candidate path they are compared with the
                                // raw match.
                                if (!(this.excludedTerms != null && this.excludedTerms.Any(phone.Contains)))
                                {
                                    // defaultSearch and the date test below both look at the raw
                                    // piece text, not the stripped one.
                                    if (Regex.Match(matchCollection[i].Groups[0].Value, this.defaultSearch).Success)
                                    {
                                        // LooksLikeDate is consulted only when at least one date
                                        // format is configured. With none configured, no candidate
                                        // is rejected as a date.
                                        if (!this.options.DateFormats.Any<string>() || !this.LooksLikeDate(matchCollection[i].Groups[0].Value))
                                        {
                                            // When phoneMustContain is non-empty, a piece must either
                                            // match the prefix pattern or contain one of the
                                            // entries. Otherwise it is skipped.
                                            if (!(this.phoneMustContain.Count > 0 && !Regex.Match(phone, UiText.LeadingPlusPattern).Success && !this.phoneMustContain.Any(phone.Contains)))
                                            {
                                                // stripped keeps only the characters
                                                // NonDigitOrPlusPatternEscaped does not remove.
                                                // TryParsePhone may rewrite it through its ref
                                                // parameter, and it becomes the second value
                                                // recorded by AddPageIfNew.
                                                string stripped = Regex.Replace(phone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                                // TryParsePhone runs only when at least one keyword,
                                                // exclusion or name list is non-empty. With all
                                                // three empty, every candidate passes, and the prefixMatched
                                                // stays false for that candidate.
                                                if ((this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref stripped, ref prefixMatched))
                                                {
                                                    // With OnlyVerifiedPhones on, a candidate is kept
                                                    // only if TryParsePhone set the prefixMatched. When all
                                                    // keyword lists are empty, that call is skipped, so
                                                    // no phone passes.
                                                    if (!this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && prefixMatched))
                                                    {
                                                        // The first value is the piece with non-phone
                                                        // characters removed again. The second is stripped,
                                                        // possibly rewritten by TryParsePhone.
                                                        this.AddPageIfNew(1, Regex.Replace(phone.Trim(), UiText.NonPhoneCharPattern, ""), stripped, title, url, false);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Whole candidates of 15 digits or fewer are checked against excluded
                            // terms using the raw match text.
                            if (!(this.excludedTerms != null && this.excludedTerms.Any(value.Contains)))
                            {
                                if (Regex.Match(value, this.defaultSearch).Success)
                                {
                                    if (!this.options.DateFormats.Any<string>() || !this.LooksLikeDate(value))
                                    {
                                        // This is the same phoneMustContain rule as on the split
                                        // path, written as a positive test. Either the list is
                                        // empty, the stripped phone matches LeadingPlusPattern, or
                                        // it contains one of the entries.
                                        if (this.phoneMustContain.Count <= 0 || Regex.Match(phone, UiText.LeadingPlusPattern).Success || this.phoneMustContain.Any(phone.Contains))
                                        {
                                            string stripped = Regex.Replace(phone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                            // prefixMatched was cleared at the top of this
                                            // candidate's loop pass, so only this call can set it.
                                            if ((this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref stripped, ref prefixMatched))
                                            {
                                                if (!this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && prefixMatched))
                                                {
                                                    // Kind 1 is used by this extractor for all phone
                                                    // hits, whether they come from split pieces or from
                                                    // whole candidates.
                                                    this.AddPageIfNew(1, Regex.Replace(phone.Trim(), UiText.NonPhoneCharPattern, ""), stripped, title, url, false);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// A second phone scan that prepares its text differently and records hits with kind 9.
    /// CleanHtml runs first, then the literal key/value substitutions and the removed terms. After
    /// that come HTML decoding and removal of zero-width characters, and finally CSS/script removal
    /// and either tag or comment stripping. Long candidates are split as in ExtractPhoneNumbers. A
    /// piece whose digit count falls outside the range from minDigits to maxDigits can be split
    /// once more into two halves on a single separator.
    /// </summary>
    private void ExtractPhoneNumbersAlt(string content, string title, string url)
    {
        try
        {
            // As in the other extractors, a count of 0 only tests whether the host has already
            // reached its result limit.
            if (this.options.LimitPerDomain && this.ShouldSkipDomain(url, 0, true))
            {
                return;
            }
            // This cleaned pageText receives the email and error-list substitutions, and is what the
            // regex scan below prepares its input from.
            string pageText = this.CleanHtml(content);
            if (this.replacementKeys.Count > 0)
            {
                for (int i = 0; i < this.replacementKeys.Count; i++)
                {
                    // replacementKeys and replacementValues are read by matching index, so replacementValues
                    // must be at least as long as replacementKeys. Each entry is replaced as literal
                    // pageText.
                    pageText = pageText.Replace(this.replacementKeys[i], this.replacementValues[i]);
                }
            }
            if (this.removedTerms.Count > 0)
            {
                // Each removed term is replaced by one space, not by nothing. Text on either side
                // of it therefore stays separated instead of running together into one longer
                // digit string.
                pageText = this.removedTerms.Aggregate(pageText, (string current, string o) => current.Replace(o, " "));
            }
            // Decoding happens after CleanHtml and the substitutions. The decoded copy is what the
            // regex scan sees.
            content = HttpUtility.HtmlDecode(pageText).Replace(UiText.ZeroWidthSpace, "");
            // CSS and script removal works on the decoded text, so markup that was only visible
            // after decoding is also covered.
            string input = (this.options.RemoveCss || this.options.RemoveScripts) ? this.RemoveCssAndJs(content, this.options.RemoveCss, this.options.RemoveScripts) : content;
            // When tags are kept, StripComments is applied instead of CleanHtml. The two
            // branches never both run.
            input = (this.options.StripTags ? this.CleanHtml(input) : this.StripComments(input));
            // defaultFilter is run twice over the same input. The first run sizes the array and
            // the second fills it. Candidates with fewer than minDigits digits are then dropped.
            Match[] allMatches = new Match[Regex.Matches(input, this.defaultFilter).Count];
            Regex.Matches(input, this.defaultFilter).CopyTo(allMatches, 0);
            List<Match> matches = (from o in allMatches
                       where o.ToString().Trim().Count(char.IsDigit) >= this.minDigits
                       select o).ToList<Match>();
            for (int index = 0; index < matches.Count; index++)
            {
                // prefixMatched is declared inside the loop, so each candidate starts with false.
                bool prefixMatched = false;
                string value = matches[index].Groups[0].Value;
                if (this.IsPhoneNumber(value.ToLower().Trim()))
                {
                    string phone = Regex.Replace(value.ToLower().Trim(), UiText.NonPhoneCharPattern, "");
                    int digitCount = phone.Count(char.IsDigit);
                    if (digitCount >= this.minDigits)
                    {
                        // Candidates with more than 15 digits are cut into pieces with
                        // PhoneSplitPattern, as in ExtractPhoneNumbers.
                        if (digitCount > 15)
                        {
                            MatchCollection matchCollection = Regex.Matches(value.ToLower().Trim(), UiText.PhoneSplitPattern);
                            for (int j = 0; j < matchCollection.Count; j++)
                            {
                                // The flag is cleared for each piece before TryParsePhone can set
                                // it.
                                prefixMatched = false;
                                phone = Regex.Replace(matchCollection[j].Groups[0].Value.ToLower().Trim(), UiText.NonPhoneCharPattern, "");
                                digitCount = phone.Count(char.IsDigit);
                                // A piece whose digit count falls outside the range from
                                // minDigits to maxDigits is split once more on a separator. The
                                // separator must occur exactly once, checked in the order dash,
                                // comma, dot, space. Otherwise the piece is dropped.
                                bool outOfRange = digitCount < this.minDigits || digitCount > this.maxDigits;
                                string stripped;
                                if (outOfRange)
                                {
                                    char separator;
                                    // Example: a piece "0123-4567890123" has exactly one dash, so
                                    // it is split into "0123" and "4567890123". "01-23-45" has two
                                    // dashes, so the comma is tried next.
                                    if (Regex.Matches(phone, "-").Count == 1)
                                    {
                                        separator = '-';
                                    }
                                    else
                                    {
                                        if (Regex.Matches(phone, ",").Count == 1)
                                        {
                                            separator = ',';
                                        }
                                        else
                                        {
                                            if (Regex.Matches(phone, "\\.").Count == 1)
                                            {
                                                separator = '.';
                                            }
                                            else
                                            {
                                                // A space-separated piece is used only when
                                                // SpaceSeparatorPattern matches exactly once. If no
                                                // separator qualifies, continue drops the piece.
                                                if (Regex.Matches(phone, UiText.SpaceSeparatorPattern).Count != 1)
                                                {
                                                    continue;
                                                }
                                                separator = ' ';
                                            }
                                        }
                                    }
                                    // For a dash, comma or dot, exactly one occurrence was
                                    // counted, so Split returns exactly two parts.
                                    string[] parts = phone.Split(new char[] { separator });
                                    // Each half must avoid every excluded term and must match
                                    // defaultSearch before the remaining tests are applied to it.
                                    foreach (string part in from splitPhone in parts
                                                             where this.excludedTerms == null || !this.excludedTerms.Any(splitPhone.Contains)
                                                             select splitPhone into splitPhone
                                                             where Regex.Match(splitPhone, this.defaultSearch).Success
                                                             select splitPhone)
                                    {
                                        if (!this.options.DateFormats.Any<string>() || !this.LooksLikeDate(part))
                                        {
                                            // The phoneMustContain rule is applied to each half,
                                            // not to the whole piece.
                                            if (this.phoneMustContain.Count <= 0 || Regex.Match(part, UiText.LeadingPlusPattern).Success || this.phoneMustContain.Any(part.Contains))
                                            {
                                                // Each half must have no more than maxDigits digits.
                                                // Halves that are still too long are discarded.
                                                if (part.Count(char.IsDigit) <= this.maxDigits)
                                                {
                                                    string strippedPart = Regex.Replace(part.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                                    // TryParsePhone receives the whole piece as its
                                                    // first argument and the half's stripped text by
                                                    // ref.
                                                    if ((this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref strippedPart, ref prefixMatched))
                                                    {
                                                        if (!this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && prefixMatched))
                                                        {
                                                            // The value recorded is the half, not the whole
                                                            // piece, with non-phone characters removed.
                                                            this.AddPageIfNew(9, Regex.Replace(part.Trim(), UiText.NonPhoneCharPattern, ""), strippedPart, title, url, false);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An in-range piece is tested as a whole, with the same
                                    // defaultSearch, date and phoneMustContain rules as the other
                                    // paths.
                                    if (Regex.Match(matchCollection[j].Groups[0].Value, this.defaultSearch).Success)
                                    {
                                        if (!this.options.DateFormats.Any<string>() || !this.LooksLikeDate(matchCollection[j].Groups[0].Value))
                                        {
                                            if (!(this.phoneMustContain.Count > 0 && !Regex.Match(phone, UiText.LeadingPlusPattern).Success && !this.phoneMustContain.Any(phone.Contains)))
                                            {
                                                // stripped is assigned only on this branch. The
                                                // out-of-range branch uses strippedPart instead.
                                                stripped = Regex.Replace(phone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                                if ((this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref stripped, ref prefixMatched))
                                                {
                                                    if (!this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && prefixMatched))
                                                    {
                                                        this.AddPageIfNew(9, Regex.Replace(phone.Trim(), UiText.NonPhoneCharPattern, ""), stripped, title, url, false);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Candidates of 15 digits or fewer skip splitting and follow the same
                            // tests as in ExtractPhoneNumbers, but are recorded with kind 9.
                            if (!(this.excludedTerms != null && this.excludedTerms.Any(value.Contains)))
                            {
                                if (Regex.Match(value, this.defaultSearch).Success)
                                {
                                    if (!this.options.DateFormats.Any<string>() || !this.LooksLikeDate(value))
                                    {
                                        if (this.phoneMustContain.Count <= 0 || Regex.Match(phone, UiText.LeadingPlusPattern).Success || this.phoneMustContain.Any(phone.Contains))
                                        {
                                            string stripped = Regex.Replace(phone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                            if ((this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref stripped, ref prefixMatched))
                                            {
                                                if (!this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && prefixMatched))
                                                {
                                                    this.AddPageIfNew(9, Regex.Replace(phone.Trim(), UiText.NonPhoneCharPattern, ""), stripped, title, url, false);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Lowercases the url and puts UiText.HttpPrefix in front when UrlSchemeMarker is absent, so a
    /// bare host can still be parsed as a Uri. Any parse failure yields "". ShouldSkipDomain and
    /// TryReserveDomain treat "" as no host, and then count nothing.
    /// </summary>
    private string GetHostName(string url)
    {
        try
        {
            return new Uri((url.ToLower().Contains(UiText.UrlSchemeMarker) ? url.ToLower() : (UiText.HttpPrefix + url.ToLower()))).Host.ToLower();
        }
        catch
        {
        }
        return "";
    }

    /// <summary>
    /// Scans one page for email addresses. Each lowercased match from EmailPattern must pass
    /// IsValidEmailAddress, allowedWords, blockedWords, keywordList and, when enabled, the
    /// same-domain rule. An address not yet present in cache is then either added with kind 0 or,
    /// under VerifyEmailDomains, resolved through knownDomains, blockedDomains or the
    /// deferredEmails queue.
    /// </summary>
    private void ExtractEmailAddresses(string content, string title, string url, bool extraFlag = false)
    {
        try
        {
            if (this.options.LimitPerDomain && this.ShouldSkipDomain(url, 0, true))
            {
                return;
            }
            try
            {
                content = WebUtility.HtmlDecode(content);
                // Besides the entity replacements, AtPlaceholder is turned into AtSign, so
                // addresses written with that placeholder can match EmailPattern.
                content = content.Replace(UiText.AtPlaceholder, UiText.AtSign).Replace(UiText.AmpEntity, "&").Replace(UiText.LtEntity, "<").Replace(UiText.GtEntity, ">").Replace(UiText.SlashCharRef, "/").Replace(UiText.QuoteEntity, UiText.DoubleQuote).Replace(UiText.AposCharRef, "'").Replace(UiText.AmpCharRef, "&").Replace(UiText.LtCharRef, "<").Replace(UiText.GtCharRef, ">").Replace(UiText.NbspEntity, " ");
            }
            catch
            {
            }
            // Unlike the phone scans, comments and tags are not stripped here, so addresses inside
            // attributes and markup are still seen.
            string input = content;
            try
            {
                if (this.options.EmailRemoveCss || this.options.EmailRemoveScripts)
                {
                    input = this.RemoveCssAndJs(content, this.options.EmailRemoveCss, this.options.EmailRemoveScripts);
                }
            }
            catch
            {
            }
            MatchCollection matches = Regex.Matches(input, UiText.EmailPattern);
            for (int index = 0; index < matches.Count; index++)
            {
                // The address is lowercased before every check, so the word lists, keywordList,
                // cache and domain dictionaries are all compared against lowercase text.
                string email = matches[index].Groups[0].Value.ToLower();
                if (!this.IsValidEmailAddress(email))
                {
                    continue;
                }
                if (this.allowedWords != null && this.allowedWords.Count > 0)
                {
                    bool allowed;
                    switch (this.options.AllowedWordsMode)
                    {
                        case 0:
                            allowed = this.allowedWords.Any((string o) => email.StartsWith(o));
                            break;
                        case 1:
                            allowed = this.allowedWords.Any((string o) => email.EndsWith(o));
                            break;
                        case 2:
                            allowed = this.allowedWords.Any(email.Contains);
                            break;
                        default:
                            allowed = true;
                            break;
                    }
                    if (!allowed)
                    {
                        continue;
                    }
                }
                if (this.blockedWords != null && this.blockedWords.Count > 0)
                {
                    bool blocked;
                    // Same modes as allowedWords. Any other value blocks nothing, so the address
                    // goes on to the keyword test.
                    switch (this.options.BlockedWordsMode)
                    {
                        case 0:
                            blocked = this.blockedWords.Any((string o) => email.StartsWith(o));
                            break;
                        case 1:
                            blocked = this.blockedWords.Any((string o) => email.EndsWith(o));
                            break;
                        case 2:
                            blocked = this.blockedWords.Any(email.Contains);
                            break;
                        default:
                            blocked = false;
                            break;
                    }
                    if (blocked)
                    {
                        continue;
                    }
                }
                // With keywordList null or empty every address passes. Otherwise the address must
                // contain at least one entry.
                if (this.keywordList == null || this.keywordList.Count <= 0 || this.keywordList.Any(email.Contains))
                {
                    int kind = 0;
                    if (this.options.SameDomainEmailsOnly)
                    {
                        string[] parts = email.Split(new char[] { '@' });
                        if (parts.Length > 1)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(url))
                                {
                                    if (!new Uri(url).Host.ToLower().Trim().Contains(parts[1].ToLower().Trim()))
                                    {
                                        continue;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // An address already present in cache is dropped here without any further
                    // checks.
                    if (!this.cache.ContainsKey(email))
                    {
                        if (this.options.VerifyEmailDomains)
                        {
                            try
                            {
                                // The raw match is split again to get the domain. If it has no
                                // '@', indexing element 1 throws, and the catch drops the address.
                                // Without VerifyEmailDomains, such an address would be added
                                // instead.
                                string[] addressParts = matches[index].Groups[0].Value.ToLower().Trim().Split(new char[] { '@' });
                                // A known domain is added at once, a blocked domain is dropped,
                                // and any other domain is queued as a CrawlTask in deferredEmails
                                // instead of being added now.
                                if (this.knownDomains.ContainsKey(addressParts[1]))
                                {
                                    this.AddPageIfNew(kind, email, "", title, url, extraFlag);
                                    continue;
                                }
                                if (this.blockedDomains.ContainsKey(addressParts[1]))
                                {
                                    continue;
                                }
                                CrawlTask crawlTask = new CrawlTask();
                                crawlTask.Email = email;
                                crawlTask.Title = title;
                                crawlTask.Url = url;
                                this.deferredEmails.Enqueue(crawlTask);
                                continue;
                            }
                            catch
                            {
                                continue;
                            }
                        }
                        // Without VerifyEmailDomains, an address that passed every filter and is
                        // not in cache is added directly.
                        this.AddPageIfNew(kind, email, "", title, url, extraFlag);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    private bool IsValidEmailAddress(string email)
    {
        try
        {
            string[] parts = email.Split(new char[] { '@' });
            if (parts.Length > 1)
            {
                if (this.options.MaxEmailUserLength > 0 && parts[0].Length > this.options.MaxEmailUserLength)
                {
                    return false;
                }
                if (this.options.MaxEmailDomainLength > 0 && parts[1].Length > this.options.MaxEmailDomainLength)
                {
                    return false;
                }
                if (!this.IsValidUrl(parts[1]))
                {
                    return false;
                }
            }
        }
        catch
        {
        }
        return true;
    }

    /// <summary>
    /// Adds count results to the host's tally in domainHits (Item1) and returns true when the
    /// caller should stop using this host. A new host is stored as (count, 0) and is refused only
    /// if stopCrawl, StopCrawlingDomain and LimitPerDomain are all on and count alone reaches
    /// MaxResultsPerDomain. Example for a known host: with MaxResultsPerDomain 10, a tally of 8 and
    /// count 2 gives 10 &gt;= 10, so the crawler is told to skip the host and true is returned.
    /// </summary>
    private bool ShouldSkipDomain(string url, int count, bool stopCrawl = true)
    {
        try
        {
            // With localMode set, every page is reported as over the limit, so the
            // extractors return before scanning anything.
            bool result;
            if (this.localMode)
            {
                result = true;
            }
            else
            {
                string host = this.GetHostName(url);
                // An empty host, from a url GetHostName cannot parse, is never counted and is
                // never refused.
                if (host != "")
                {
                    if (this.domainHits.TryAdd(host, Tuple.Create<int, int>(count, 0)))
                    {
                        if (stopCrawl && this.options.StopCrawlingDomain && this.options.LimitPerDomain)
                        {
                            if (count >= this.options.MaxResultsPerDomain)
                            {
                                // The message is reported only when DonotCrawlDomain returns true,
                                // but the method returns true in either case.
                                if (this.crawler != null && this.crawler.DonotCrawlDomain(host))
                                {
                                    this.ReportMessage(string.Concat(new string[]
                                    {
                                    UiText.DomainResultLimitPrefix,
                                    this.options.MaxResultsPerDomain.ToString(),
                                    UiText.DomainLimitSuffix
                                    }), host, MessageKind.HAPPYMESSAGE);
                                }
                                result = true;
                                return result;
                            }
                        }
                    }
                    else
                    {
                        Tuple<int, int> tuple;
                        this.domainHits.TryGetValue(host, out tuple);
                        // With count 0 the stored tally is left unchanged, and the call only tests
                        // the existing tally against the limit.
                        if (count > 0)
                        {
                            this.domainHits[host] = Tuple.Create<int, int>(tuple.Item1 + count, (count <= 0) ? tuple.Item2 : 0);
                        }
                        // For a host that is already stored, the limit test needs a crawler but
                        // not StopCrawlingDomain, unlike the test for a new host.
                        if (this.crawler != null && stopCrawl && this.options.LimitPerDomain)
                        {
                            if (tuple.Item1 + count >= this.options.MaxResultsPerDomain)
                            {
                                if (this.crawler.DonotCrawlDomain(host))
                                {
                                    this.ReportMessage(string.Concat(new string[]
                                    {
                                    UiText.DomainResultLimitPrefix,
                                    this.options.MaxResultsPerDomain.ToString(),
                                    UiText.DomainLimitSuffix
                                    }), host, MessageKind.HAPPYMESSAGE);
                                }
                                result = true;
                                return result;
                            }
                        }
                    }
                }
                result = false;
            }
            return result;
        }
        catch
        {
        }
        // An exception anywhere above leads here, and the page is not skipped.
        return false;
    }

    /// <summary>
    /// Counts pages per host in domainHits (Item2) and returns false when the caller should not
    /// take the page. It returns false only when StopCrawlingDomain is on and the host is past
    /// MaxPagesPerDomain. With StopCrawlingDomain off, pages are counted but always taken. An empty
    /// host or an exception also returns true.
    /// </summary>
    private bool TryReserveDomain(string url)
    {
        try
        {
            string host = this.GetHostName(url);
            if (host != "")
            {
                // A new host starts with 0 results and 1 page.
                if (this.domainHits.TryAdd(host, Tuple.Create<int, int>(0, 1)))
                {
                    // A page cap of 1 or less stops the host on its very first page. The method
                    // returns false only past the cap, so with a cap of 1 that page is still taken.
                    if (this.options.StopCrawlingDomain && 1 >= this.options.MaxPagesPerDomain)
                    {
                        if (this.crawler.DonotCrawlDomain(host))
                        {
                            this.ReportMessage(string.Concat(new string[]
                            {
                                UiText.DomainPageLimitPrefix,
                                this.options.MaxPagesPerDomain.ToString(),
                                UiText.DomainLimitSuffix
                            }), host, MessageKind.WARNING);
                        }
                        // With a cap of exactly 1 this returns true. With a cap of 0 or less it
                        // returns false, so even the first page is refused.
                        return 1 <= this.options.MaxPagesPerDomain;
                    }
                }
                else
                {
                    Tuple<int, int> hits;
                    this.domainHits.TryGetValue(host, out hits);
                    // This call adds no new host, so a null value means nothing is recorded and
                    // the page is taken.
                    if (hits != null)
                    {
                        // The page counter is incremented before the limit test. With
                        // MaxPagesPerDomain 3, the third page for a host bans the host and is
                        // still taken; a later one returns false.
                        this.domainHits[host] = Tuple.Create<int, int>(hits.Item1, hits.Item2 + 1);
                        if (this.options.StopCrawlingDomain && hits.Item2 + 1 >= this.options.MaxPagesPerDomain)
                        {
                            if (this.crawler.DonotCrawlDomain(host))
                            {
                                this.ReportMessage(string.Concat(new string[]
                                {
                                    UiText.DomainPageLimitPrefix,
                                    this.options.MaxPagesPerDomain.ToString(),
                                    UiText.DomainLimitSuffix
                                }), host, MessageKind.WARNING);
                            }
                            // Example: with a cap of 3 and 3 pages already stored, the fourth page
                            // gives 4 >= 3, which bans again, and 4 <= 3 is false. Every page past
                            // the cap calls DonotCrawlDomain again, and the warning repeats
                            // whenever that call returns true.
                            return hits.Item2 + 1 <= this.options.MaxPagesPerDomain;
                        }
                    }
                }
            }
        }
        catch
        {
        }
        // Reached for an empty host, a page under the cap, or after a caught exception, so the
        // page is taken.
        return true;
    }
}
