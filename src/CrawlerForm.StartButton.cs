/*
 * Starts a collection run when the start button is clicked, or stops the current run when the
 * button already shows the stop label. It checks activation, internet access, options and required
 * filters. It then builds the job's entry list from the selected tab: generated addresses per
 * checked source and keyword row on tab 0, first-column entries of the list view on tab 1, and
 * nothing on tab 2, which processes files instead. Next it rebuilds the shared filter, skip,
 * replace and header lists from the options text, and asks whether to resume earlier captures.
 * Finally it creates the crawler and starts the request thread, the worker loops, the monitor loop
 * and the autosave loop, with the tab controls disabled for the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public partial class CrawlerForm : Form {
    /// <summary>
    /// Almost every check below ends the handler with a plain return and leaves the form idle, so
    /// the user only has to click again after correcting the input.
    /// </summary>
    private void StartButtonClick(object sender, EventArgs e)
    {
        try
        {
            // The job is created before the stop check, so a click that stops a run simply
            // discards it.
            SearchJob job=new SearchJob();
            job.Owner=this;
            // These flags are reset on every click, including a click that only stops the current
            // run.
            stopStarted=false;stoppedFromBrowser=false;
            // The same button both starts and stops a run: when its caption equals the stop text,
            // a run is active, so the click stops it and nothing else happens.
            if (startToolButton.Text==UiStrings.StopButtonText)
            {
                StopCrawl();
                return;
            }
            failureCount=0;
            // Activation is checked only when no serial key is stored, and a failed check aborts
            // the start.
            if (AppInfo.SerialKey=="" && !ValidateActivation())
            {
                return;
            }
            // If the form itself is not marked running but GetOrSetRunning(0) reports true, the
            // start is refused. A stored errorMessage, when present, is shown instead of the
            // generic already-running notice.
            if (!isRunning && GetOrSetRunning(0))
            {
                if (errorMessage!="")
                {
                    MessageBox.Show(this.Parent, errorMessage, UiStrings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(this.Parent, UiStrings.AlreadyRunningText + Environment.NewLine + UiStrings.AlreadyRunningHint, UiStrings.AlreadyRunningTitle);
                }
                return;
            }
            // The progress panel is centred in its parent on the UI thread. For example, a
            // 300-wide panel in an 800-wide parent gets Left = (800 - 300) / 2 = 250.
            ProgressPanel.Invoke(new MethodInvoker(() =>
            {
                ProgressPanel.Left=(ProgressPanel.Parent.Width-ProgressPanel.Width)/2;
                ProgressPanel.Top=(ProgressPanel.Parent.Height-ProgressPanel.Height)/2;
            }));
            isDirty=false;
            bool resume=false;
            // A result of 0 blocks the start on every tab except tab 2, the file-processing tab.
            if (crawler2.IsInternetAvailable()==0 && mainTabs.SelectedIndex!=2)
            {
                MessageBox.Show(UiStrings.NoInternetText, UiStrings.NoInternetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Invalid options open the options dialog and end the click, so the run does not start
            // automatically after the dialog closes.
            if (!options.ValidateChildren())
            {
                options.ShowDialog();
                return;
            }
            // When the bottom panel is visible, StartCrawl takes over and none of the setup below
            // runs.
            if (browserPanel.Visible)
            {
                StartCrawl();
                return;
            }
            job.Keywords=new List<string>();
            List<string> keywordList=new List<string>();
            job.IsSearch=false;
            minDigitCount=options.MinMobileDigits>options.MinLandlineDigits?options.MinLandlineDigits:options.MinMobileDigits;
            maxDigitCount=options.MaxMobileDigits>options.MaxLandlineDigits?options.MaxMobileDigits:options.MaxLandlineDigits;
            // The signature is built by concatenating each distinct row key in list order. Later
            // it is compared with LastPrompt to choose the resume message, so adding, removing or
            // reordering keyword rows changes it.
            var signature="";
            if (RequiredPageTerms!=null && RequiredPageTerms.Any())
            {
                RequiredPageTerms.Clear();
            }
            // The per-run state is cleared here so that filters left over from the previous run
            // cannot leak into this one.
            StopRequested=false;IsFinished=false;PatternFilterTerms=null;KeywordColumnTerms=null;
            int tabIndex=mainTabs.SelectedIndex;
            switch (tabIndex)
            {
                case 0:
                {
                    // Tab 0 needs at least one keyword row and at least one checked source.
                    if (keywordRowsList.Items.Count<1)
                    {
                        MessageBox.Show(UiStrings.NoKeywordsText);
                        return;
                    }
                    if (sourceList.CheckedItems.Count==0)
                    {
                        MessageBox.Show(UiStrings.NoSourcesText);
                        return;
                    }
                    // Each checked source is matched against the source names in a fixed order.
                    // The first name found in its text decides which rows are used and which URL
                    // builder creates the addresses, and the continue stops one source from
                    // matching twice. Every filter shares the same job, so all generated addresses
                    // end up in one Keywords list.
                    foreach (ListViewItem checkedItem in sourceList.CheckedItems)
                    {
                        SourceUrlBuilder filter=new SourceUrlBuilder();
                        filter.Request=job;
                        filter.Source=checkedItem;
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.QuerySourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsQueryRow).Select(filter.BuildQueryUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.PagedSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsPagedRow).Select(filter.BuildPagedUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.RegionSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsRegionRow).Select(filter.BuildRegionUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.LocalSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsLocalRow).Select(filter.BuildLocalUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.DetailSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsDetailRow).Select(filter.BuildDetailUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.ListSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsListRow).Select(filter.BuildListUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.SortedSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsSortedRow).Select(filter.BuildSortedUrl));
                            continue;
                        }
                        if (filter.Source.SubItems[0].Text.IndexOf(UiStrings.FilteredSourceName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            filter.Request.Keywords.AddRange(keywordRowsList.Items.Cast<ListViewItem>().Where(this.IsFilteredRow).Select(filter.BuildFilteredUrl));
                            continue;
                        }
                    }
                    // The cleaner pattern strips text from each column value before it is compared
                    // and stored in KeywordColumnTerms.
                    Regex cleaner=new Regex(UiStrings.QuoteOrStarPattern);
                    for (int i=0; i<keywordRowsList.Items.Count; i++)
                    {
                        if (KeywordColumnTerms==null)
                            KeywordColumnTerms=new List<string>();
                        if (patternFilterCheck.Checked)
                        {
                            // Columns 2 to 5 each add their cleaned, trimmed text at most once
                            // across all rows, and only when that column is in use. Null or
                            // whitespace-only cells are skipped.
                            if (patternFilterInput.UsesSecondColumn() && keywordRowsList.Items[i].SubItems[2].Text!=null && keywordRowsList.Items[i].SubItems[2].Text.Trim().Length>0 && !KeywordColumnTerms.Contains(cleaner.Replace(keywordRowsList.Items[i].SubItems[2].Text.Replace(UiStrings.PlusSign,""),"").Trim()))
                            {
                                KeywordColumnTerms.Add(cleaner.Replace(keywordRowsList.Items[i].SubItems[2].Text.Replace(UiStrings.PlusSign,""),"").Trim());
                            }
                            if (patternFilterInput.UsesThirdColumn() && keywordRowsList.Items[i].SubItems[3].Text!=null && keywordRowsList.Items[i].SubItems[3].Text.Trim().Length>0 && !KeywordColumnTerms.Contains(cleaner.Replace(keywordRowsList.Items[i].SubItems[3].Text.Replace(UiStrings.PlusSign,""),"").Trim()))
                            {
                                KeywordColumnTerms.Add(cleaner.Replace(keywordRowsList.Items[i].SubItems[3].Text.Replace(UiStrings.PlusSign,""),"").Trim());
                            }
                            if (patternFilterInput.UsesFourthColumn() && keywordRowsList.Items[i].SubItems[4].Text!=null && keywordRowsList.Items[i].SubItems[4].Text.Trim().Length>0 && !KeywordColumnTerms.Contains(cleaner.Replace(keywordRowsList.Items[i].SubItems[4].Text.Replace(UiStrings.PlusSign,""),"").Trim()))
                            {
                                KeywordColumnTerms.Add(cleaner.Replace(keywordRowsList.Items[i].SubItems[4].Text.Replace(UiStrings.PlusSign,""),"").Trim());
                            }
                            if (patternFilterInput.UsesFifthColumn() && keywordRowsList.Items[i].SubItems[5].Text!=null && keywordRowsList.Items[i].SubItems[5].Text.Trim().Length>0 && !KeywordColumnTerms.Contains(cleaner.Replace(keywordRowsList.Items[i].SubItems[5].Text.Replace(UiStrings.PlusSign,""),"").Trim()))
                            {
                                KeywordColumnTerms.Add(cleaner.Replace(keywordRowsList.Items[i].SubItems[5].Text.Replace(UiStrings.PlusSign,""),"").Trim());
                            }
                        }
                        // Rows with an empty first column add nothing to the keyword list or the
                        // signature.
                        if (keywordRowsList.Items[i].SubItems[0].Text!="")
                        {
                            string rowKey=FormatItemText(keywordRowsList.Items[i],true);
                            // A duplicate row key is skipped, so the same keyword repeated in
                            // several rows is searched once and counted once in the signature.
                            if (!keywordList.Contains(rowKey))
                            {
                                signature+=rowKey;
                                keywordList.Add(rowKey);
                            }
                        }
                    }
                    if (patternFilterCheck.Checked)
                    {
                        // The pattern text is lowercased, normalised with the line pattern and
                        // split on carriage returns. A line is kept only if it contains the
                        // separator after its first character, so a line that starts with the
                        // separator or lacks one is dropped.
                        string patternText=patternFilterInput.GetPatternText().Trim();if (patternText!="")
                        {
                            string[] patternLines=Regex.Replace(patternText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                            PatternFilterTerms=patternLines.Select(line => line.Trim()).Where(line => line.Length>0 && line.IndexOf(UiStrings.RegexSeparator)>0).ToList();
                        }
                    }
                    // Empty pattern and filter lists are reset to null, so an empty list and an
                    // absent list end in the same state.
                    if (KeywordColumnTerms!=null && KeywordColumnTerms.Count<=0)
                    {
                        KeywordColumnTerms=null;
                    }
                    if (PatternFilterTerms!=null && PatternFilterTerms.Count<=0)
                    {
                        PatternFilterTerms=null;
                    }
                    // IsSearch marks a tab 0 run. Later it decides whether the crawler gets the
                    // keyword list and whether the search-engine thread starts.
                    job.IsSearch=true;
                    break;
                }
                case 1:
                    // Tab 1 uses the first-column text of each list item as the entries, without
                    // deduplication.
                    job.Keywords.AddRange(urlListView.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text));
                    break;
                // Tab 2 adds no entries; the count check further down exempts this tab.
                case 2:
                    break;
            }
            // The visited and queued address sets are cleared before the filter check, so they are
            // empty even if that check aborts the start.
            pendingPageTexts.Clear();pendingPageUrls.Clear();
            // In simple mode, or when the options require it, at least one of filter words,
            // excluded terms or blocked words must be non-blank. The user gets one chance to fill
            // them in through the options dialog on tab 1, and the start is refused if they are
            // still all blank.
            if (IsSimpleMode || options.RequireFilters)
            {
                if (options.FilterWordsText.Trim().Length==0 && options.ExcludedTermsText.Trim().Length==0 && options.BlockedWordsText.Trim().Length==0)
                {
                    MessageBox.Show(UiStrings.MissingFiltersMessage, UiStrings.MissingFiltersCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    options.SelectTab(1);options.ShowDialog();
                    if (options.FilterWordsText.Trim().Length==0 && options.ExcludedTermsText.Trim().Length==0 && options.BlockedWordsText.Trim().Length==0)
                    {
                        MessageBox.Show(UiStrings.FiltersRequiredMessage, UiStrings.FiltersRequiredCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            // These are the final digit bounds. With both phones and mobiles extracted, the range
            // is the widest span across the two settings. Otherwise only the active kind's
            // settings are used; for example, mobiles only with 10–12 gives 10 and 12.
            minDigitCount=options.ExtractLandlines && options.ExtractMobiles?Math.Min(options.MinLandlineDigits, options.MinMobileDigits):options.ExtractLandlines?options.MinLandlineDigits:options.MinMobileDigits;
            maxDigitCount=options.ExtractLandlines && options.ExtractMobiles?Math.Max(options.MaxLandlineDigits, options.MaxMobileDigits):options.ExtractLandlines?options.MaxLandlineDigits:options.MaxMobileDigits;
            MatchMode=options.MatchMode;
            // Every tab except the file-processing tab needs at least one entry to search.
            if (mainTabs.SelectedIndex!=2 && job.Keywords.Count==0)
            {
                MessageBox.Show(UiStrings.NothingToSearchText);
                return;
            }
            // The minimum digit count is placed between the prefix and suffix, so MinDigitsPattern
            // changes whenever that minimum changes.
            MinDigitsPattern=UiStrings.DatePatternPrefix+minDigitCount+UiStrings.DatePatternSuffix;
            if (!ProgressPanel.Visible)
            {
                ShowProgressPanel(true);
            }
            // Separators become spaces, the text is split on spaces, and words of two or more
            // characters are stored in lowercase. When the text is null, the previous list is
            // kept.
            if (options.ExcludedWordsText!=null)
            {
                var words=Regex.Replace(options.ExcludedWordsText, UiStrings.Comma, " ").Split(' ');
                ExcludedWords= new List<string>();
                foreach (var word in words.Select(item => item.Trim()).Where(item => item.Length>1))
                {
                    ExcludedWords.Add(word.ToLower());
                }
            }
            // Blocked addresses are split on carriage returns after the line pattern is applied.
            // Only zero-length lines are dropped, and lines are not trimmed, so surrounding spaces
            // stay part of each entry.
            var urlLines=Regex.Replace(options.BlockedUrlsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
            if (RequiredNumberTerms!=null && RequiredNumberTerms.Any())
            {
                RequiredNumberTerms.Clear();
            }
            foreach (var url in urlLines.Where(line => line.Length>0))
            {
                RequiredNumberTerms.Add(url);
            }
            // Filter words, excluded terms and blocked words follow the same rule: a line is kept,
            // trimmed and with its case unchanged, only if its trimmed length is at least 2. For
            // example, "a" is dropped and " ab " is stored as "ab".
            if (NumberPrefixes!=null && NumberPrefixes.Any())
            {
                NumberPrefixes.Clear();
            }
            foreach (var filterWord in Regex.Replace(options.FilterWordsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Where(line => line.Trim().Length>1))
            {
                NumberPrefixes.Add(filterWord.Trim());
            }
            if (LandlinePrefixes!=null && LandlinePrefixes.Any())
            {
                LandlinePrefixes.Clear();
            }
            foreach (var excludedTerm in Regex.Replace(options.ExcludedTermsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Where(line => line.Trim().Length>1))
            {
                LandlinePrefixes.Add(excludedTerm.Trim());
            }
            if (MobilePrefixes!=null && MobilePrefixes.Any())
            {
                MobilePrefixes.Clear();
            }
            foreach (var blockedWord in Regex.Replace(options.BlockedWordsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Where(line => line.Trim().Length>1))
            {
                MobilePrefixes.Add(blockedWord.Trim());
            }
            // The flag is set as soon as any blocked word starts with "0", and the scan stops at
            // the first such word.
            foreach (string blockedWord in MobilePrefixes)
            {
                if (blockedWord.StartsWith("0"))
                {
                    HasZeroMobilePrefix=true;
                    break;
                }
            }
            // Excluded terms are scanned the same way for a leading "0".
            foreach (var excludedTerm in LandlinePrefixes)
            {
                if (excludedTerm.StartsWith("0"))
                {
                    HasZeroLandlinePrefix=true;
                    break;
                }
            }
            // Allowed domains are read only outside simple mode. Lines are trimmed and lowercased,
            // and those shorter than 2 characters are dropped.
            if (!IsSimpleMode && options.AllowedDomainsText!=null)
            {
                var domainLines=Regex.Replace(options.AllowedDomainsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                ExcludedMailTerms= new List<string>();
                foreach (string domain in domainLines.Select(line => line.Trim()).Where(line => line.Length>1))
                {
                    ExcludedMailTerms.Add(domain.ToLower());
                }
            }
            if (MailKeywords!=null && MailKeywords.Any())
            {
                MailKeywords.Clear();
            }
            // Keyword filters are lowercased and every non-empty trimmed line is kept, including
            // single characters.
            if (options.KeywordFiltersText!=null)
            {
                var keywordLines=Regex.Replace(options.KeywordFiltersText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                MailKeywords=keywordLines.Select(line => line.Trim()).Where(line => line.Length>0).ToList();
            }
            // The second blocked list is rebuilt only outside simple mode, so simple mode leaves
            // it unchanged.
            if (!IsSimpleMode)
            {
                if (RequiredMailTerms!=null && RequiredMailTerms.Any())
                {
                    RequiredMailTerms.Clear();
                }
                if (options.BlockedWords2Text!=null)
                {
                    var blockedLines=Regex.Replace(options.BlockedWords2Text.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                    RequiredMailTerms=blockedLines.Select(line => line.Trim()).Where(line => line.Length>0).ToList();
                }
            }
            // Extra keywords are separated by '!'. Each one is trimmed and lowercased, and added
            // only if it has two or more characters and is not already a keyword filter. For
            // example, "Plumber!a!plumber" adds "plumber" once.
            if (!string.IsNullOrEmpty(options.ExtraKeywords))
            {
                foreach (var extraKeyword in options.ExtraKeywords.Split('!')){
                    if (extraKeyword.Trim().Length>1 && !MailKeywords.Contains(extraKeyword.Trim().ToLower())){
                        MailKeywords.Add(extraKeyword.Trim().ToLower());
                    }
                }
            }
            // The log restarts with a header that contains the project name, and the page counter
            // returns to zero.
            LogEntries.Clear();
            LogEntries.Add(UiStrings.LogHeaderPrefix+options.ProjectName+UiStrings.Empty);PageCounter=0;
            // A failure to empty the shared file is ignored, so it cannot block the start.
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
            // RequiredPageTerms was cleared earlier, so this appends to an empty list. If no non-empty
            // line remains, it is set to null instead.
            if (options.SkipPatternsText!=null)
            {
                if (RequiredPageTerms==null)
                {RequiredPageTerms=new List<string>();}
                var skipLines=Regex.Replace(options.SkipPatternsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Select(line => line.Trim()).Where(line => line.Length>0).ToList();
                if (skipLines.Any())
                {
                    RequiredPageTerms.AddRange(skipLines);
                }
                else
                {
                    RequiredPageTerms=null;
                }
            }
            // Each non-blank line is split at its first '=' that is not preceded by a backslash.
            // For example, "x=y=z" gives pattern "x" and value "y=z", and a line with no such '='
            // gives an empty value. Pattern and value are added together, so replacementKeys and
            // ReplacementValues stay aligned by index.
            var replaceLines=Regex.Replace(options.ReplacePatternsText, UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
            replacementKeys.Clear();ReplacementValues.Clear();
            foreach (var replaceLine in replaceLines.Where(line => line.Trim().Length>0))
            {
                string pattern="";string value="";
                bool inValue=false;
                for (int pos=0; pos<replaceLine.Length; pos++)
                {
                    // The pos > 0 test also guards the pos - 1 lookup, so an '=' in the first
                    // position stays part of the pattern.
                    if (!inValue && replaceLine[pos]=='=' && pos>0 && replaceLine[pos-1]!='\\')
                    {
                        inValue=true;continue;
                    }

                    if (!inValue)
                    {
                        pattern+=replaceLine[pos];continue;
                    }

                    value+=replaceLine[pos];continue;
                }
                replacementKeys.Add(pattern.Replace(UiStrings.EscapedEqualsSign,"="));ReplacementValues.Add(value.Replace(UiStrings.EscapedEqualsSign,"="));
            }
            // Header lines are lowercased and every non-empty trimmed line is kept.
            if (options.HeaderLinesText!=null)
            {
                RemovedTerms.Clear();
                var headerLines=Regex.Replace(options.HeaderLinesText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r');
                RemovedTerms=headerLines.Select(line => line.Trim()).Where(line => line.Length>0).ToList();
            }
            // Required and optional terms are read only outside simple mode. Each ends as null
            // when no non-empty line remains.
            if (!IsSimpleMode)
            {
                if (DotTerms!=null && DotTerms.Any())
                {
                    DotTerms.Clear();
                }
                if (AtTerms!=null && AtTerms.Any())
                {
                    AtTerms.Clear();
                }
                if (options.RequiredTermsText!=null)
                {
                    var requiredLines=Regex.Replace(options.RequiredTermsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Select(line => line.Trim()).Where(line => line.Length>0).ToList();
                    DotTerms=requiredLines.Any()?requiredLines:null;
                }
                if (options.OptionalTermsText!=null)
                {
                    var optionalLines=Regex.Replace(options.OptionalTermsText.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split('\r').Select(line => line.Trim()).Where(line => line.Length>0).ToList();
                    AtTerms=optionalLines.Any()?optionalLines:null;
                }
            }
            // The status is set on the UI thread through the log box's Invoke.
            statusTextBox.Invoke(new MethodInvoker(() =>
            {
                ShowStatus(UiStrings.StartingStatus);
            }));
            LoadCounters();
            IsRunning=true;
            // Tab 2 runs in batch mode on a single background thread that processes the files.
            // savedRowCount 0 first tries to archive the current file, and in both modes the results
            // are then cleared and progress saved.
            if (mainTabs.SelectedIndex==2)
            {
                if (savedRowCount==0)
                {
                    TryArchiveFile();ClearResultsFile();SaveProgress();
                }
                else
                {
                    ClearResultsFile();SaveProgress();
                }
                IsBatchMode=true;batchStopRequested=false;
                crawlThread = new Thread(ProcessAllFiles);
                crawlThread.IsBackground = true;
                crawlThread.Start();
            }
            else
            {
                // The runner wraps the job, and its RunRequest method becomes the body of the
                // request thread.
                RequestRunner runner=new RequestRunner();runner.Request=job;
                IsBatchMode=false;batchStopRequested=true;
                // The list views are exported before the results are cleared below.
                ExportListViews();
                if (savedRowCount==0)
                {
                    TryArchiveFile();ClearResultsFile();SaveProgress();
                }
                else
                {
                    ClearResultsFile();SaveProgress();
                }
                
                ClearResultsFile();SaveProgress();
                // TabIndex holds the tab index. It is compared with LastTabIndex to tell whether this
                // run uses the same tab as the previous one.
                runner.TabIndex=mainTabs.SelectedIndex;
                // A resume prompt appears only when earlier captures exist (CaptureCount > 0). For
                // the same tab 0 run, the message depends on whether the keyword signature
                // changed; for tabs 1 and 3 it depends on PlainCrawlType; a different tab gets its
                // own message. Any Yes answer sets resume.
                if (options.AskToResume)
                {
                    if (LastTabIndex==runner.TabIndex)
                    {
                        switch (mainTabs.SelectedIndex)
                        {
                            case 0:
                            {
                                if (LastPrompt!=signature)
                                {
                                    if (CaptureCount>0)
                                    {
                                        if (
                                            MessageBox.Show(
                                                UiStrings.LastSearchFoundPrefix + CaptureCount + UiStrings.KeepResultsSuffix,
                                                UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
                                        {
                                            resume=true;
                                        }
                                        // LastPrompt is updated only here, after a changed
                                        // signature was prompted, so the next run with the same
                                        // rows gets the same-signature message.
                                        LastPrompt=signature;
                                    }
                                    else
                                    {
                                        if (CaptureCount>0)
                                            if (
                                                MessageBox.Show(
                                                    UiStrings.LastSearchFoundPrefix + CaptureCount + UiStrings.KeepResultsSuffix,
                                                    UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==
                                                DialogResult.Yes)
                                            {
                                                resume=true;
                                            }
                                    }
                                }
                                else
                                {
                                    if ((CaptureCount>0) && (MessageBox.Show(
                                        UiStrings.LastRunFoundPrefix + CaptureCount + UiStrings.KeepResultsSuffix, UiStrings.KeepResultsCaption,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))==DialogResult.Yes)
                                    {
                                        resume=true;
                                    }
                                }
                                break;
                            }
                            case 1:
                            case 3:
                                // PlainCrawlType 1 and 2 choose the list or file message. State 3 and
                                // any other value start without asking.
                                switch (PlainCrawlType)
                                {
                                    case 3:
                                        break;
                                    case 1:
                                        if ((CaptureCount>0) && MessageBox.Show(UiStrings.LastSitesCrawlFoundPrefix+CaptureCount+UiStrings.KeepResultsSuffix,UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                                        {
                                            resume=true;
                                        }
                                        break;
                                    case 2:
                                        if ((CaptureCount>0) && MessageBox.Show(UiStrings.LastFilesCrawlFoundPrefix+CaptureCount+UiStrings.KeepResultsSuffix,UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                                        {
                                            resume=true;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 2:
                                break;
                        }
                    }
                    else if ((CaptureCount>0) && MessageBox.Show(UiStrings.LastCrawlFoundPrefix+CaptureCount+UiStrings.KeepResultsSuffix,UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        resume=true;
                    }
                }
                else
                {
                    if ((CaptureCount>0) && MessageBox.Show(UiStrings.LastCrawlFoundPrefix+CaptureCount+UiStrings.KeepResultsSuffix,UiStrings.KeepResultsCaption, MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        resume=true;
                    }
                }
                // Without resume, the results file is truncated by opening it with FileMode.Create
                // and closing it at once. Errors are ignored.
                if (!resume)
                {
                    try
                    {
                        LogWriter= new StreamWriter(File.Open(GetDataPath(UiStrings.ResultsFileName), FileMode.Create), Encoding.UTF8);
                        LogWriter.Close();LogWriter=null;
                    }
                    catch (Exception)
                    {
                    }
                }
                // With a page limit, the inputs are locked and the combo index is PageLimit - 1;
                // for example, limit 3 selects index 2. The first saved job, if any, is then
                // applied to the options.
                if (options.HasPageLimit())
                {
                    EnableInputs(false);crawlThreadsBox.SelectedIndex=options.PageLimit-1;
                    if (CrawlJobs.Count > 0)
                        CrawlJobs[0].ApplySettings(options);
                }
                else if (options.UseSavedJob)
                {
                    EnableInputs(false);
                    if (CrawlJobs.Count > 0)
                        CrawlJobs[0].ApplySettings(options);
                }
                // The crawler is created after the results file is handled, and it is told whether
                // this is a tab 0 run and whether to resume.
                crawler=CreateCrawler(runner.Request.IsSearch,resume);
                if (runner.Request.IsSearch)
                {
                    // Only tab 0 runs pass the distinct row keys to the crawler.
                    crawler.SetKeywordsList(keywordList);
                }
                // The request thread is created here but starts only after SkipExhaustedDomains and the
                // optional search-engine thread.
                crawlThread = new Thread(runner.RunRequest);crawlThread.IsBackground=true;
                SkipExhaustedDomains();
                // The search-engine address thread runs only for tab 0 runs when search engines
                // are enabled.
                if (runner.Request.IsSearch && options.UseSearchEngines)
                {
                    crawler.IsSearchEngineURLQEmpty(true, true);
                    new Thread(()=>{crawler.SearchEngineURLThread();}){IsBackground=true}.Start();
                }
                // The captcha state is reset on both the form and the crawler after the request
                // thread starts.
                crawlThread.Start();CaptchaAppeared=false;CaptchaIndex=-1;
                crawler.SetCaptchaAppreared(false);
                // The tab is remembered so the next start can tell whether the same tab is being
                // resumed.
                LastTabIndex=mainTabs.SelectedIndex;
                if (options.MonitorEnabled)
                {
                    new Thread(ResolvePendingMailLinks){IsBackground=true}.Start();
                }
                if (IsNumber(crawlThreadsBox.SelectedItem.ToString()))
                {
                    Convert.ToInt32(crawlThreadsBox.SelectedItem);
                }
                if (!runner.Request.IsSearch && IsNumber(crawlThreadsBox.SelectedItem.ToString()))
                {
                    Convert.ToInt32(crawlThreadsBox.SelectedItem);
                }
                // The worker count is raised to at least the page limit divided by 5, using
                // integer division. For example, a limit of 50 with 4 selected threads gives 10
                // workers, and the combo then selects the item "10".
                var threadCount=Convert.ToInt32(workerCountBox.SelectedItem);
                if (threadCount<Convert.ToInt32(crawlThreadsBox.SelectedItem)/5)
                {
                    threadCount=Convert.ToInt32(crawlThreadsBox.SelectedItem)/5;
                    workerCountBox.SelectedIndex=workerCountBox.Items.IndexOf(threadCount.ToString());
                }
                // Each worker runs RunProcessingLoop on its own background thread.
                for (var threadIndex=0; threadIndex<threadCount; threadIndex++)
                {
                    new Thread(RunProcessingLoop){IsBackground=true}.Start();
                }
                // For tab 1 runs, this crawler call happens after the workers start; for tab 0
                // runs with search engines, it happens before the search-engine thread.
                if (!runner.Request.IsSearch)
                {
                    crawler.IsSearchEngineURLQEmpty(true, true);
                }
            }
            // Both run paths end here: the state is updated, then the monitor loop and the
            // autosave loop start as background threads.
            ToggleLogList(3);
            monitorThread = new Thread(RunCrawlLoop);
            monitorThread.IsBackground = true;
            monitorThread.Start();
            new Thread(AutoSaveLoop){IsBackground=true}.Start();
            // Every control on the tabs is disabled so the inputs cannot change while the run is
            // active.
            foreach(Control control in mainTabs.Controls) control.Enabled=false;
            SetBusyState(false);
        }
        catch (Exception ex)
        {
            // Any exception during setup is shown with its message and stack trace rather than
            // leaving the click handler.
            MessageBox.Show(UiStrings.StartErrorPrefix + ex.Message + Environment.NewLine + ex.StackTrace);
        }
    }
}
