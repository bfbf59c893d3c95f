/*
 * Starts or stops a search from the single start/stop button. A stop click is handed straight to
 * StopButton_Click. A start click checks the preconditions: totals selection, trial or license
 * state, connectivity, valid options and location filters. It then builds the search items for the
 * active tab into one SearchContext and reloads the form's filter lists from the options text.
 * Next it resets the result log and starts the background threads: one local-mode thread for tab
 * 2, or for the web tabs a crawler worker, backlog processors and optional size and queue threads.
 * Any exception during setup is reported in a message box with its stack trace.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using CefSharp;

public partial class BrowserForm : Form, IRequestHandler
{
    #region Boton de inicio

    /// <summary>
    /// Boton [ Iniciar busqueda ] /[ Detener busqueda ]
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StartSearchButton_Click(object sender, EventArgs e)
    {
        // The whole setup sits inside one try so a failure at any step is shown to the user
        // instead of leaving the click handler; threads already started before the failure keep
        // running.
        try {

            #region variables de la ventana
            // A new context is made on each click; each ItemSearch built for tab 0 shares it, and
            // for the web tabs it becomes the ThreadWorker's Work object.
            SearchContext searchContext = new SearchContext();
            searchContext.Owner = this;
            #endregion


            #region detener busqueda Si la busqueda esta chequeada
            // The button doubles as the stop button: when its caption is the stop text a search is
            // running, so the click is routed to the stop handler and none of the start logic
            // below runs.
            if (saveToolButton.Text == UiText.StopButtonText)
            {
                // Detener la busqueda
                StopButton_Click(sender, e);
                return;
            }
            threadPriority = 0;
            #endregion


            #region  seleccionando totales si no estan seleccionadas nunca

            // SelectTotals is only reached when no totals have been stored yet (short-circuit &&);
            // if it returns false the start is abandoned without further messages.
            if ((AppInfo.SelectedTotals == "") && (!SelectTotals()))
            {
                return;
            }
            #endregion


            #region Verificando si se acabo el trial

            // The trial check is skipped while an export is running; when it fails, a specific
            // errorMessage set elsewhere takes priority over the generic trial-expired text.
            if (!exportRunning && IsTrialExpired(0))
            {
                // El tiempo del trial termino
                if (errorMessage != "")
                {
                    MessageBox.Show(this.Parent, errorMessage, UiText.LicenseErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this.Parent, UiText.TrialExpiredText + Environment.NewLine + UiText.TrialExpiredHint, UiText.TrialExpiredCaption);
                }
                return;
            }
            #endregion


            #region posicion del gif de carga
            // Centering runs through Invoke so the panel is positioned on its owning thread; for
            // example a parent 800 wide and a panel 200 wide gives Left = (800 - 200) / 2 = 300.
            progressPanel.Invoke(
                new System.Windows.Forms.MethodInvoker(
                    delegate ()
                    {
                        progressPanel.Left = (progressPanel.Parent.Width - progressPanel.Width) / 2;
                        progressPanel.Top = (progressPanel.Parent.Height - progressPanel.Height) / 2;
                    }
                ));
            #endregion


            #region Controlando las teclas Keyword Phone numer
            isStopping = false;
            //-------------------------
            bool keepResults = false;
            // A connectivity result of 0 blocks every tab except index 2, the local mode, which is
            // allowed to start offline.
            if (crawler2.IsInternetAvailable() == 0 && mainTabs.SelectedIndex != 2)
            {
                MessageBox.Show(
                    UiText.NoInternetText,
                    UiText.NoInternetCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
            // Invalid options open the options dialog and end this click; the user has to press
            // start again once the dialog is closed.
            if (!options.IsValid())
            {
                options.ShowDialog();
                return;
            }
            // keywordPatterns gathers the distinct query patterns from the input rows; it is later
            // passed to the crawler only when ShouldRetry is true.
            searchContext.Items = new List<string>();
            List<string> keywordPatterns = new List<string>();
            searchContext.ShouldRetry = false;
            //-------------------------
            minDigits = options.DigitSlack > options.LocalDigitSlack ? options.LocalDigitSlack : options.DigitSlack;
            maxDigits = options.BatchSize > options.LocalBatchSize ? options.BatchSize : options.LocalBatchSize;
            string keywordText = "";
            // The existing required-terms list is emptied in place rather than replaced, and a
            // null list stays null until a word is added below.
            if ((requiredTerms != null) && requiredTerms.Any())
            {
                requiredTerms.Clear();
            }
            isLicensed = false;
            //-------------------------
            resultsFlushed = false;
            // The selected tab decides where the items come from: 0 builds URLs from input rows
            // and checked sources, 1 takes the dork list as is, 2 (local mode) adds nothing.
            int tabIndex = mainTabs.SelectedIndex;
            switch (tabIndex)
            {
                case 0:
                    #region Skiptrace
                    // Tab 0 needs at least one input row and at least one checked source; either
                    // being empty aborts with a message.
                    if (outputListView.Items.Count < 1)
                    {
                        MessageBox.Show(UiText.NoInputRowsText);
                        return;
                    }

                    if (configListView.CheckedItems.Count == 0)
                    {
                        MessageBox.Show(UiText.NoSourceSelectedText);
                        return;
                    }
                    // Each checked source is matched by a case-insensitive substring test on its
                    // first column, in the order of the else-if chain, and only the first match is
                    // used. Every input row not carrying the skip marker then yields one item, so
                    // 2 matching sources and 10 usable rows give 20 items. A checked source that
                    // matches none of the names adds nothing.
                    foreach (ListViewItem source in configListView.CheckedItems)
                    {
                        if (source.SubItems[0].Text.IndexOf(UiText.SourceBasic, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // Row is set to the checked source row, not the input row; the input
                            // row is passed to the URL builder, and every ItemSearch shares the
                            // same searchContext.
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where !row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildBasicUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourceDetailed, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where !row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildDetailedUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourceAltDetailed, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where !row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildAltDetailedUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourceShort, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where ! row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildShortUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourceRegion, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where ! row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildRegionUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourceLocale, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where !row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildLocaleUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourceSpaced, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where !row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildSpacedUrl(row)
                            );
                        }
                        else if (source.SubItems[0].Text.IndexOf(UiText.SourcePaged, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            searchContext.Items.AddRange(
                                from row in outputListView.Items.Cast<ListViewItem>()
                                where !row.SubItems[1].Text.Contains(UiText.SkippedRowMarker)
                                select new ItemSearch { Row = source, Context = searchContext }.BuildPagedUrl(row)
                            );
                        }

                    }
                    // This second pass covers every input row, including rows carrying the skip
                    // marker that were left out of the URL items above.
                    for (int i = 0; i < outputListView.Items.Count; i++)
                    {
                        #region Tomando el keyword
                        // With includeCheck on, the row's first column has the marker removed and
                        // the cleanup pattern applied, then is split on single spaces; each word
                        // is added to requiredTerms only if not already present.
                        if (includeCheck.Checked)
                        {
                            Regex cleanup = new Regex(UiText.KeywordCleanupPattern);
                            var words = cleanup.Replace(
                                outputListView.Items[i].SubItems[0].Text.Replace(
                                    UiText.KeywordMarker,
                                    ""
                                ),
                                ""
                                ).Trim().Split(' ');
                            if (requiredTerms == null)
                            {
                                requiredTerms = new List<string>();
                            }
                            foreach (string word in words)
                            {
                                if (!requiredTerms.Contains(word))
                                    requiredTerms.Add(word);
                            }
                        }
                        #endregion
                        // Rows with an empty first column add no pattern. Each distinct
                        // BuildSearchQuery result is appended once to keywordText, which later is
                        // compared with outputPath to tell whether the keywords changed since the
                        // last run.
                        if (outputListView.Items[i].SubItems[0].Text != "")
                        {
                            string pattern = BuildSearchQuery(outputListView.Items[i], true);

                            if (!keywordPatterns.Contains(pattern))
                            {
                                keywordText += pattern;
                                keywordPatterns.Add(pattern);
                            }
                        }
                    }
                    // ShouldRetry is set only on tab 0. It later decides whether the crawler gets
                    // the keyword list and whether site sizes are checked, and it is passed to
                    // CreateCrawler.
                    searchContext.ShouldRetry = true;
                    break;
                #endregion

                case 1:
                    #region by dork
                    // On tab 1 the Text of each row in excludedListView becomes a search item
                    // directly, with no URL building.
                    searchContext.Items.AddRange(
                        from row in excludedListView.Items.Cast<ListViewItem>() select row.Text
                    );
                    break;
                #endregion
                case 2:
                    break;
            }
            #endregion


            #region cargar filtros

            #region limpiar filtros anteriores
            // Pages a previous run left in the backlog are dropped so each run starts with an empty
            // backlog.
            backlogContents.Clear();
            // Both backlog collections are cleared together so the contents and their URLs start
            // the run empty at the same time.
            backlogUrls.Clear();
            #endregion


            #region verificando localities state
            // A location is required when environmentChecked or options.RequireLocation is set.
            // With state, city and zip all blank, the options dialog opens on tab 1; the check is
            // repeated after the modal dialog closes, and if all three are still blank the start
            // is aborted.
            if (environmentChecked || options.RequireLocation)
            {
                if(options.StateFilter.Trim().Length==0 && options.CityFilter.Trim().Length==0 && options.ZipFilter.Trim().Length == 0)
                {
                    MessageBox.Show(UiText.LocationRequiredText, UiText.LocationRequiredCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    options.SelectTab(1);
                    options.ShowDialog();
                    if (options.StateFilter.Trim().Length == 0 && options.CityFilter.Trim().Length == 0 && options.ZipFilter.Trim().Length == 0)
                    {
                        MessageBox.Show(UiText.LocationMissingText, UiText.LocationMissingCaption,MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            #endregion


            #region filtros de
            // With both UseLocalFilter and CombineFilters the smaller digit slack is used, with
            // only UseLocalFilter the local one, otherwise the global one; for example local 5 and
            // global 7 give 5, 5 and 7 respectively.
            minDigits = options.UseLocalFilter && options.CombineFilters ? Math.Min(options.LocalDigitSlack, options.DigitSlack) : options.UseLocalFilter ? options.LocalDigitSlack : options.DigitSlack;
            //-------------------------------
            maxDigits = options.UseLocalFilter && options.CombineFilters ? Math.Max(options.LocalBatchSize, options.BatchSize) : options.UseLocalFilter ? options.LocalBatchSize : options.BatchSize;
            termMatchMode = options.ExportLimit;
            // Every web tab must end up with at least one item; local mode (tab 2) is allowed to
            // start with none.
            if (mainTabs.SelectedIndex != 2 && searchContext.Items.Count == 0)
            {
                MessageBox.Show(UiText.NoSearchItemsText);
                return;
            }
            #endregion


            #region keyword
            // The default search pattern embeds minDigits between a fixed prefix and suffix, so
            // minDigits 7 puts "7" between them.
            defaultSearch = $"{UiText.MinDigitsPatternPrefix}{minDigits.ToString()}{UiText.MinDigitsPatternSuffix}";
            #endregion


            #region mostrar gif de carga
            if (!progressPanel.Visible)
            {
                ShowProgressPanel(true);
            }
            #endregion


            #region state
            // Separators in the excluded-terms text are replaced by spaces, the text is split, and
            // each part is trimmed and lowercased into a new list; when the text is null the
            // previous list is kept.
            if (options.ExcludedTermsText != null)
            {
                string[] excludedParts = Regex.Replace(options.ExcludedTermsText, UiText.ExcludedTermsSeparator, " ").Split(' ');
                excludedTerms = new List<string>();
                foreach (string term in excludedParts.Select(s
                    => s.Trim()).Where(s
                    => !String.IsNullOrEmpty(s)))
                {
                    excludedTerms.Add(term.ToLower());
                }
            }
            #endregion


            #region listas de filtros negativos
            // Line breaks are first normalized to carriage returns so one Split('\r') handles any
            // line ending. Whitespace-only lines are skipped, and these lines are added untrimmed,
            // unlike the state, city and zip lists below.
            string[] queuedParts = Regex.Replace(options.NegativeFilterText, UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r');
            if (phoneMustContain != null && phoneMustContain.Any()) { phoneMustContain.Clear(); }
            foreach (string line in queuedParts.Where(s => !String.IsNullOrWhiteSpace(s)))
            {
                phoneMustContain.Add(line);
            }

            #region state
            // State filter lines are trimmed and collected one per line into nameTokens.
            if (nameTokens != null && nameTokens.Any()) { nameTokens.Clear(); }
            //----------------
            foreach (string line in Regex.Replace(options.StateFilter, UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Where(s => !String.IsNullOrWhiteSpace(s)))
            {
                nameTokens.Add(line.Trim());
            }
            #endregion

            #region localidades, cities
            // City filter lines are trimmed and collected into excludeTerms the same way.
            if (excludeTerms != null && excludeTerms.Any()) { excludeTerms.Clear(); }
            //------------------
            foreach (string line in Regex.Replace(options.CityFilter, UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Where(s => !String.IsNullOrWhiteSpace(s)))
            {
                excludeTerms.Add(line.Trim());
            }
            #endregion

            #region zip code, zips
            // Zip filter lines are trimmed and collected into contextKeywords the same way.
            if (contextKeywords != null && contextKeywords.Any()) { contextKeywords.Clear(); }
            //------------------
            foreach (string line in Regex.Replace(options.ZipFilter, UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Where(s => !String.IsNullOrWhiteSpace(s)))
            {
                contextKeywords.Add(line.Trim());
            }
            // Any zip starting with "0" sets digitFilterOff; this method only ever sets the flag
            // to true and does not reset it for later runs.
            foreach (string zip in contextKeywords)
            {
                if (zip.StartsWith("0"))
                {
                    digitFilterOff = true;
                    break;
                }
            }
            // Any city line starting with "0" sets digitFilterLocked; like the zip flag, it is
            // only ever set here, never cleared.
            foreach (string city in excludeTerms)
            {
                if (city.StartsWith("0"))
                {
                    digitFilterLocked = true;
                    break;
                }
            }

            #endregion

            #region cargar cities negativos
            // Blocked words are reloaded only when environmentChecked is false; each trimmed,
            // nonblank line is lowercased into a new list.
            if (!environmentChecked && options.BlockedWordsText != null)
            {
                string[] blockedParts = Regex.Replace(options.BlockedWordsText, UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r');
                blockedWords = new List<string>();
                foreach (string word in blockedParts.Select(s
                    => s.Trim()).Where(s
                    => !String.IsNullOrEmpty(s)))
                {
                    blockedWords.Add(word.ToLower());
                }
            }
            #endregion

            #endregion

            #region Forbidden news
            // The list is cleared first and then replaced when text exists. If the text has no
            // usable lines forbiddenNews becomes null, so readers must accept null as well as an
            // empty list.
            if (forbiddenNews != null && forbiddenNews.Any())
            {
                forbiddenNews.Clear();
            }
            if (options.ForbiddenNewsText != null)
            {
                List<string> newsParts = Regex.Replace(options.ForbiddenNewsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
                forbiddenNews = newsParts.Any() ? newsParts : null;
            }
            #endregion


            #region domain filters
            // allowedWords is rebuilt from the lowercased, trimmed, nonblank lines of
            // ForbiddenDomainsText, and the clubbed URLs below are added to it.
            if (allowedWords != null && allowedWords.Any()) { allowedWords.Clear(); }
            if (options.ForbiddenDomainsText != null)
            {
                string[] domainParts = Regex.Replace(options.ForbiddenDomainsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r');
                //--------------------
                allowedWords = domainParts.Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
            }
            #endregion


            #region Forbidden urls
            // Like blocked words, keywordList is only reloaded when environmentChecked is false.
            if (!environmentChecked)
            {
                if (keywordList != null && keywordList.Any()) { keywordList.Clear(); }
                if (options.ForbiddenUrlsText != null)
                {
                    string[] urlParts = Regex.Replace(options.ForbiddenUrlsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r');
                    //-------------------
                    keywordList = urlParts.Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
                }
            }
            #endregion


            #region url clubbing
            // ClubbedUrls is split on '!', and parts longer than one character after trimming are
            // added lowercased without duplicates; "x!news.com!" adds only "news.com".
            if (!string.IsNullOrEmpty(options.ClubbedUrls))
            {
                string[] clubbedParts = options.ClubbedUrls.Split('!');
                //------------------
                foreach (string part in clubbedParts)
                {
                    if (part.Trim().Length > 1)
                    {
                        if (!allowedWords.Contains(part.Trim().ToLower()))
                        {
                            allowedWords.Add(part.Trim().ToLower());
                        }
                    }
                }
            }
            #endregion

            #region Iniciar búsqueda
            phonePatterns.Clear();
            // The phone patterns are reset to a single entry built from the current search term.
            phonePatterns.Add(UiText.PhonePatternPrefix + options.SearchTerm + UiText.PhonePatternSuffix);
            // The crawled-page counter starts at zero for each run.
            crawledPages = 0;
            //------------------
            if (options.ClearSharedFile)
            {
                // Failing to empty the shared file is ignored, so the search still starts with the
                // file's old contents.
                try
                {
                    File.WriteAllText(GetSharedFilePath(UiText.SharedFileName), string.Empty);
                }
                catch (Exception) { }
            }

            // Extra keywords are appended after any words taken from the rows, without removing
            // duplicates between the two sources.
            if (options.ExtraKeywordsText != null)
            {
                if (requiredTerms == null) { requiredTerms = new List<string>(); }
                //------------
                List<string> extraKeywords = Regex.Replace(options.ExtraKeywordsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
                //-------------
                if (extraKeywords.Any())
                {
                    requiredTerms.AddRange(extraKeywords);
                }
                else if (!requiredTerms.Any())
                {
                    // Extra keywords replace nothing; an extra-keywords text with no usable lines
                    // leaves an empty list null and keeps words collected from the rows above.
                    requiredTerms = null;
                }
            }

            // Each nonblank rule line is split at the first '=' that is not at position 0 and not
            // preceded by a backslash. "key=value" gives key "key" and value "value", "=x" gives
            // key "=x" and an empty value, and a line with no '=' becomes a key with an empty
            // value. Keys and values are added in pairs, so the two lists stay aligned by index.
            string[] rules = Regex.Replace(options.ReplacementRulesText, UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r');
            replacementKeys.Clear();
            replacementValues.Clear();
            foreach (string rule in rules.Where(s => !String.IsNullOrWhiteSpace(s)))
            {
                string key = "";
                string value = "";
                bool separatorFound = false;
                for (int index = 0; index < rule.Length; index++)
                {
                    if (!separatorFound && rule[index] == '=' && index > 0 && rule[index - 1] != '\\')
                    {
                        separatorFound = true;
                    }
                    else if (!separatorFound)
                    {
                        key += rule[index];
                    }
                    else
                    {
                        value += rule[index];
                    }
                }
                // After splitting, each escaped-equals sequence is turned back into a plain '=' in
                // both the key and the value.
                replacementKeys.Add(key.Replace(UiText.EscapedEquals, "="));
                replacementValues.Add(value.Replace(UiText.EscapedEquals, "="));
            }

            // removedTerms is replaced only when text exists; otherwise the previous run's list is
            // left untouched.
            if (options.ErrorPatternsText != null)
            {
                removedTerms.Clear();
                string[] errorParts = Regex.Replace(options.ErrorPatternsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r');
                removedTerms = errorParts.Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
            }


            // Dot and at term lists are reloaded only when environmentChecked is false, and each
            // becomes null when its text has no usable lines.
            if (!environmentChecked)
            {
                if (dotTerms != null && dotTerms.Any()) { dotTerms.Clear(); }
                if (atTerms != null && atTerms.Any()) { atTerms.Clear(); }

                if (options.DotTermsText != null)
                {
                    List<string> dotParts = Regex.Replace(options.DotTermsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
                    //----
                    dotTerms = dotParts.Any() ? dotParts : null;
                }

                if (options.AtTermsText != null)
                {
                    List<string> atParts = Regex.Replace(options.AtTermsText.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn).Split('\r').Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();
                    //----
                    atTerms = atParts.Any() ? atParts : null;
                }
            }
            #region Changing UI

            // The status text is set through urlTextBox.Invoke so it runs on the control's thread.
            urlTextBox.Invoke(new MethodInvoker(() => { SetStatusText(UiText.SearchingStatus); }));
            LoadSavedCounts();
            crawling = true;

            #endregion

            #region

            // Local mode sets localMode, clears stopLocalMode and runs one crawl thread; web modes do
            // the opposite.
            if (mainTabs.SelectedIndex == 2)
            {
                // When no rows have been flushed yet, the result file is backed up before the log
                // is reset; otherwise the log is only reset and refilled.
                if (flushedRowCount == 0)
                {
                    BackupResultFile();
                    ResetLogFile();
                    FlushResultsToLog();
                }
                else
                {
                    ResetLogFile();
                    FlushResultsToLog();
                }
                //----
                localMode = true;
                stopLocalMode = false;

                // Local mode runs on a single crawl thread, and no crawler, backlog or queue
                // threads are created for it.
                crawlThread = new Thread(new ThreadStart(RunLocalMode));
                crawlThread.Start();
            }
            else
            {
                // The worker carries the search context to the crawl thread, and Round records
                // which tab started it.
                ThreadWorker worker = new ThreadWorker();
                worker.Work = searchContext;
                localMode = false;
                stopLocalMode = true;
                SaveListViews();
                if (flushedRowCount == 0)
                {
                    BackupResultFile();
                    ResetLogFile();
                    FlushResultsToLog();
                }
                else
                {
                    ResetLogFile();
                    FlushResultsToLog();
                }
                ResetLogFile();
                FlushResultsToLog();
                worker.Round = mainTabs.SelectedIndex;
                // Every keep-results prompt below is shown only when lastQueuedLinks > 0, and a
                // Yes answer sets keepResults. With AskBeforeReset on, the wording depends on
                // whether the tab matches the previous run's tab; with it off, a generic prompt is
                // used.
                if (options.AskBeforeReset)
                {
                    if (selectedIndex == worker.Round)
                    {
                        #region preguntar si se conservan los resultados anteriores
                        tabIndex = mainTabs.SelectedIndex;
                        switch (tabIndex)
                        {
                            case 0: // keyword
                                // outputPath holds the keywordText of the previous run, so a
                                // difference means the keywords changed; in that case outputPath
                                // is updated to the current text.
                                if (outputPath != keywordText)
                                {
                                    if (lastQueuedLinks > 0)
                                    {
                                        if (MessageBox.Show(UiText.KeywordsChangedText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            keepResults = true;
                                        }
                                        outputPath = keywordText;
                                        break;
                                    }
                                    outputPath = keywordText;
                                    if (lastQueuedLinks > 0 && MessageBox.Show(UiText.KeepResultsText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        keepResults = true;
                                    }
                                    break;
                                }
                                else
                                {
                                    if (lastQueuedLinks > 0 && MessageBox.Show(UiText.SameKeywordsText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        keepResults = true;
                                    }
                                    break;
                                }
                            case 1: // by dork
                            case 3: // by Xpath
                                // For the dork tab the prompt depends on the previous crawl mode:
                                // modes 1 and 2 ask, while mode 3 and any other value keep
                                // keepResults false.
                                switch (lastCrawlMode)
                                {
                                    case 3:
                                        break;
                                    case 1:
                                        if (lastQueuedLinks > 0 && MessageBox.Show(UiText.KeepResultsText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            keepResults = true;
                                        }
                                        break;
                                    case 2:
                                        if (lastQueuedLinks > 0 && MessageBox.Show(UiText.KeepResultsText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            keepResults = true;
                                        }
                                        break;
                                }
                                break;
                        }
                        #endregion
                    }
                    else
                    {
                        // The tab differs from the previous run's tab, so the tab-changed wording
                        // is used.
                        if (lastQueuedLinks > 0 && MessageBox.Show(UiText.TabChangedText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            keepResults = true;
                        }
                    }
                }
                else
                {
                    if (lastQueuedLinks > 0 && MessageBox.Show(UiText.KeepResultsText + lastQueuedLinks.ToString() + UiText.KeepResultsSuffix, UiText.KeepResultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        keepResults = true;
                    }
                }
                // When results are not kept, opening the result log with FileMode.Create and
                // closing it truncates the file to empty; any error is ignored.
                if (!keepResults)
                {
                    try
                    {
                        logWriter = new StreamWriter((Stream)File.Open(GetDataFilePath(UiText.ResultLogFileName), FileMode.Create), Encoding.UTF8);
                        logWriter.Close();
                        logWriter = null;
                    }
                    catch
                    (Exception)
                    {
                    }
                }
                // The crawler is created with the retry and keep-results flags, and only tab 0
                // hands it the distinct keyword patterns.
                crawler = CreateCrawler(worker.Work.ShouldRetry, keepResults);
                if (worker.Work.ShouldRetry)
                {
                    crawler.SetKeywordsList(keywordPatterns);
                }
                // The thread is created, over-limit domains are removed, and only then does the
                // worker start.
                crawlThread = new Thread(new ThreadStart(worker.Run));
                RemoveOverLimitDomains();
                crawlThread.Start();

                // Site sizes are loaded on their own thread only for tab 0 with CheckSizes on,
                // after clearing the cache; otherwise the crawler's search-engine queue check is
                // called with both flags true.
                if (options.CheckSizes & worker.Work.ShouldRetry)
                {
                    sizeCache.Clear();
                    Thread sizeThread = new Thread(() => LoadSiteSizes());
                    sizeThread.Start();
                }
                else
                {
                    crawler.IsSearchEngineURLQEmpty(true, true);
                }
                // selectedIndex is stored so the next run can tell whether the same tab is used
                // again.
                selectedIndex = mainTabs.SelectedIndex;
                if (options.ProcessQueueEnabled)
                {
                    new Thread(new ThreadStart(ProcessQueue)).Start();
                }

                #region find tasks
                // The thread count comes from the combo, defaulting to 5 when the selection is not
                // numeric. Half that many backlog threads are started, with at least one: 8 gives
                // 4, 5 gives 2, and 3 or 1 give 1.
                int threadCount = IsNumeric(threadsCombo.SelectedItem.ToString()) ? Convert.ToInt32(threadsCombo.SelectedItem) : 5;
                if (!worker.Work.ShouldRetry)
                {
                    threadCount = IsNumeric(threadsCombo.SelectedItem.ToString()) ? Convert.ToInt32(threadsCombo.SelectedItem) : 5;
                }
                if (threadCount >= 2)
                {
                    for (int t = 0; t < threadCount / 2; t++)
                    {
                        Thread queueThread = new Thread(new ThreadStart(ProcessBacklog));
                        queueThread.Start();
                    }
                }
                else
                {
                    Thread queueThread = new Thread(new ThreadStart(ProcessBacklog));
                    queueThread.Start();
                }
                #endregion

            }
            #endregion


            #region Iniciar hilo de control
            // The run state is set, and the progress watcher and monitor threads start in both
            // local and web modes.
            SetRunState(3);
            workerThread = new Thread(new ThreadStart(WatchProgress));
            workerThread.Start();
            Thread monitorThread = new Thread(new ThreadStart(MonitorCrawl));
            monitorThread.Start();
            #endregion


            #region desactivar controles
            // Only the direct children of mainTabs are disabled; in WinForms a disabled parent
            // also disables the controls it contains.
            foreach (System.Windows.Forms.Control control in mainTabs.Controls)
            {
                control.Enabled = false;
            }
            #endregion

            #region botones
            // The buttons are switched to their running state.
            SetBusyState(false);
            #endregion

            #endregion

            #endregion
        }
        catch ( Exception ex )
        {
            // The message includes the exception's stack trace as well as its text.
            MessageBox.Show(UiText.StartErrorText + ex.Message + Environment.NewLine + ex.StackTrace);
        }
    }

    #endregion
}
