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
    private void ExtractPhoneNumbers(string content, string title, string url, bool extraFlag = false)
    {
        try
        {
            if (this.options.LimitPerDomain && this.ShouldSkipDomain(url, 0, true))
            {
                return;
            }
            try
            {
                // The decoding is wrapped in its own try block, so a failure keeps the raw content
                // and scanning still goes ahead.
                content = WebUtility.HtmlDecode(content);
                content = content.Replace(UiText.PhoneDecodeFind, UiText.PhoneDecodeReplace).Replace(UiText.PhoneAmpEntity, "&").Replace(UiText.PhoneLtEntity, "<").Replace(UiText.PhoneGtEntity, ">").Replace(UiText.PhoneSlashEntity, "/").Replace(UiText.PhoneQuoteEntity, UiText.PhoneQuoteText).Replace(UiText.PhoneAposEntity, "'").Replace(UiText.PhoneAmpCode, "&").Replace(UiText.PhoneLtCode, "<").Replace(UiText.PhoneGtCode, ">").Replace(UiText.PhoneSpaceEntity, " ");
            }
            catch
            {
            }
            string text = "";
            try
            {
                text = ((this.options.RemoveCss || this.options.RemoveScripts) ? this.RemoveCssAndJs(content, this.options.RemoveCss, this.options.RemoveScripts) : content);
                text = this.StripComments(text);
                if (this.options.StripTags)
                {
                    text = this.CleanHtml(text);
                }
            }
            catch
            {
            }
            // The regex runs twice, once to size the array and once to fill it. Candidates with
            // fewer than digitSlack digits are dropped before any per-candidate checks run.
            Match[] array = new Match[Regex.Matches(text, this.defaultFilter).Count];
            Regex.Matches(text, this.defaultFilter).CopyTo(array, 0);
            List<Match> matches = (from o in array
                       where o.ToString().Trim().Count(char.IsDigit) >= this.digitSlack
                       select o).ToList<Match>();
            bool flag = false;
            for (int index = 0; index < matches.Count; index++)
            {
                // The flag is reset for each candidate. TryParsePhone sets it through the ref
                // parameter, and OnlyVerifiedPhones relies on it not carrying over from an earlier
                // match.
                flag = false;
                string value = matches[index].Groups[0].Value;
                if (this.IsPhoneNumber(value.ToLower().Trim()))
                {
                    string phone = Regex.Replace(value.ToLower().Trim(), UiText.PhoneCleanPattern, "");
                    int num = phone.Count(char.IsDigit);
                    if (num >= this.digitSlack)
                    {
                        // A cleaned candidate with more than 15 digits is treated as several
                        // numbers run together. It is split and each piece is checked on its own,
                        // so one long match can add several leads.
                        if (num > 15)
                        {
                            MatchCollection matchCollection = Regex.Matches(value.ToLower().Trim(), UiText.PhoneSplitPattern);
                            for (int i = 0; i < matchCollection.Count; i++)
                            {
                                flag = false;
                                phone = Regex.Replace(matchCollection[i].Groups[0].Value.ToLower().Trim(), UiText.PhonePartCleanPattern, "");
                                num = phone.Count(char.IsDigit);
                                bool flag2 = this.excludedTerms != null && this.excludedTerms.Any(phone.Contains);
                                if (!flag2)
                                {
                                    bool success = Regex.Match(matchCollection[i].Groups[0].Value, this.defaultSearch).Success;
                                    if (success)
                                    {
                                        bool flag5 = !this.options.DateFormats.Any<string>() || !this.LooksLikeDate(matchCollection[i].Groups[0].Value);
                                        if (flag5)
                                        {
                                            // When queuedUrls is non-empty, a piece must either
                                            // match the prefix pattern or contain one of the
                                            // queued entries. Otherwise it is skipped.
                                            bool flag6 = this.queuedUrls.Count > 0 && !Regex.Match(phone, UiText.PhonePrefixPattern).Success && !this.queuedUrls.Any(phone.Contains);
                                            if (!flag6)
                                            {
                                                string text2 = Regex.Replace(phone.Trim(), UiText.PhoneDigitsPattern, "");
                                                // TryParsePhone runs only when at least one keyword,
                                                // exclusion or name list is non-empty. With all
                                                // three empty, every candidate passes, and the flag
                                                // stays false for that candidate.
                                                bool flag7 = (this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref text2, ref flag);
                                                if (flag7)
                                                {
                                                    // With OnlyVerifiedPhones on, a candidate is kept
                                                    // only if TryParsePhone set the flag. When all
                                                    // keyword lists are empty, that call is skipped, so
                                                    // no phone passes.
                                                    bool flag8 = !this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && flag);
                                                    if (flag8)
                                                    {
                                                        // Kind 1 marks leads from this extractor.
                                                        // ExtractPhoneNumbersAlt records the same data under
                                                        // kind 9.
                                                        this.AddPageIfNew(1, Regex.Replace(phone.Trim(), UiText.PhoneValuePattern, ""), text2, title, url, false);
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
                            bool flag9 = this.excludedTerms != null && this.excludedTerms.Any(value.Contains);
                            if (!flag9)
                            {
                                bool success2 = Regex.Match(value, this.defaultSearch).Success;
                                if (success2)
                                {
                                    bool flag12 = !this.options.DateFormats.Any<string>() || !this.LooksLikeDate(value);
                                    if (flag12)
                                    {
                                        bool flag13 = this.queuedUrls.Count <= 0 || Regex.Match(phone, UiText.PhoneSinglePrefixPattern).Success || this.queuedUrls.Any(phone.Contains);
                                        if (flag13)
                                        {
                                            string text3 = Regex.Replace(phone.Trim(), UiText.PhoneSingleDigitsPattern, "");
                                            bool flag14 = (this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref text3, ref flag);
                                            if (flag14)
                                            {
                                                bool flag15 = !this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && flag);
                                                if (flag15)
                                                {
                                                    this.AddPageIfNew(1, Regex.Replace(phone.Trim(), UiText.PhoneSingleValuePattern, ""), text3, title, url, false);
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

    private void ExtractPhoneNumbersAlt(string content, string title, string url)
    {
        try
        {
            if (this.options.LimitPerDomain && this.ShouldSkipDomain(url, 0, true))
            {
                return;
            }
            // This cleaned text receives the email and error-list substitutions, and is what the
            // regex scan below prepares its input from.
            string text = this.CleanHtml(content);
            if (this.pendingEmails.Count > 0)
            {
                for (int i = 0; i < this.pendingEmails.Count; i++)
                {
                    // pendingEmails and pendingLinks are read by matching index, so pendingLinks
                    // must be at least as long as pendingEmails. Each entry is replaced as literal
                    // text.
                    text = text.Replace(this.pendingEmails[i], this.pendingLinks[i]);
                }
            }
            if (this.errorList.Count > 0)
            {
                text = this.errorList.Aggregate(text, (string current, string o) => current.Replace(o, " "));
            }
            // Decoding happens after CleanHtml and the substitutions. The decoded copy is what the
            // regex scan sees.
            content = HttpUtility.HtmlDecode(text).Replace(UiText.AltDecodeRemove, "");
            string input = (this.options.RemoveCss || this.options.RemoveScripts) ? this.RemoveCssAndJs(content, this.options.RemoveCss, this.options.RemoveScripts) : content;
            // When tags are kept, StripComments is applied instead of CleanHtml. The two
            // branches never both run.
            input = (this.options.StripTags ? this.CleanHtml(input) : this.StripComments(input));
            Match[] array = new Match[Regex.Matches(input, this.defaultFilter).Count];
            Regex.Matches(input, this.defaultFilter).CopyTo(array, 0);
            List<Match> matches = (from o in array
                       where o.ToString().Trim().Count(char.IsDigit) >= this.digitSlack
                       select o).ToList<Match>();
            for (int index = 0; index < matches.Count; index++)
            {
                bool flag = false;
                string value = matches[index].Groups[0].Value;
                if (this.IsPhoneNumber(value.ToLower().Trim()))
                {
                    string phone = Regex.Replace(value.ToLower().Trim(), UiText.AltCleanPattern, "");
                    int num = phone.Count(char.IsDigit);
                    if (num >= this.digitSlack)
                    {
                        if (num > 15)
                        {
                            MatchCollection matchCollection = Regex.Matches(value.ToLower().Trim(), UiText.AltSplitPattern);
                            for (int j = 0; j < matchCollection.Count; j++)
                            {
                                flag = false;
                                phone = Regex.Replace(matchCollection[j].Groups[0].Value.ToLower().Trim(), UiText.AltPartCleanPattern, "");
                                num = phone.Count(char.IsDigit);
                                // A piece whose digit count falls outside the range from
                                // digitSlack to batchSize is split once more on a separator. The
                                // separator must occur exactly once, checked in the order dash,
                                // comma, dot, space. Otherwise the piece is dropped.
                                bool flag2 = num < this.digitSlack || num > this.batchSize;
                                string text2;
                                if (flag2)
                                {
                                    char separator;
                                    bool flag3 = Regex.Matches(phone, "-").Count == 1;
                                    if (flag3)
                                    {
                                        separator = '-';
                                    }
                                    else
                                    {
                                        bool flag4 = Regex.Matches(phone, ",").Count == 1;
                                        if (flag4)
                                        {
                                            separator = ',';
                                        }
                                        else
                                        {
                                            bool flag5 = Regex.Matches(phone, "\\.").Count == 1;
                                            if (flag5)
                                            {
                                                separator = '.';
                                            }
                                            else
                                            {
                                                bool flag6 = Regex.Matches(phone, UiText.AltSpacePattern).Count != 1;
                                                if (flag6)
                                                {
                                                    continue;
                                                }
                                                separator = ' ';
                                            }
                                        }
                                    }
                                    // Splitting on a single separator gives exactly two halves.
                                    // Each half goes through the exclusion, search, date and
                                    // prefix filters on its own.
                                    string[] parts = phone.Split(new char[] { separator });
                                    foreach (string part in from splitPhone in parts
                                                             where this.excludedTerms == null || !this.excludedTerms.Any(splitPhone.Contains)
                                                             select splitPhone into splitPhone
                                                             where Regex.Match(splitPhone, this.defaultSearch).Success
                                                             select splitPhone)
                                    {
                                        bool flag7 = !this.options.DateFormats.Any<string>() || !this.LooksLikeDate(part);
                                        if (flag7)
                                        {
                                            bool flag8 = this.queuedUrls.Count <= 0 || Regex.Match(part, UiText.AltPartPrefixPattern).Success || this.queuedUrls.Any(part.Contains);
                                            if (flag8)
                                            {
                                                // Each half must have no more than batchSize digits.
                                                // Halves that are still too long are discarded.
                                                bool flag9 = part.Count(char.IsDigit) <= this.batchSize;
                                                if (flag9)
                                                {
                                                    string text3 = Regex.Replace(part.Trim(), UiText.AltPartDigitsPattern, "");
                                                    // The whole piece, not the half, is passed to
                                                    // TryParsePhone, while the half's digits arrive
                                                    // through ref.
                                                    bool flag10 = (this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref text3, ref flag);
                                                    if (flag10)
                                                    {
                                                        bool flag11 = !this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && flag);
                                                        if (flag11)
                                                        {
                                                            this.AddPageIfNew(9, Regex.Replace(part.Trim(), UiText.AltPartValuePattern, ""), text3, title, url, false);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    bool success = Regex.Match(matchCollection[j].Groups[0].Value, this.defaultSearch).Success;
                                    if (success)
                                    {
                                        bool flag13 = !this.options.DateFormats.Any<string>() || !this.LooksLikeDate(matchCollection[j].Groups[0].Value);
                                        if (flag13)
                                        {
                                            bool flag14 = this.queuedUrls.Count > 0 && !Regex.Match(phone, UiText.AltPrefixPattern).Success && !this.queuedUrls.Any(phone.Contains);
                                            if (!flag14)
                                            {
                                                text2 = Regex.Replace(phone.Trim(), UiText.AltDigitsPattern, "");
                                                bool flag15 = (this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref text2, ref flag);
                                                if (flag15)
                                                {
                                                    bool flag16 = !this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && flag);
                                                    if (flag16)
                                                    {
                                                        this.AddPageIfNew(9, Regex.Replace(phone.Trim(), UiText.AltValuePattern, ""), text2, title, url, false);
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
                            bool flag17 = this.excludedTerms != null && this.excludedTerms.Any(value.Contains);
                            if (!flag17)
                            {
                                bool success2 = Regex.Match(value, this.defaultSearch).Success;
                                if (success2)
                                {
                                    bool flag20 = !this.options.DateFormats.Any<string>() || !this.LooksLikeDate(value);
                                    if (flag20)
                                    {
                                        bool flag21 = this.queuedUrls.Count <= 0 || Regex.Match(phone, UiText.AltSinglePrefixPattern).Success || this.queuedUrls.Any(phone.Contains);
                                        if (flag21)
                                        {
                                            string text4 = Regex.Replace(phone.Trim(), UiText.AltSingleDigitsPattern, "");
                                            bool flag22 = (this.contextKeywords.Count <= 0 && this.excludeTerms.Count <= 0 && this.nameTokens.Count <= 0) || this.TryParsePhone(phone, ref text4, ref flag);
                                            if (flag22)
                                            {
                                                bool flag23 = !this.options.OnlyVerifiedPhones || (this.options.OnlyVerifiedPhones && flag);
                                                if (flag23)
                                                {
                                                    this.AddPageIfNew(9, Regex.Replace(phone.Trim(), UiText.AltSingleValuePattern, ""), text4, title, url, false);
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

    private string GetHostName(string url)
    {
        try
        {
            // Inputs without the scheme marker get the prefix, so a bare host such as a hostname
            // alone still parses as a URI. A URL that cannot be parsed yields an empty string,
            // which callers treat as "no host".
            return new Uri((url.ToLower().Contains(UiText.UrlSchemeMarker) ? url.ToLower() : (UiText.UrlSchemePrefix + url.ToLower()))).Host.ToLower();
        }
        catch
        {
        }
        return "";
    }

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
                content = content.Replace(UiText.EmailDecodeFind, UiText.EmailDecodeReplace).Replace(UiText.EmailAmpEntity, "&").Replace(UiText.EmailLtEntity, "<").Replace(UiText.EmailGtEntity, ">").Replace(UiText.EmailSlashEntity, "/").Replace(UiText.EmailQuoteEntity, UiText.EmailQuoteText).Replace(UiText.EmailAposEntity, "'").Replace(UiText.EmailAmpCode, "&").Replace(UiText.EmailLtCode, "<").Replace(UiText.EmailGtCode, ">").Replace(UiText.EmailSpaceEntity, " ");
            }
            catch
            {
            }
            string input = content;
            try
            {
                bool flag = this.options.EmailRemoveCss || this.options.EmailRemoveScripts;
                if (flag)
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
                // Addresses are lower-cased first, so the allow, block and keyword lists only
                // match against lower-case text.
                string email = matches[index].Groups[0].Value.ToLower();
                bool flag2 = this.IsValidEmailAddress(email);
                if (!flag2)
                {
                    continue;
                }
                bool flag3 = this.allowedWords != null && this.allowedWords.Count > 0;
                if (flag3)
                {
                    bool allowed;
                    // Mode 0 matches the start of the address, 1 the end and 2 any position. Any
                    // other mode lets every address through the allow list.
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
                bool flag8 = this.blockedWords != null && this.blockedWords.Count > 0;
                if (flag8)
                {
                    bool blocked;
                    // An unknown block mode blocks nothing.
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
                // An empty or null keywordList accepts every address. Otherwise, the address must
                // contain at least one keyword.
                bool flag11 = this.keywordList == null || this.keywordList.Count <= 0 || this.keywordList.Any(email.Contains);
                if (flag11)
                {
                    // Kind 0 marks email leads.
                    int num3 = 0;
                    bool sameDomainOnly = this.options.SameDomainEmailsOnly;
                    if (sameDomainOnly)
                    {
                        string[] array = email.Split(new char[] { '@' });
                        bool flag12 = array.Length > 1;
                        if (flag12)
                        {
                            try
                            {
                                bool flag13 = !string.IsNullOrEmpty(url);
                                if (flag13)
                                {
                                    // This is a substring test, so a page on a subdomain accepts
                                    // addresses at the parent domain. A missing or unparsable URL
                                    // skips the check and keeps the address.
                                    bool flag14 = !new Uri(url).Host.ToLower().Trim().Contains(array[1].ToLower().Trim());
                                    if (flag14)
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
                    // An address already in the cache is skipped, so each address is recorded at
                    // most once per cache lifetime.
                    bool flag15 = !this.cache.ContainsKey(email);
                    if (flag15)
                    {
                        bool verifyDomains = this.options.VerifyEmailDomains;
                        if (verifyDomains)
                        {
                            try
                            {
                                string[] array2 = matches[index].Groups[0].Value.ToLower().Trim().Split(new char[] { '@' });
                                // Domains already known as valid are recorded at once, and blocked
                                // domains are dropped. Unknown domains are queued on
                                // deferredEmails for later checking instead of being recorded now.
                                bool flag16 = this.knownDomains.ContainsKey(array2[1]);
                                if (flag16)
                                {
                                    this.AddPageIfNew(num3, email, "", title, url, extraFlag);
                                    continue;
                                }
                                bool flag17 = this.blockedDomains.ContainsKey(array2[1]);
                                if (flag17)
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
                                // An address whose domain part cannot be read is dropped rather
                                // than recorded unverified.
                                continue;
                            }
                        }
                        this.AddPageIfNew(num3, email, "", title, url, extraFlag);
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
            // Addresses without an '@' skip every check and count as valid. A limit of 0 or less
            // disables that length check.
            if (parts.Length > 1)
            {
                bool flag = this.options.MaxEmailUserLength > 0 && parts[0].Length > this.options.MaxEmailUserLength;
                if (flag)
                {
                    return false;
                }
                bool flag2 = this.options.MaxEmailDomainLength > 0 && parts[1].Length > this.options.MaxEmailDomainLength;
                if (flag2)
                {
                    return false;
                }
                bool flag3 = !this.IsValidUrl(parts[1]);
                if (flag3)
                {
                    return false;
                }
            }
        }
        catch
        {
        }
        // Exceptions also fall through to true, so a failing check never rejects an address.
        return true;
    }

    private bool ShouldSkipDomain(string url, int count, bool stopCrawl = true)
    {
        try
        {
            // With followRedirects set, every page is reported as over the limit, so the
            // extractors return before scanning anything.
            bool flag = this.followRedirects;
            bool result;
            if (flag)
            {
                result = true;
            }
            else
            {
                string text = this.GetHostName(url);
                bool flag2 = text != "";
                if (flag2)
                {
                    // Item1 counts results and Item2 counts pages for the host. The first call for
                    // a host creates the entry with count results and no pages. If the add fails,
                    // the entry already exists and is handled in the else branch.
                    bool flag3 = this.domainHits.TryAdd(text, Tuple.Create<int, int>(count, 0));
                    if (flag3)
                    {
                        bool flag4 = stopCrawl && this.options.StopCrawlingDomain && this.options.LimitPerDomain;
                        if (flag4)
                        {
                            // On a host's first sighting, a count already at the cap stops the
                            // host at once. With count 0, this happens only when
                            // MaxResultsPerDomain is 0 or less.
                            bool flag5 = count >= this.options.MaxResultsPerDomain;
                            if (flag5)
                            {
                                // The message is shown only when the crawler accepts the ban. The
                                // host is still reported as over the limit even if no crawler is
                                // attached.
                                bool flag6 = this.crawler != null && this.crawler.DonotCrawlDomain(text);
                                if (flag6)
                                {
                                    this.ReportMessage(string.Concat(new string[]
                                    {
                                    UiText.DomainResultLimitPrefix,
                                    this.options.MaxResultsPerDomain.ToString(),
                                    UiText.DomainResultLimitSuffix
                                    }), text, MessageKind.HAPPYMESSAGE);
                                }
                                result = true;
                                return result;
                            }
                        }
                    }
                    else
                    {
                        Tuple<int, int> tuple;
                        this.domainHits.TryGetValue(text, out tuple);
                        bool flag7 = count > 0;
                        if (flag7)
                        {
                            // Only a positive count updates the entry. A call with count 0, as
                            // made by the extractors, reads the stored totals without changing
                            // them.
                            this.domainHits[text] = Tuple.Create<int, int>(tuple.Item1 + count, (count <= 0) ? tuple.Item2 : 0);
                        }
                        bool flag8 = this.crawler != null && stopCrawl && this.options.LimitPerDomain;
                        if (flag8)
                        {
                            // The cap is checked against the stored total plus this call's count,
                            // so a page that brings the host exactly to MaxResultsPerDomain
                            // already counts as over the limit. For example, 4 stored results, a
                            // count of 1 and a cap of 5 gives true.
                            bool flag9 = tuple.Item1 + count >= this.options.MaxResultsPerDomain;
                            if (flag9)
                            {
                                bool flag10 = this.crawler.DonotCrawlDomain(text);
                                if (flag10)
                                {
                                    this.ReportMessage(string.Concat(new string[]
                                    {
                                    UiText.DomainResultLimitPrefix2,
                                    this.options.MaxResultsPerDomain.ToString(),
                                    UiText.DomainResultLimitSuffix2
                                    }), text, MessageKind.HAPPYMESSAGE);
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
        return false;
    }

    private bool TryReserveDomain(string url)
    {
        try
        {
            string text = this.GetHostName(url);
            bool flag = text != "";
            if (flag)
            {
                // A newly seen host starts at one page and no results. The first page reserved for
                // a host is the one that creates the entry.
                bool flag2 = this.domainHits.TryAdd(text, Tuple.Create<int, int>(0, 1));
                if (flag2)
                {
                    // A page cap of 1 or less stops the host on its very first page. The method
                    // returns false only past the cap, so with a cap of 1 that page is still taken.
                    bool flag3 = this.options.StopCrawlingDomain && 1 >= this.options.MaxPagesPerDomain;
                    if (flag3)
                    {
                        bool flag4 = this.crawler.DonotCrawlDomain(text);
                        if (flag4)
                        {
                            this.ReportMessage(string.Concat(new string[]
                            {
                                UiText.DomainPageLimitPrefix,
                                this.options.MaxPagesPerDomain.ToString(),
                                UiText.DomainPageLimitSuffix
                            }), text, MessageKind.WARNING);
                        }
                        return 1 <= this.options.MaxPagesPerDomain;
                    }
                }
                else
                {
                    Tuple<int, int> hits;
                    this.domainHits.TryGetValue(text, out hits);
                    bool flag5 = hits != null;
                    if (flag5)
                    {
                        // The page counter is incremented before the limit test. With
                        // MaxPagesPerDomain 3, the third page for a host bans the host and is
                        // still taken; a later one returns false.
                        this.domainHits[text] = Tuple.Create<int, int>(hits.Item1, hits.Item2 + 1);
                        bool flag6 = this.options.StopCrawlingDomain && hits.Item2 + 1 >= this.options.MaxPagesPerDomain;
                        if (flag6)
                        {
                            bool flag7 = this.crawler.DonotCrawlDomain(text);
                            if (flag7)
                            {
                                this.ReportMessage(string.Concat(new string[]
                                {
                                    UiText.DomainPageLimitPrefix2,
                                    this.options.MaxPagesPerDomain.ToString(),
                                    UiText.DomainPageLimitSuffix2
                                }), text, MessageKind.WARNING);
                            }
                            return hits.Item2 + 1 <= this.options.MaxPagesPerDomain;
                        }
                    }
                }
            }
        }
        catch
        {
        }
        // The method returns true, meaning the page may proceed, whenever the host is empty, the
        // limit is not reached, or an exception occurs.
        return true;
    }
}
