/*
 * Turns crawled pages into phone numbers and e-mail addresses by way of a shared backlog. Crawler
 * callbacks push text onto the backlog through AddOrTakeFromQueue: OnPageCrawlCompleted does so
 * for web pages, PDFs, word-processing files and spreadsheets, and HandleSearchEnginePage for
 * pages shown in the embedded browser. AddOrTakeFromQueue also pauses and resumes the crawler as
 * the backlog grows and shrinks. ProcessBacklog drains the backlog one entry at a time into
 * ProcessPageContent, which counts the page and passes it to ExtractFromPage for filtering, text
 * substitution and extraction. ExtractPhones is a separate route that applies the same replacement
 * lists before it matches phone patterns. Most methods swallow their exceptions, so a failing step
 * quietly ends only that step.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HtmlAgilityPack;
using CefSharp;
using CefSharp.WinForms;
using Abot.Crawler;
using Abot.Poco;
using System.Data.SQLite;
using System.Web;
using LorbeRen;
using System.Management;

public partial class BrowserForm : Form, IRequestHandler
{
    #region Support functions
    /// <summary>
    /// Puts every candidate through a chain of checks before AddPageIfNew receives it. The checks
    /// are separator-count limits, a digit-count range, exclusion terms, defaultSearch, date
    /// rejection, required keywords and optional TryParsePhone verification. A candidate longer
    /// than maxDigits is split with PhoneSplitPattern. A piece that is still out of range is split
    /// once more on its single separator. Any exception abandons the rest of the page.
    /// </summary>
    private void ExtractPhones(string content, string url, string domain)
    {
        try
        {
            // When LimitPerDomain is on and ShouldSkipDomain returns true, the page is dropped
            // before any cleaning work is done.
            if (options.LimitPerDomain && ShouldSkipDomain(domain, 0, true)) return;
            var text = CleanHtml(content);
            // The replacement pairs are applied by index, so replacementKeys and replacementValues must
            // stay the same length. Each entry of replacementKeys is replaced as a literal string,
            // as ProcessPageContent does.
            if (replacementKeys.Count > 0)
            {
                for (var i = 0; i < replacementKeys.Count; i++)
                    text = text.Replace(replacementKeys[i], replacementValues[i]);
            }

            if (removedTerms.Count > 0)
                text = removedTerms.Aggregate(text, (current, replacement) => SplittedContent(current, replacement));

            var prefixMatched = false;
            // Every pattern in phonePatterns is run over the whole cleaned text. One candidate can
            // therefore be reported by several patterns, and AddPageIfNew is relied on to drop
            // repeats.
            foreach (var matches in phonePatterns.Select(pattern => Regex.Matches(text, pattern)))
            {
                prefixMatched = false;
                for (var i = 0; i < matches.Count; i++)
                {
                    // prefixMatched is reset before each candidate, so a true value that
                    // TryParsePhone set for one number does not let the next number past the
                    // OnlyVerifiedPhones check.
                    prefixMatched = false;
                    var match = matches[i].Groups[0].Value;
                    // The separator counts and digit count below come from this stripped,
                    // lowercased form. The exclusion and defaultSearch checks in the in-range
                    // branch look at the raw match instead.
                    var phone = Regex.Replace(match.ToLower().Trim(), UiText.NonPhoneCharPattern, "");
                    // Rejects candidates with too many separators of any kind. For example, with
                    // MaxCommaCount 1, a candidate "1,2,3" has two commas and is skipped.
                    if (Regex.Matches(phone, UiText.HyphenSeparatorPattern).Count > options.MaxPatternACount ||
                        Regex.Matches(phone, UiText.DotSeparatorPattern).Count > options.MaxPatternBCount ||
                        Regex.Matches(phone, UiText.SpaceSeparatorPattern).Count > options.MaxPatternCCount ||
                        Regex.Matches(phone, ",").Count > options.MaxCommaCount)
                        continue;

                    var digits = phone.Count(char.IsDigit);
                    // minDigits is the lower bound and maxDigits the upper bound on digits. For
                    // example, with 7 and 15, a match with 20 digits is treated as several numbers
                    // run together and is split.
                    if (digits < minDigits) continue;

                    if (digits > maxDigits)
                    {
                        // Splitting works on the raw match rather than the stripped phone, so
                        // PhoneSplitPattern still sees the original separators.
                        var parts = Regex.Matches(match.ToLower().Trim(), UiText.PhoneSplitPattern);
                        for (var j = 0; j < parts.Count; j++)
                        {
                            prefixMatched = false;
                            var part = parts[j].Groups[0].Value;
                            phone = Regex.Replace(part.ToLower().Trim(), UiText.NonPhoneCharPattern, "");
                            digits = phone.Count(char.IsDigit);
                            // A piece that is still outside the range is split on the first
                            // separator that occurs exactly once, tried in the order hyphen,
                            // comma, dot, space. A piece with none of these, or with several of
                            // each, is dropped. For example, with bounds 7 and 15,
                            // "12345678-987654321" has 17 digits and one hyphen, so it becomes
                            // "12345678" and "987654321".
                            if (digits < minDigits || digits > maxDigits)
                            {
                                char separator;
                                if (Regex.Matches(phone, "-").Count == 1)
                                    separator = '-';
                                else if (Regex.Matches(phone, ",").Count == 1)
                                    separator = ',';
                                else if (Regex.Matches(phone, @"\.").Count == 1)
                                    separator = '.';
                                else if (Regex.Matches(phone, UiText.SpaceSeparatorPattern).Count == 1)
                                    separator = ' ';
                                else
                                    continue;

                                // A sub-piece is kept only if it contains no excluded term and
                                // matches defaultSearch. A null excludedTerms turns off the first
                                // filter.
                                foreach (var splitPhone in phone.Split(separator)
                                    .Where(s => excludedTerms == null || !excludedTerms.Any(term => s.Contains(term)))
                                    .Where(s => Regex.Match(s, defaultSearch).Success))
                                {
                                    if (options.DateFormats.Any() && LooksLikeDate(splitPhone)) continue;
                                    // When phoneMustContain has entries, a sub-piece passes only
                                    // if it matches LeadingPlusPattern or contains one of those
                                    // keywords.
                                    if (phoneMustContain.Count > 0 && !Regex.Match(splitPhone, UiText.LeadingPlusPattern).Success &&
                                        !phoneMustContain.Any(keyword => splitPhone.Contains(keyword))) continue;
                                    // After splitting, only the upper bound is checked again.
                                    // There is no minimum-digit test here, so a short sub-piece
                                    // passes as long as defaultSearch matched it.
                                    if (splitPhone.Count(char.IsDigit) > maxDigits) continue;

                                    // normalized is passed by ref, so TryParsePhone may rewrite it
                                    // before it is handed to AddPageIfNew next to the stripped
                                    // display form.
                                    var normalized = Regex.Replace(splitPhone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                    // && binds tighter than ||, so the condition reads: all three
                                    // lists empty, or TryParsePhone succeeds. With all three lists
                                    // empty, TryParsePhone is never called and prefixMatched stays
                                    // false.
                                    if (contextKeywords.Count <= 0 && excludeTerms.Count <= 0 && nameTokens.Count <= 0 ||
                                        TryParsePhone(splitPhone, ref normalized, ref prefixMatched))
                                    {
                                        // With OnlyVerifiedPhones on, only numbers for which
                                        // TryParsePhone set flag are kept. Because of this, that
                                        // option together with empty filter lists adds nothing.
                                        if (!options.OnlyVerifiedPhones || (options.OnlyVerifiedPhones & prefixMatched))
                                            AddPageIfNew(3, Regex.Replace(splitPhone.Trim(), UiText.NonPhoneCharPattern, ""),
                                                normalized, url, domain, false);
                                    }
                                }
                            }
                            else
                            {
                                // The in-range piece gets the same filters as the whole-match
                                // branch below. The exclusion, defaultSearch and date tests read
                                // the raw part, while the required-keyword test reads the stripped
                                // phone.
                                if (excludedTerms != null && excludedTerms.Any(term => part.Contains(term))) continue;
                                if (!Regex.Match(part, defaultSearch).Success) continue;
                                if (options.DateFormats.Any() && LooksLikeDate(part)) continue;
                                if (phoneMustContain.Count > 0 && !Regex.Match(phone, UiText.LeadingPlusPattern).Success &&
                                    !phoneMustContain.Any(keyword => phone.Contains(keyword))) continue;

                                var normalized = Regex.Replace(phone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                                if (contextKeywords.Count <= 0 && excludeTerms.Count <= 0 && nameTokens.Count <= 0 ||
                                    TryParsePhone(phone, ref normalized, ref prefixMatched))
                                {
                                    if (!options.OnlyVerifiedPhones || (options.OnlyVerifiedPhones & prefixMatched))
                                        AddPageIfNew(3, Regex.Replace(phone.Trim(), UiText.NonPhoneCharPattern, ""),
                                            normalized, url, domain, false);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The common path is a whole match already in range. For example, with
                        // bounds 7 and 15, a match with 11 digits lands here without any
                        // splitting.
                        if (excludedTerms != null && excludedTerms.Any(term => match.Contains(term))) continue;
                        if (!Regex.Match(match, defaultSearch).Success) continue;
                        if (options.DateFormats.Any() && LooksLikeDate(match)) continue;
                        if (phoneMustContain.Count > 0 && !Regex.Match(phone, UiText.LeadingPlusPattern).Success &&
                            !phoneMustContain.Any(keyword => phone.Contains(keyword))) continue;

                        var normalized = Regex.Replace(phone.Trim(), UiText.NonDigitOrPlusPatternEscaped, "");
                        if (contextKeywords.Count <= 0 && excludeTerms.Count <= 0 && nameTokens.Count <= 0 ||
                            TryParsePhone(phone, ref normalized, ref prefixMatched))
                        {
                            if (!options.OnlyVerifiedPhones || (options.OnlyVerifiedPhones & prefixMatched))
                                AddPageIfNew(3, Regex.Replace(phone.Trim(), UiText.NonPhoneCharPattern, ""),
                                    normalized, url, domain, false);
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
    /// The page is counted before any check, so pages that the trial check or a stop request drops
    /// still advance the crawled counter. The trial check is skipped while exportRunning is true.
    /// </summary>
    private void ProcessPageContent(string content, string url)
    {
        try
        {
            IncrementCrawledCount();
            if (!exportRunning && IsTrialExpired(0)) return;
            if (isStopping) return;
            ExtractFromPage(content, url);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// What a page goes through past ProcessPageContent's licence gate: the domain rules, the
    /// text replacements, the extraction, and the counters.
    /// </summary>
    private void ExtractFromPage(string content, string url)
    {
        try
        {
            // emailDomain is the DomainGroup capture of the first EmailDomainPattern match in the
            // raw content. It is empty when nothing matches. It drives the domain-based filters
            // and is passed on to extraction.
            var emailDomain = Regex.Match(content, UiText.EmailDomainPattern, RegexOptions.IgnoreCase)
                .Groups[UiText.DomainGroup].Value;

            // The exclusion terms are tested as case-insensitive substrings, against emailDomain
            // when ExcludeByDomain is on and against the whole content otherwise. With
            // ExcludeMatchAll the page is dropped only if every term is found; without it, one
            // term is enough. For example, with terms {"shop", "news"}, a page containing only
            // "shop" is kept under match-all and dropped under match-any.
            if (excludedPageTerms != null && excludedPageTerms.Count > 0)
            {
                if (options.ExcludeByDomain)
                {
                    if (options.ExcludeMatchAll)
                    {
                        if (excludedPageTerms.All(a => emailDomain.ToLower().Contains(a.ToLower()))) return;
                    }
                    else if (excludedPageTerms.Any(a => emailDomain.ToLower().Contains(a.ToLower()))) return;
                }
                else if (options.ExcludeMatchAll)
                {
                    if (excludedPageTerms.All(a => content.ToLower().Contains(a.ToLower()))) return;
                }
                else if (excludedPageTerms.Any(a => content.ToLower().Contains(a.ToLower()))) return;
            }

            // Inclusion mirrors exclusion: all or any of the terms must be present. With
            // IncludeByDomain on and no e-mail match, emailDomain is empty, so any non-empty term
            // fails and the page is dropped.
            if (requiredTerms != null && requiredTerms.Count > 0)
            {
                if (options.IncludeByDomain)
                {
                    if (options.IncludeMatchAll)
                    {
                        if (!requiredTerms.All(a => emailDomain.ToLower().Contains(a.ToLower()))) return;
                    }
                    else if (!requiredTerms.Any(a => emailDomain.ToLower().Contains(a.ToLower()))) return;
                }
                else if (options.IncludeMatchAll)
                {
                    if (!requiredTerms.All(a => content.ToLower().Contains(a.ToLower()))) return;
                }
                else if (!requiredTerms.Any(a => content.ToLower().Contains(a.ToLower()))) return;
            }

            // pageUrl defaults to url. When url contains EmbeddedUrlMarker, the first UrlPattern
            // match that contains the scheme marker or a dot and builds an absolute Uri replaces
            // it, lowercased. A string that Uri cannot parse throws, and the catch moves on to the
            // next match.
            var pageUrl = url;
            if (url.Contains(UiText.EmbeddedUrlMarker))
            {
                var urlRegex = new Regex(UiText.UrlPattern, RegexOptions.IgnoreCase);
                var urlMatches = urlRegex.Matches(url);
                for (var k = 0; k < urlMatches.Count; k++)
                {
                    try
                    {
                        var value = urlMatches[k].Groups[0].Value;
                        if (value == string.Empty ||
                            !value.Contains(UiText.UrlSchemeMarker) && !value.Contains("."))
                            continue;
                        if (!new Uri(value).IsAbsoluteUri) continue;
                        pageUrl = value.ToLower();
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The substitutions run in a fixed order: dot terms, then at terms, then replacement
            // pairs, then removedTerms through SplittedContent. Each step has its own catch, so a
            // failure in one keeps the changes made by earlier steps.
            if (content != null)
            {
                if (dotTerms != null && dotTerms.Any())
                {
                    try
                    {
                        // Where is evaluated lazily and its lambda captures the variable content.
                        // Each term is therefore tested against content as already changed by
                        // earlier replacements. The test ignores case, but Replace matches the
                        // exact case.
                        foreach (var domain in dotTerms.Where(a => content.ToLower().Contains(a.ToLower())))
                        {
                            content = content.Replace(domain, ".");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (atTerms != null && atTerms.Any())
                {
                    try
                    {
                        foreach (var domain in atTerms.Where(a => content.ToLower().Contains(a.ToLower())))
                        {
                            content = content.Replace(domain, "@");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // The pairs are applied by index, as in ExtractPhones. If replacementValues is
                // shorter, the exception stops the remaining pairs but keeps those already
                // applied.
                if (replacementKeys.Count > 0)
                {
                    try
                    {
                        for (var i = 0; i < replacementKeys.Count; i++) content = content.Replace(replacementKeys[i], replacementValues[i]);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (removedTerms.Count > 0)
                {
                    try
                    {
                        content = removedTerms.Aggregate(content,
                            (current, replacement) =>
                                SplittedContent(current, replacement));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // A true environmentChecked forces phone extraction and turns off e-mail extraction,
            // whatever IsProcessPhone and IsProcessEmail say.
            if (options.IsProcessPhone || environmentChecked)
            {
                ExtractPhoneNumbers(content, emailDomain, pageUrl, false);
            }

            if (!environmentChecked && options.IsProcessEmail)
            {
                ExtractEmailAddresses(content, emailDomain, pageUrl, false);
            }

            // The counters are set only when called off the UI thread, as local mode sets them. On
            // the UI thread nothing is set here.
            if (resultCountLabel.InvokeRequired)
                resultCountLabel.Invoke(new MethodInvoker(delegate { resultCountLabel.Text = (resultGrid.RowCount - 1).ToString(); }));
            if (domainCountLabel.InvokeRequired)
                domainCountLabel.Invoke(new MethodInvoker(delegate { domainCountLabel.Text = domainHits.Count.ToString(); }));
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Blocks its thread until the loop ends. The loop ends once a take finds the backlog empty and
    /// IsCrawling(false) returns false. The label updates inside AddOrTakeFromQueue are marshalled
    /// to the UI thread with Invoke.
    /// </summary>
    private void ProcessBacklog()
    {
        var tookPage = true;
        try
        {

            // The non-short-circuit | calls IsCrawling on every pass, even while items are still
            // being taken. The loop runs while something was taken last time or IsCrawling
            // reports true.
            while (IsCrawling(false) | tookPage)
            {
                var content = "";
                var pageUrl = "";
                tookPage = AddOrTakeFromQueue("", "", ref content, ref pageUrl, false);
                // An entry with empty content is still removed from the backlog but is not
                // processed. The thread then sleeps 1 ms, as it does when the backlog is empty.
                if (tookPage && !string.IsNullOrEmpty(content))
                {
                    try
                    {
                        ProcessPageContent(content, pageUrl);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    Thread.Sleep(1);
                }
            }

        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Always adds to the backlog. In add mode AddOrTakeFromQueue writes neither ref argument, so
    /// rawContentFetch comes back unchanged.
    /// </summary>
    public void QueueContent(string rawContent, string url, ref string rawContentFetch,
        ref string urlFetch, bool inserPage = true)
    {
        try
        {
            AddOrTakeFromQueue(rawContent, url, ref rawContentFetch, ref rawContentFetch, true);
        }
        catch
        {
        }
    }

    /// <summary>
    /// The backlog works as a FIFO: an add appends to the end and a take removes index 0 from both
    /// lists. The method returns true only when an entry was taken. A take from an empty backlog
    /// sets both ref outputs to null.
    /// </summary>
    private bool AddOrTakeFromQueue(string rawContent, string url, ref string rawContentFetch, ref string urlFetch,
        bool inserPage = true)
    {
        var isFetch = false;
        try
        {
            // One lock guards both lists so they are always added to and removed from together. The
            // content at a given index belongs with the address at the same index.
            lock (backlogLock)
            {
                if (inserPage)
                {
                    backlogContents.Add(rawContent);
                    backlogUrls.Add(url);
                }
                else
                {
                    if (backlogContents.Any())
                    {
                        rawContentFetch = backlogContents[0];
                        backlogContents.RemoveAt(0);
                        urlFetch = backlogUrls[0];
                        backlogUrls.RemoveAt(0);
                        isFetch = true;
                    }
                    else
                    {
                        rawContentFetch = null;
                        urlFetch = null;
                    }
                }

                // The backlog is capped at 50 entries. Above that the crawler is paused, and below
                // it the crawler resumes. crawlerRunning records which state was last applied, so
                // PauseCrawler is only called on a transition. At exactly 50 neither branch runs
                // and the current state is kept.
                if (backlogContents.Count > 50 && crawlerRunning)
                {
                    crawlerRunning = false;
                    crawler.PauseCrawler(true);
                }
                else if (backlogContents.Count < 50 && !crawlerRunning)
                {
                    crawlerRunning = true;
                    crawler.PauseCrawler(false);
                }
            }

            // The label is updated after the lock is released. Invoke blocks the caller until the
            // UI thread has run the delegate. If that fails, the catch still leaves isFetch to
            // report whether something was taken.
            Invoke(new MethodInvoker(delegate { waitingCountLabel.Text = backlogContents.Count.ToString() ?? ""; }));
        }
        catch (Exception)
        {
        }

        return isFetch;
    }

    /// <summary>
    /// crawledPages is incremented inside the delegate that runs on the UI thread, so increments
    /// from several crawler threads are serialised by the message loop rather than by a lock.
    /// </summary>
    private void IncrementCrawledCount()
    {
        try
        {
            Invoke(new MethodInvoker(delegate { crawledPages++; crawledCountLabel.Text = crawledPages.ToString() ?? ""; }));
        }
        catch
        {
        }
    }


    /// <summary>
    /// A static crawler handler that reaches the form through activeForm. Responses with status OK
    /// are dispatched by content type, and the extracted text is queued rather than processed here.
    /// Queued pages are counted later by ProcessPageContent. Each path here that ends without
    /// queueing calls IncrementCrawledCount itself.
    /// </summary>
    public static void OnPageCrawlCompleted(object sender, PageCrawlCompletedArgs e)
    {
        try
        {
            try
            {
                try
                {
                    // With FilterFilesToCrawl on, a page whose address TryReserveDomain refuses is
                    // counted and ignored. Errors in this check, including a null CrawledPage, are
                    // swallowed and processing goes on.
                    if (activeForm.options.FilterFilesToCrawl &&
                        !string.IsNullOrEmpty(e.CrawledPage.Uri.ToString()))
                        if (!activeForm.TryReserveDomain(e.CrawledPage.Uri.ToString()))
                        {
                            activeForm.IncrementCrawledCount();
                            return;
                        }

                }
                catch
                {
                }

                // A null CrawledPage gets past the filter above through its catch and ends in the
                // NoCrawledPage warning branch below.
                if (e.CrawledPage != null && e.CrawledPage.HttpWebResponse != null &&
                        e.CrawledPage.HttpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    string fetchcontent = "";

                    // collect marked links
                    if (activeForm.options.ExtractHiddenUrl && e.CrawledPage.ParsedLinks != null)
                    {
                        try
                        {
                            var productPagesUrls = "";

                            foreach (var link in e.CrawledPage.ParsedLinks)
                            {
                                try
                                {
                                    if (link.AbsoluteUri.Contains(UiText.TelPrefix) ||
                                        link.AbsoluteUri.Contains(UiText.CalltoPrefix))
                                        productPagesUrls = productPagesUrls + link.AbsoluteUri + " ";
                                }
                                catch
                                {
                                }
                            }

                            if (!string.IsNullOrEmpty(productPagesUrls))
                            {
                                var emailDomain = new Regex(UiText.EmailDomainPattern, RegexOptions.IgnoreCase)
                                    .Match(e.CrawledPage.Content.Text).Groups[UiText.DomainGroup].Value;
                                activeForm.ExtractPhoneNumbersAlt(productPagesUrls, emailDomain,
                                    e.CrawledPage.Uri.ToString());
                            }
                        }
                        catch
                        {
                        }
                    }

                    // ContentType is compared by exact string equality. A header value with extra
                    // parameters does not match any branch and is treated as text.
                    if (e.CrawledPage.HttpWebResponse.ContentType == UiText.PdfContentType)
                    {
                        var pdflinks = new List<Uri>();
                        string text = LorbeRen.UtilFunctions.ReadPDF(e.CrawledPage.Content.Bytes, ref pdflinks);
                        if (string.IsNullOrEmpty(text))
                        {
                            activeForm.IncrementCrawledCount();
                            activeForm.ReportMessage(UiText.PdfReadFailed,
                                e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
                            return;
                        }

                        // Links found inside the PDF are handed back to the crawler together with
                        // the crawled page.
                        if (pdflinks.Count > 0)
                        {
                            activeForm.crawler.AddWebsitesList(pdflinks, e.CrawledPage);
                        }

                        activeForm.AddOrTakeFromQueue(text, e.CrawledPage.Uri.ToString(), ref fetchcontent, ref fetchcontent, true);
                    }
                    else if (activeForm.options.IsProcessWordProcessingContent &&
                             e.CrawledPage.HttpWebResponse.ContentType == UiText.WordContentType)
                    {
                        string text = LorbeRen.UtilFunctions.ReadWordProcessing(e.CrawledPage.Content.Bytes);
                        if (string.IsNullOrEmpty(text))
                        {
                            activeForm.IncrementCrawledCount();
                            activeForm.ReportMessage(UiText.WordReadFailed,
                                e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
                            return;
                        }

                        activeForm.AddOrTakeFromQueue(text, e.CrawledPage.Uri.ToString(), ref fetchcontent, ref fetchcontent, true);
                    }
                    else if (activeForm.options.IsProcessWordProcessingContent &&
                             e.CrawledPage.HttpWebResponse.ContentType == UiText.ExcelContentType)
                    {
                        // Spreadsheets of 3 MB (3145728 bytes) or more are skipped, counted and
                        // logged as unread. Parsing is serialised under syncLock, so only one
                        // workbook is read at a time.
                        if (e.CrawledPage.Content.Bytes != null && e.CrawledPage.Content.Bytes.Length < 3145728)
                            lock (activeForm.syncLock)
                            {
                                string text = LorbeRen.UtilFunctions.ReadExcelFileSAX(e.CrawledPage.Content.Bytes,
                                    e.CrawledPage.Uri.ToString(), activeForm);
                                if (string.IsNullOrEmpty(text))
                                {
                                    activeForm.IncrementCrawledCount();
                                    activeForm.ReportMessage(UiText.ExcelReadFailed,
                                        e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
                                    return;
                                }

                                activeForm.AddOrTakeFromQueue(text, e.CrawledPage.Uri.ToString(),
                                    ref fetchcontent, ref fetchcontent, true);
                            }
                        else
                        {
                            activeForm.IncrementCrawledCount();
                            activeForm.ReportMessage(UiText.ExcelReadFailed,
                                e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
                        }
                    }

                    else
                    {
                        // Only this branch queues the page and also reports a normal message
                        // carrying the status code.
                        if (string.IsNullOrEmpty(e.CrawledPage.Content.Text))
                        {
                            activeForm.IncrementCrawledCount();
                            activeForm.ReportMessage(UiText.EmptyContent,
                                e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
                            return;
                        }

                        activeForm.AddOrTakeFromQueue(e.CrawledPage.Content.Text, e.CrawledPage.Uri.ToString(),
                            ref fetchcontent, ref fetchcontent, true);
                        activeForm.ReportMessage(e.CrawledPage.HttpWebResponse.StatusCode.ToString(),
                            e.CrawledPage.Uri.ToString(), MessageKind.NORMALMESSAGE);
                    }
                }
                else if (e.CrawledPage == null)
                {
                    activeForm.IncrementCrawledCount();
                    activeForm.ReportMessage(UiText.NoCrawledPage,
                        "", MessageKind.WARNING);
                }
                else
                {
                    // A response that is not OK is reported by its status code name, or by
                    // NoResponse when HttpWebResponse is null.
                    activeForm.IncrementCrawledCount();
                    activeForm.ReportMessage(
                        e.CrawledPage.HttpWebResponse != null
                            ? e.CrawledPage.HttpWebResponse.StatusCode.ToString()
                            : UiText.NoResponse,
                        e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
                }
            }
            catch
            {
                // If CrawledPage is null, reading its Uri here throws again. The outer catch
                // absorbs that exception.
                activeForm.IncrementCrawledCount();
                activeForm.ReportMessage(UiText.PageProcessingFailed, e.CrawledPage.Uri.ToString(), MessageKind.WARNING);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Does nothing, so disallowed links produce neither a count nor a message.
    /// </summary>
    private static void OnPageLinksCrawlDisallowed(object sender, PageLinksCrawlDisallowedArgs e)
    {
    }

    /// <summary>
    /// sizeCache maps each absolute URI to its dbRowId. When TryAdd reports the URI already
    /// present, nothing is counted. A null e skips that check and goes straight to
    /// IncreaseCrawledLinks.
    /// </summary>
    private static void OnSearchEngineLink(object sender, SearchEngineLinkArgs e)
    {
        try
        {
            if (e != null && !activeForm.sizeCache.TryAdd(
                e.PageToCrawl.Uri.AbsoluteUri,
                e.dbRowId)) return;
            activeForm.IncreaseCrawledLinks(UiText.SearchEngineLinkQueued);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Starts an asynchronous read from the focused frame and pumps messages until its continuation
    /// sets the flag. The lambda and the ref argument refer to the same captured local, so
    /// WaitUntilSet sees the write. A faulted or cancelled task yields "". If GetFocusedFrame
    /// throws, link itself is returned. The wait has no time limit.
    /// </summary>
    private string GetBrowserFrameText(string link)
    {
        try
        {
            var frame = browser.GetFocusedFrame();
            var htmlResponse = "";
            var htmlResponseIsComplete = false;
            try
            {

                frame.GetValueById(link).ContinueWith(p =>
                {
                    htmlResponse = (p.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? p.Result : null) ?? "";
                    htmlResponseIsComplete = true;
                });

                WaitUntilSet(ref htmlResponseIsComplete);
            }
            catch
            {
            }

            return htmlResponse;
        }
        catch
        {
            return link;
        }
    }

    /// <summary>
    /// Works like GetBrowserFrameText but reads by tag name through GetTextByTag. It returns ""
    /// when the task does not run to completion.
    /// </summary>
    private string GetBrowserFrameSource(string link)
    {
        try
        {
            var frame = browser.GetFocusedFrame();
            var htmlResponse = "";
            var htmlResponseIsComplete = false;
            try
            {
                frame.GetTextByTag(link).ContinueWith(p =>
                {
                    htmlResponse = (p.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? p.Result : null) ?? "";
                    htmlResponseIsComplete = true;
                });

                WaitUntilSet(ref htmlResponseIsComplete);
            }
            catch
            {
            }

            return htmlResponse;
        }
        catch
        {
            return link;
        }
    }

    /// <summary>
    /// Polls every 100 ms and calls DoEvents between checks. This keeps the UI thread processing
    /// messages, so other event handlers can run during the wait.
    /// </summary>
    private void WaitUntilSet(ref bool done)
    {
        try
        {
            while (!done)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Serves as both setter and getter for stopOnError under messageLock. With set true it stores
    /// value and returns false. With set false it returns the stored value.
    /// </summary>
    private bool CrawlAllowedFlag(bool set = false, bool value = false)
    {
        try
        {
            lock (messageLock)
            {
                if (set)
                    stopOnError = value;
                else
                    return stopOnError;
            }
        }
        catch
        {
        }

        return false;
    }

    /// <summary>
    /// When the page contains any blocked term, the raw page is shown in both panels, stopOnError
    /// is set and an error is reported. Otherwise the flag is cleared. When a crawler exists and
    /// lastId is above -1, the page goes to the crawler and into the backlog.
    /// </summary>
    private void HandleSearchEnginePage(string page, string keyword)
    {
        try
        {
            if (page == "") return;
            if (blockedPageTerms != null && blockedPageTerms.Count > 0 &&
                blockedPageTerms.Any(a => page.Contains(a)))
            {
                pastePanel.Invoke(new MethodInvoker(delegate { pastePanel.Text = page; }));
                browserPanel.Invoke(new MethodInvoker(delegate { browserPanel.Text = page; }));
                CrawlAllowedFlag(true, true);
                activeForm.ReportMessage(UiText.BlockedSearchPage,
                    keyword, MessageKind.ERRORMESSAGE);
                return;
            }

            CrawlAllowedFlag(true, false);
            if (crawler != null && lastId > -1)
            {
                var fetched = "";
                // The body text read from the browser is preferred, and page is used when that
                // text is empty. For keywords with SearchKeywordPrefix, the two named blocks are
                // sent together when both are non-empty.
                var getCon = GetBrowserFrameSource(UiText.BodyTagName);
                if (keyword.StartsWith(UiText.SearchKeywordPrefix))
                {
                    string bh = GetBrowserFrameText(UiText.SearchBlockId);
                    string bh2 = GetBrowserFrameText(UiText.ResultsBlockId);
                    if (bh != "" && bh2 != "")
                    {
                        crawler.PassSearchEnginePage(bh + bh2, keyword, lastId);
                    }
                    else
                    {
                        crawler.PassSearchEnginePage((getCon != "" ? getCon : page), keyword, lastId);
                    }
                }
                else
                {
                    crawler.PassSearchEnginePage((getCon != "" ? getCon : page), keyword, lastId);
                }

                // The keyword is queued in place of a URL, so ProcessPageContent later sees the
                // keyword as the page address.
                activeForm.AddOrTakeFromQueue((getCon != "" ? getCon : page), keyword, ref fetched, ref fetched, true);
                activeForm.ReportMessage((getCon != "" ? UiText.SourceCaptured : UiText.SourceMissing),
                    keyword, MessageKind.NORMALMESSAGE);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Waits in 10 ms steps until the count reaches WaitForNavigationTime(), pumping messages
    /// between steps. For example, a value of 500 gives 50 passes of about 10 ms each. The loop
    /// runs only while isLicensed is false; when it is true, the method returns at once.
    /// </summary>
    private void WaitForDelay()
    {
        try
        {
            var iterations = WaitForNavigationTime();
            var counts = 0;
            while (counts < iterations && !isLicensed)
            {
                Thread.Sleep(10);
                counts = counts + 10;
                Application.DoEvents();
            }
        }
        catch (Exception)
        {
        }
    }

    #endregion
}
