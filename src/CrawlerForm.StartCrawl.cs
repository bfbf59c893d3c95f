/*
 * Validates the selected crawl job and turns the options dialog's text fields into filter lists
 * held in shared fields. It then resets the run state and starts the crawl on background threads.
 * Each text field goes through a replace pattern and is split on carriage returns, and the
 * DelegateCache.FilterPredicates predicates normalize and select its lines. On the batch tab,
 * ProcessAllFiles handles every file on one thread; otherwise a BrowserWorkItem drives the crawler
 * alongside a pool of RunProcessingLoop threads. Both paths end by starting the RunCrawlLoop
 * monitor and AutoSaveLoop and disabling the tab controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
    /// <summary>
    /// Every early return happens before IsRunning is set and before any thread is started, so a
    /// refused start launches no worker; any exception is caught at the end and shown with its
    /// stack trace.
    /// </summary>
    private void StartCrawl()
    {
        try
        {
            // The work item carries the job index, the keyword list, the IsSearch flag and
            // TabIndex into RunBrowserWork, which runs later on crawlThread.
            BrowserWorkItem work = new BrowserWorkItem();
            work.Owner = this;
            work.JobIndex = SelectedSiteIndex;
            // PrepareJobs runs before CrawlJobs is indexed with the selected site index.
            PrepareJobs();
            if (CrawlJobs[work.JobIndex].GetUrl() == "")
            {
                MessageBox.Show(this, UiStrings.EmptyUrlMessage, UiStrings.EmptyUrlCaption);
                return;
            }

            string keyword = "";
            // Search mode 1 requires a keyword, but a URL holding either search token also counts
            // as a search; that case has no keyword, so work.Keywords then holds a single empty
            // string.
            bool isSearch = CrawlJobs[work.JobIndex].GetSearchMode() == 1;
            if (isSearch)
            {
                keyword = GetSearchQuery(work.JobIndex);
                if (keyword == "")
                {
                    MessageBox.Show(this, UiStrings.EmptyKeywordMessage, UiStrings.EmptyKeywordCaption);
                    return;
                }
            }
            else if (CrawlJobs[work.JobIndex].GetUrl().Contains(UiStrings.SearchQueryFirstParam) || CrawlJobs[work.JobIndex].GetUrl().Contains(UiStrings.SearchQueryLaterParam))
            {
                isSearch = true;
            }

            List<string> urls = new List<string> { CrawlJobs[work.JobIndex].GetUrl() };
            work.Keywords = new List<string> { keyword };
            work.IsSearch = false;
            string prompt = "";
            if (RequiredPageTerms != null && RequiredPageTerms.Any())
            {
                RequiredPageTerms.Clear();
            }
            // Clearing the flags and dropping the previous regex filters and pattern list keeps an
            // earlier run's filters from carrying over when the checkbox is now off.
            StopRequested = false;
            IsFinished = false;
            PatternFilterTerms = null;
            KeywordColumnTerms = null;
            if (isSearch)
            {
                if (KeywordColumnTerms == null)
                {
                    KeywordColumnTerms = new List<string>();
                }
                if (patternFilterCheck.Checked)
                {
                    string input = patternFilterInput.GetInputText().Trim();
                    if (input != "")
                    {
                        // The regex filter text is lowercased and its line breaks are normalized
                        // by the replace before splitting on '\r'. Each line is then normalized,
                        // and only lines the predicate accepts are kept.
                        string[] lines = Regex.Replace(input.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                        PatternFilterTerms = lines.Select(DelegateCache.FilterPredicates.NormalizePatternFilterTerm).Where(DelegateCache.FilterPredicates.KeepPatternFilterTerm).ToList();
                    }
                }
                // An empty list is stored as null, so after this step each of these lists is
                // either null or non-empty.
                if (KeywordColumnTerms != null && KeywordColumnTerms.Count <= 0)
                {
                    KeywordColumnTerms = null;
                }
                if (PatternFilterTerms != null && PatternFilterTerms.Count <= 0)
                {
                    PatternFilterTerms = null;
                }
                // IsSearch marks a search run; later it decides whether the crawler gets the keyword
                // list and when the search-engine URL call is made.
                work.IsSearch = true;
            }

            // Visited and queued URLs are cleared so pages seen in the previous run are crawled
            // again.
            pendingPageTexts.Clear();
            pendingPageUrls.Clear();
            // In simple mode or with ExtractPhoneNumbers set, at least one of FilterWordsText, ExcludedTermsText and
            // BlockedWordsText must be non-blank. The dialog opens once on tab 1 so they can be filled, and
            // the start is abandoned if all three are still blank afterwards.
            if (IsSimpleMode || options.ExtractPhoneNumbers)
            {
                if (options.FilterWordsText.Trim().Length == 0 && options.ExcludedTermsText.Trim().Length == 0 && options.BlockedWordsText.Trim().Length == 0)
                {
                    MessageBox.Show(UiStrings.MissingFiltersMessage, UiStrings.MissingFiltersCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    options.SelectTab(1);
                    options.ShowDialog();
                    if (options.FilterWordsText.Trim().Length == 0 && options.ExcludedTermsText.Trim().Length == 0 && options.BlockedWordsText.Trim().Length == 0)
                    {
                        MessageBox.Show(UiStrings.FiltersRequiredMessage, UiStrings.FiltersRequiredCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }

            // Example: with ExtractMobiles and ExtractLandlines both true, MinMobileDigits 3 and
            // MinLandlineDigits 5 give minDigitCount 3, and MaxMobileDigits 8 with MaxLandlineDigits 6 give
            // maxDigitCount 8. With only ExtractMobiles true the mobile values are used as they are;
            // otherwise the landline values are used.
            minDigitCount = options.ExtractMobiles && options.ExtractLandlines ? Math.Min(options.MinMobileDigits, options.MinLandlineDigits) : options.ExtractMobiles ? options.MinMobileDigits : options.MinLandlineDigits;
            maxDigitCount = options.ExtractMobiles && options.ExtractLandlines ? Math.Max(options.MaxMobileDigits, options.MaxLandlineDigits) : options.ExtractMobiles ? options.MaxMobileDigits : options.MaxLandlineDigits;
            MatchMode = options.MatchMode;
            if (mainTabs.SelectedIndex != 2 && urls.Count == 0)
            {
                MessageBox.Show(UiStrings.NoUrlsMessage);
                return;
            }

            // MinDigitsPattern embeds minDigitCount between a fixed prefix and suffix, so the pattern
            // follows that bound.
            MinDigitsPattern = UiStrings.DatePatternPrefix + minDigitCount.ToString() + UiStrings.DatePatternSuffix;
            if (!ProgressPanel.Visible)
            {
                ShowProgressPanel(true);
            }

            if (options.ExcludedWordsText != null)
            {
                // Separators become spaces and the text is split on single spaces; kept words are
                // lowercased. When ExcludedWordsText is null, ExcludedWords keeps the list from the previous
                // run.
                string[] words = Regex.Replace(options.ExcludedWordsText, UiStrings.ExcludedWordSeparatorPattern, " ").Split(' ');
                ExcludedWords = new List<string>();
                foreach (string word in words.Select(DelegateCache.FilterPredicates.NormalizeExcludedWord).Where(DelegateCache.FilterPredicates.KeepExcludedWord))
                {
                    ExcludedWords.Add(word.ToLower());
                }
            }

            // Blocked URL lines are added as they come, untrimmed, unlike the word lists built
            // below.
            string[] blockedLines = Regex.Replace(options.BlockedUrlsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
            if (RequiredNumberTerms != null && RequiredNumberTerms.Any())
            {
                RequiredNumberTerms.Clear();
            }
            foreach (string line in blockedLines.Where(DelegateCache.FilterPredicates.KeepRequiredNumberTerm))
            {
                RequiredNumberTerms.Add(line);
            }

            if (NumberPrefixes != null && NumberPrefixes.Any())
            {
                NumberPrefixes.Clear();
            }
            // FilterWordsText, ExcludedTermsText and BlockedWordsText fill NumberPrefixes,
            // LandlinePrefixes and MobilePrefixes in the same way: normalize the line breaks, split
            // on '\r', filter, then trim each kept line.
            foreach (string line in Regex.Replace(options.FilterWordsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Where(DelegateCache.FilterPredicates.KeepNumberPrefix))
            {
                NumberPrefixes.Add(line.Trim());
            }

            if (LandlinePrefixes != null && LandlinePrefixes.Any())
            {
                LandlinePrefixes.Clear();
            }
            foreach (string line in Regex.Replace(options.ExcludedTermsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Where(DelegateCache.FilterPredicates.KeepLandlinePrefix))
            {
                LandlinePrefixes.Add(line.Trim());
            }

            if (MobilePrefixes != null && MobilePrefixes.Any())
            {
                MobilePrefixes.Clear();
            }
            foreach (string line in Regex.Replace(options.BlockedWordsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Where(DelegateCache.FilterPredicates.KeepMobilePrefix))
            {
                MobilePrefixes.Add(line.Trim());
            }

            // A single blocked word or excluded term starting with "0" is enough to set the
            // matching flag, so each loop stops at its first hit.
            foreach (string word in MobilePrefixes)
            {
                if (word.StartsWith("0"))
                {
                    HasZeroMobilePrefix = true;
                    break;
                }
            }
            foreach (string term in LandlinePrefixes)
            {
                if (term.StartsWith("0"))
                {
                    HasZeroLandlinePrefix = true;
                    break;
                }
            }

            // Allowed domains are rebuilt only in full mode and only when ExcludedEmailDomainsText is set; each kept
            // domain is lowercased.
            if (!IsSimpleMode && options.ExcludedEmailDomainsText != null)
            {
                string[] domainLines = Regex.Replace(options.ExcludedEmailDomainsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                ExcludedMailTerms = new List<string>();
                foreach (string domain in domainLines.Select(DelegateCache.FilterPredicates.NormalizeExcludedMailTerm).Where(DelegateCache.FilterPredicates.KeepExcludedMailTerm))
                {
                    ExcludedMailTerms.Add(domain.ToLower());
                }
            }

            if (MailKeywords != null && MailKeywords.Any())
            {
                MailKeywords.Clear();
            }
            // MailKeywords is rebuilt from the lowercased EmailKeywordsText before the
            // ExtraKeywords entries are merged into it below.
            if (options.EmailKeywordsText != null)
            {
                string[] keywordLines = Regex.Replace(options.EmailKeywordsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                MailKeywords = keywordLines.Select(DelegateCache.FilterPredicates.NormalizeMailKeyword).Where(DelegateCache.FilterPredicates.KeepMailKeyword).ToList();
            }

            if (!IsSimpleMode)
            {
                if (RequiredMailTerms != null && RequiredMailTerms.Any())
                {
                    RequiredMailTerms.Clear();
                }
                if (options.RequiredEmailWordsText != null)
                {
                    string[] referenceLines = Regex.Replace(options.RequiredEmailWordsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                    RequiredMailTerms = referenceLines.Select(DelegateCache.FilterPredicates.NormalizeRequiredMailTerm).Where(DelegateCache.FilterPredicates.KeepRequiredMailTerm).ToList();
                }
            }

            // ExtraKeywords is split on '!', and each trimmed, lowercased part longer than one character is
            // added unless it is already present. For example, "Shop! a !Store" adds "shop" and
            // "store" but skips "a".
            if (!string.IsNullOrEmpty(options.ExtraKeywords))
            {
                foreach (string part in options.ExtraKeywords.Split('!'))
                {
                    if (part.Trim().Length > 1 && !MailKeywords.Contains(part.Trim().ToLower()))
                    {
                        MailKeywords.Add(part.Trim().ToLower());
                    }
                }
            }

            // The log restarts with a header built around ProjectName, and the page counter
            // starts again from zero.
            LogEntries.Clear();
            LogEntries.Add(UiStrings.LogHeaderPrefix + options.ProjectName + UiStrings.Empty);
            PageCounter = 0;
            // The preview file is truncated to empty, and a failed write is ignored so the start
            // goes on.
            if (options.ClearSharedFile)
            {
                try
                {
                    File.WriteAllText(GetSharedPath(UiStrings.PreviewFileName), string.Empty);
                }
                catch (Exception)
                {
                }
            }

            // The kept skip lines are appended to the list cleared earlier; if none survive, the
            // list becomes null. With PageMustContainText null, the list stays as it was after that clear.
            if (options.PageMustContainText != null)
            {
                if (RequiredPageTerms == null)
                {
                    RequiredPageTerms = new List<string>();
                }
                List<string> skipLines = Regex.Replace(options.PageMustContainText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Select(DelegateCache.FilterPredicates.NormalizeRequiredPageTerm).Where(DelegateCache.FilterPredicates.KeepRequiredPageTerm).ToList();
                if (skipLines.Any())
                {
                    RequiredPageTerms.AddRange(skipLines);
                }
                else
                {
                    RequiredPageTerms = null;
                }
            }

            // Each kept line splits at the first '=' that is not at position 0 and is not preceded
            // by a backslash. The text before it goes to replacementKeys and the rest to
            // ReplacementValues, so the two lists stay index-aligned. Example: for "a\=b=c=d", the
            // escaped '=' stays in the name "a\=b" (before the escape replacement), and the value
            // is "c=d". A line with no such '=' gets an empty value.
            string[] replaceLines = Regex.Replace(options.ReplacePatternsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
            replacementKeys.Clear();
            ReplacementValues.Clear();
            foreach (string line in replaceLines.Where(DelegateCache.FilterPredicates.KeepReplacementLine))
            {
                string name = "";
                string value = "";
                bool inValue = false;
                for (int i = 0; i < line.Length; i++)
                {
                    if (!inValue && line[i] == '=' && i > 0 && line[i - 1] != '\\')
                    {
                        inValue = true;
                    }
                    else if (!inValue)
                    {
                        name += line[i].ToString();
                    }
                    else
                    {
                        value += line[i].ToString();
                    }
                }
                replacementKeys.Add(name.Replace(UiStrings.EscapedEqualsSign, "="));
                ReplacementValues.Add(value.Replace(UiStrings.EscapedEqualsSign, "="));
            }

            // RemovedTerms is emptied and then replaced by the lowercased, filtered HeaderLinesText lines.
            if (options.HeaderLinesText != null)
            {
                RemovedTerms.Clear();
                string[] headerLines = Regex.Replace(options.HeaderLinesText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                RemovedTerms = headerLines.Select(DelegateCache.FilterPredicates.NormalizeRemovedTerm).Where(DelegateCache.FilterPredicates.KeepRemovedTerm).ToList();
            }

            // Required and optional terms are built only in full mode, and each becomes null when
            // no line survives the predicates.
            if (!IsSimpleMode)
            {
                if (DotTerms != null && DotTerms.Any())
                {
                    DotTerms.Clear();
                }
                if (AtTerms != null && AtTerms.Any())
                {
                    AtTerms.Clear();
                }
                if (options.RequiredTermsText != null)
                {
                    List<string> required = Regex.Replace(options.RequiredTermsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Select(DelegateCache.FilterPredicates.NormalizeDotTerm).Where(DelegateCache.FilterPredicates.KeepDotTerm).ToList();
                    DotTerms = required.Any() ? required : null;
                }
                if (options.OptionalTermsText != null)
                {
                    List<string> optional = Regex.Replace(options.OptionalTermsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Select(DelegateCache.FilterPredicates.NormalizeAtTerm).Where(DelegateCache.FilterPredicates.KeepAtTerm).ToList();
                    AtTerms = optional.Any() ? optional : null;
                }
            }

            // ShowStatus goes through Invoke so it runs on the thread that owns statusTextBox.
            statusTextBox.Invoke(new MethodInvoker(() => ShowStatus(UiStrings.StartingCrawlText)));
            LoadCounters();
            IsRunning = true;

            // Tab 2 is the batch path. savedRowCount 0 archives the existing file before clearing the
            // results; any other value clears without archiving. ProcessAllFiles then runs on a
            // single background thread.
            if (mainTabs.SelectedIndex == 2)
            {
                if (savedRowCount == 0)
                {
                    TryArchiveFile();
                    ClearResultsFile();
                    SaveProgress();
                }
                else
                {
                    ClearResultsFile();
                    SaveProgress();
                }
                IsBatchMode = true;
                batchStopRequested = false;
                crawlThread = new Thread(ProcessAllFiles);
                crawlThread.IsBackground = true;
                crawlThread.Start();
            }
            else
            {
                IsBatchMode = false;
                batchStopRequested = true;
                // On the single-run path, the list views are exported before the results are
                // cleared.
                ExportListViews();
                if (savedRowCount == 0)
                {
                    TryArchiveFile();
                    ClearResultsFile();
                    SaveProgress();
                }
                else
                {
                    ClearResultsFile();
                    SaveProgress();
                }
                ClearResultsFile();
                SaveProgress();

                // keepResults decides whether the results file is truncated and is passed to
                // CreateCrawler. With AskToResume on and the same tab as last time, the
                // question depends on the tab: tab 0 compares prompt with LastPrompt, and tabs 1
                // and 3 pick the message by PlainCrawlType 1 or 2. Any other PlainCrawlType or tab asks
                // nothing and clears. Every question is asked only when CaptureCount is above
                // zero.
                bool keepResults = false;
                work.TabIndex = mainTabs.SelectedIndex;
                if (options.AskToResume)
                {
                    if (LastTabIndex == work.TabIndex)
                    {
                        switch (mainTabs.SelectedIndex)
                        {
                            case 0:
                                if (LastPrompt != prompt)
                                {
                                    if (CaptureCount > 0L)
                                    {
                                        if (MessageBox.Show(UiStrings.LastSearchFoundPrefix + CaptureCount.ToString() + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            keepResults = true;
                                        }
                                        // LastPrompt changes only when there were captured results
                                        // to ask about.
                                        LastPrompt = prompt;
                                    }
                                }
                                else if (CaptureCount > 0L && MessageBox.Show(UiStrings.LastRunFoundPrefix + CaptureCount.ToString() + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    keepResults = true;
                                }
                                break;
                            case 1:
                            case 3:
                                switch (PlainCrawlType)
                                {
                                    case 1:
                                        if (CaptureCount > 0L && MessageBox.Show(UiStrings.LastSitesCrawlFoundPrefix + CaptureCount.ToString() + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            keepResults = true;
                                        }
                                        break;
                                    case 2:
                                        if (CaptureCount > 0L && MessageBox.Show(UiStrings.LastSitesCrawlFoundPrefix + CaptureCount.ToString() + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            keepResults = true;
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                    else if (CaptureCount > 0L && MessageBox.Show(UiStrings.LastCrawlFoundPrefix + CaptureCount.ToString() + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        keepResults = true;
                    }
                }
                else if (CaptureCount > 0L && MessageBox.Show(UiStrings.LastCrawlFoundPrefix + CaptureCount.ToString() + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    keepResults = true;
                }

                // Opening with FileMode.Create truncates the results file to zero length. The
                // writer is closed at once, and any failure is ignored.
                if (!keepResults)
                {
                    try
                    {
                        LogWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.ResultsFileName), FileMode.Create), Encoding.UTF8);
                        LogWriter.Close();
                        LogWriter = null;
                    }
                    catch (Exception)
                    {
                    }
                }

                // options.Limit is used as a 1-based position, so Limit 1 selects the first
                // page-limit entry. Settings are applied only to the first job, and only when a
                // job exists.
                if (options.IsLimitEnabled())
                {
                    EnableInputs(false);
                    crawlThreadsBox.SelectedIndex = options.Limit - 1;
                    if (CrawlJobs.Count > 0)
                    {
                        CrawlJobs[0].ApplySettings(options);
                    }
                }
                else if (options.BrowserForSearchEngines)
                {
                    EnableInputs(false);
                    if (CrawlJobs.Count > 0)
                    {
                        CrawlJobs[0].ApplySettings(options);
                    }
                }

                // The crawler is created before any thread starts, and search runs hand it the
                // keyword list first.
                crawler = CreateCrawler(work.IsSearch, keepResults);
                if (work.IsSearch)
                {
                    crawler.SetKeywordsList(work.Keywords);
                }
                // crawlThread is created here but started only after SkipExhaustedDomains and the
                // optional search-engine thread, so both are in place before RunBrowserWork
                // begins.
                crawlThread = new Thread(work.RunBrowserWork);
                crawlThread.IsBackground = true;
                SkipExhaustedDomains();
                if (work.IsSearch && options.AdjustSearchEngineDelay)
                {
                    crawler.IsSearchEngineURLQEmpty(true, true);
                    new Thread(() => crawler.SearchEngineURLThread()) { IsBackground = true }.Start();
                }
                crawlThread.Start();
                // Captcha state is reset in both the form and the crawler, and the current tab is
                // recorded for the next run's keep-results question.
                CaptchaAppeared = false;
                CaptchaIndex = -1;
                crawler.SetCaptchaAppreared(false);
                LastTabIndex = mainTabs.SelectedIndex;
                if (options.VerifyEmailDomains)
                {
                    new Thread(ResolvePendingMailLinks) { IsBackground = true }.Start();
                }

                // The worker count is raised to at least a fifth of the page limit, using integer
                // division. Example: a page limit of 50 with 4 threads selected gives 10 threads,
                // and the box moves to the entry "10".
                int threadCount = Convert.ToInt32(workerCountBox.SelectedItem);
                if (threadCount < Convert.ToInt32(crawlThreadsBox.SelectedItem) / 5)
                {
                    threadCount = Convert.ToInt32(crawlThreadsBox.SelectedItem) / 5;
                    workerCountBox.SelectedIndex = workerCountBox.Items.IndexOf(threadCount.ToString());
                }
                for (int i = 0; i < threadCount; i++)
                {
                    new Thread(RunProcessingLoop) { IsBackground = true }.Start();
                }
                // Non-search runs make the crawler's search-engine URL call here, after the
                // processing threads are running.
                if (!work.IsSearch)
                {
                    crawler.IsSearchEngineURLQEmpty(true, true);
                }
            }

            // Both paths meet here: stage 3 is set, the monitor and autosave threads start, and
            // every control on the tabs is disabled.
            ToggleLogList(3);
            monitorThread = new Thread(RunCrawlLoop);
            monitorThread.IsBackground = true;
            monitorThread.Start();
            new Thread(AutoSaveLoop) { IsBackground = true }.Start();
            foreach (Control control in mainTabs.Controls)
            {
                control.Enabled = false;
            }
            SetBusyState(false);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.StartErrorPrefix + ex.Message + Environment.NewLine + ex.StackTrace);
        }
    }
}
