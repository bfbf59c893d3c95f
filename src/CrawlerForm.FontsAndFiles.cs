/*
 * Holds the part of the crawler form that picks and saves fonts, keeps the list of folders and
 * files to scan, and pulls links and phone numbers out of their text. Font settings are read and
 * written through crawler2's ReadConfig and WriteConfig, then pushed onto every nested control and
 * onto each menu entry. ProcessAllFiles walks the file list from the last row up, expands folders
 * recursively and passes each file to ProcessFile. ProcessFile picks a reader by extension and
 * sends the text to ProcessText or ExtractAnchorLinks. Control access from the work loop is
 * marshalled with Invoke through small state objects, and CheckRunning must pass before a
 * run starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CefSharp;
using LorbeRen;

public partial class CrawlerForm : Form
{
    /// <summary>
    /// Walks the control tree depth first, so a button inside a panel gets the new font before the
    /// panel does. Only the family and size change; each control keeps its own FontStyle.
    /// </summary>
    public static void ApplyFontToControls(Control.ControlCollection controls, string fontName, float fontSize)
    {
        // The try wraps the whole loop, so one failing control stops the walk and leaves later
        // controls on the old font.
        try
        {
            foreach (Control control in controls)
            {
                if (control.Controls != null) { ApplyFontToControls(control.Controls, fontName, fontSize); }

                if (control != null) { control.Font = new Font(fontName, fontSize, control.Font.Style); }
            }

        }
        catch (Exception ex) {
            MessageBox.Show("Have issues: " + ex.StackTrace + "\n" + ex.Source);
        }
    }

    /// <summary>
    /// Menu entries are set one by one by name, each keeping its current style. An exception on any
    /// entry skips every entry after it.
    /// </summary>
    private void ApplyFontToMenus(string fontName, float fontSize)
    {
        try
        {
            fileMenuItem.Font = new Font(fontName, fontSize, fileMenuItem.Font.Style);
            helpMenuItem.Font = new Font(fontName, fontSize, helpMenuItem.Font.Style);
            exportMenuItem.Font = new Font(fontName, fontSize, exportMenuItem.Font.Style);
            helpFileMenuItem.Font = new Font(fontName, fontSize, helpFileMenuItem.Font.Style);
            editMenuItem.Font = new Font(fontName, fontSize, editMenuItem.Font.Style);
            relayoutMenuItem.Font = new Font(fontName, fontSize, relayoutMenuItem.Font.Style);
            filterRowsMenuItem.Font = new Font(fontName, fontSize, filterRowsMenuItem.Font.Style);
            closeWindowMenuItem.Font = new Font(fontName, fontSize, closeWindowMenuItem.Font.Style);
            toolsMenuItem.Font = new Font(fontName, fontSize, toolsMenuItem.Font.Style);
            openDataFolderMenuItem.Font = new Font(fontName, fontSize, openDataFolderMenuItem.Font.Style);
            loadResultsMenuItem.Font = new Font(fontName, fontSize, loadResultsMenuItem.Font.Style);
            fontMenuItem.Font = new Font(fontName, fontSize, fontMenuItem.Font.Style);
            resetMenuItem.Font = new Font(fontName, fontSize, resetMenuItem.Font.Style);
            filterRowsMenuItem.Font = new Font(fontName, fontSize, filterRowsMenuItem.Font.Style);
            aboutProgramMenuItem.Font = new Font(fontName, fontSize, aboutProgramMenuItem.Font.Style);
            resetMenuItem.Font = new Font(fontName, fontSize, resetMenuItem.Font.Style);
            clearMenuItem.Font = new Font(fontName, fontSize, clearMenuItem.Font.Style);
            exportDatabaseMenuItem.Font = new Font(fontName, fontSize, exportDatabaseMenuItem.Font.Style);
            exitMenuItem.Font = new Font(fontName, fontSize, exitMenuItem.Font.Style);
            aboutMenuItem.Font = new Font(fontName, fontSize, aboutMenuItem.Font.Style);
            importUrlsMenuItem.Font = new Font(fontName, fontSize, importUrlsMenuItem.Font.Style);
            aboutBoxMenuItem.Font = new Font(fontName, fontSize, aboutBoxMenuItem.Font.Style);
        }
        catch (Exception ex) {
            MessageBox.Show("Have issue: " + ex.StackTrace + "\n" + ex.Source);
        }
    }

    private void OnFontSettingsClick(object sender, EventArgs e)
    {
        try
        {
            // If no font name was saved, the dialog opens with its default font; otherwise it is
            // pre-filled with the saved name, size and style.
            FontDialog dialog = new FontDialog();
            string fontName = crawler2.ReadConfig(UiStrings.FontSection, UiStrings.FontNameKey, "", 200, GetSharedPath(UiStrings.FontIniFile));
            if (fontName != "")
            {
                // The size falls back to "8" when nothing is stored.
                string sizeText = crawler2.ReadConfig(UiStrings.FontSection, UiStrings.FontSizeKey, "8", 100, GetSharedPath(UiStrings.FontIniFile));
                string styleText = crawler2.ReadConfig(UiStrings.FontSection, UiStrings.FontStyleKey, UiStrings.FontStyleDefault, 100, GetSharedPath(UiStrings.FontIniFile));
                // The checks run in a fixed order: regular text wins first, then bold and italic
                // together, then italic alone, then bold alone, and anything else gives Regular.
                FontStyle style = styleText.Contains(UiStrings.FontStyleRegularName) ? FontStyle.Regular : (styleText.Contains(UiStrings.FontStyleBoldName) && styleText.Contains(UiStrings.FontStyleItalicName)) ? (FontStyle.Bold | FontStyle.Italic) : styleText.Contains(UiStrings.FontStyleItalicName)
                    ? FontStyle.Italic : styleText.Contains(UiStrings.FontStyleBoldName) ? FontStyle.Bold : FontStyle.Regular;
#pragma warning disable CA1305 // Specify IFormatProvider
                // The size is saved with InvariantCulture, so it is parsed the same way. For
                // example, "8.25" reads as 8.25 even on a comma-decimal system. A value that is
                // not a number throws, and the outer catch shows the message without opening the
                // dialog.
                dialog.Font = new Font(fontName, float.Parse(sizeText, NumberFormatInfo.InvariantInfo), style);
#pragma warning restore CA1305 // Specify IFormatProvider
            }
            // Cancel leaves the controls and saved settings as they were. OK applies the font to
            // controls and menus, saves name, size and style, and then re-runs the layout.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ApplyFontToControls(Controls, dialog.Font.Name, dialog.Font.Size);
                ApplyFontToMenus(dialog.Font.Name, dialog.Font.Size);
                crawler2.WriteConfig(UiStrings.FontSection, UiStrings.FontNameKey, dialog.Font.Name, GetSharedPath(UiStrings.FontIniFile));
                crawler2.WriteConfig(UiStrings.FontSection, UiStrings.FontSizeKey, dialog.Font.Size.ToString(CultureInfo.InvariantCulture), GetSharedPath(UiStrings.FontIniFile));
                crawler2.WriteConfig(UiStrings.FontSection, UiStrings.FontStyleKey, dialog.Font.Style.ToString(), GetSharedPath(UiStrings.FontIniFile));
                CrawlerForm_Resize(null, null);
            }
        }
        catch (Exception ex) {
            MessageBox.Show("An exception has occurred, " + ex.StackTrace + "\n" + ex.Source);
        }
    }

    /// <summary>
    /// Re-runs the layout; any exception is swallowed.
    /// </summary>
    private void OnReloadClick(object sender, EventArgs e)
    {
        try
        {
            CrawlerForm_Resize(null, null);
        }
        catch { }
    }


    #region Browse Control
    private void OnAddFolderClick(object sender, EventArgs e)
    {
        try
        {
            // ShowNewFolderButton lets the user create a folder from inside the dialog.
            FolderBrowserDialog dialog = new FolderBrowserDialog {ShowNewFolderButton = true};

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A path already found in the list is not added a second time.
                    ListViewItem existing = fileList.FindItemWithText(dialog.SelectedPath);
                    if (existing == null || !fileList.Items.Contains(existing)) { fileList.Items.Add(new ListViewItem(dialog.SelectedPath)); }
                }
                catch (System.Security.SecurityException ex)
                {
                    MessageBox.Show("Security error.\n" + "Error message: " + ex.Message + "\n" + "Details (send to Support): " + ex.StackTrace);
                }
                catch (Exception ex)
                {
                    // The Substring keeps the last backslash and what follows it, so
                    // "C:\Data\Leads" is shown as "\Leads".
                    MessageBox.Show("Cannot display the directory you selected. You may not have permission to read the directory called " + dialog.SelectedPath.Substring(dialog.SelectedPath.LastIndexOf('\\')) + "\nError message: " + ex.Message);
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// FilterIndex is 1-based, so the dialog opens on the Txt filter. Each chosen file has its own
    /// try, so one failing path does not stop the rest.
    /// </summary>
    private void OnAddFilesClick(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog
        {
            Filter = "All files (*.*)|*.*|" + "Txt (*.txt)|*.txt|" + "PDF (*.pdf)|*.pdf|" + "Doc (*.doc)|*.doc|" + "Xls (*.xls)|*.xls|" + "Vcf (*.vcf)|*.vcf|" +
     "Html (*.html, *.htm, *.cfm, *.php, *.jsp, *.asp, *.aspx,*.shtml)|*.html;*.htm;*.cfm;*.php;*.jsp;*.asp;*.aspx;*.shtml;",
            FilterIndex = 2,
            RestoreDirectory = true,
            Multiselect = true,
            Title = "Select a folder, file to import"
        };

        // Cancel adds nothing.
        if (dialog.ShowDialog() != DialogResult.OK) return;
        foreach (var filename in dialog.FileNames)
        {
            try
            {
                ListViewItem existing = fileList.FindItemWithText(filename);
                if (existing == null || !fileList.Items.Contains(existing)) { fileList.Items.Add(new ListViewItem(filename)); }
            }
            catch (System.Security.SecurityException ex)
            {
                MessageBox.Show("Security error.\n" + "Error message: " + ex.Message + "\n" + "Details: " + ex.StackTrace);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can not display the selected directory you selected. You may not have permission to read the directory or file called " + filename.Substring(filename.LastIndexOf('\\')) + "\nError message: " + ex.Message);
            }
        }
    }

    private void OnRemoveFilesClick(object sender, EventArgs e)
    {
        if (MessageBox.Show(UiStrings.RemoveSelectedPrompt, !IsSimpleMode ? UiStrings.RemoveSelectedTitle : UiStrings.RemoveSelectedTitleSimple, MessageBoxButtons.YesNo) != DialogResult.Yes) { return; }
        // Runs from the last selected item down, because every removal shrinks SelectedItems and
        // would shift the indices still to be visited.
        try { for (int i = fileList.SelectedItems.Count - 1; i >= 0; i--) { fileList.Items.Remove(fileList.SelectedItems[i]); } }
        catch (Exception ex) { MessageBox.Show(UiStrings.RemoveSelectedError + ex.StackTrace + UiStrings.NewLine + ex.Source); }
    }

    /// <summary>
    /// Processes every listed path from the bottom row to the top, for example rows 2, 1 and 0 for
    /// three entries. CheckRunning(false) must succeed first or nothing runs. At the end it
    /// calls FinishStop, resets batchStopRequested and calls CheckRunning(true).
    /// </summary>
    private void ProcessAllFiles()
    {
        FileLoopState row = new FileLoopState();
        row.Owner = this;
        if (!CheckRunning(false)) { return; }
        row.ItemText = "";
        row.RowIndex = fileList.Items.Count - 1;
        while (row.RowIndex >= 0)
        {
            // batchStopRequested is checked before each row and before each file in a folder, so setting
            // it stops the run after the current file.
            if (batchStopRequested) break;
            // The row text is read through Invoke on the list's thread and then taken from
            // row.ItemText.
            fileList.Invoke(new MethodInvoker(row.ReadItemText));
            // A path deleted or renamed since it was listed is not a folder; ProcessFile skips it.
            if (System.IO.Directory.Exists(row.ItemText))
            {
                try
                {
                    // Folders are searched with AllDirectories. A failure in one folder shows its
                    // message, and the loop moves on to the next row.
                    foreach (string file in Directory.GetFiles(row.ItemText, UiStrings.FileSearchPattern, SearchOption.AllDirectories)) { if (batchStopRequested) break; ProcessFile(file); }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
            else ProcessFile(row.ItemText);
            row.RowIndex--;
        }
        instance.FinishStop();
        batchStopRequested = false;
        CheckRunning(true);
    }

    /// <summary>
    /// Writes the path to the log through Invoke, skips paths that no longer exist, and then
    /// chooses a reader by the lower-cased extension. Every exception is swallowed, so an
    /// unreadable file is skipped without a message.
    /// </summary>
    private void ProcessFile(string path)
    {
        FileProcessState file = new FileProcessState();
        file.Owner = this;
        file.Value = path;
        try
        {
            statusTextBox.Invoke(new MethodInvoker(file.ApplyText));
            if (!System.IO.File.Exists(file.Value)) return;
            string ext = Path.GetExtension(file.Value).ToLower();
            if (ext == UiStrings.PdfExtension)
            {
                // PDF text always goes through ProcessText, whatever radio button is chosen.
                ProcessText(UtilFunctions.ReadPDF(file.Value), file.Value, true);
            }
            else if (ext == UiStrings.XlsxExtension || ext == UiStrings.XlsmExtension || ext == UiStrings.XltxExtension
                || ext == UiStrings.XltmExtension || ext == UiStrings.XlsExtension)
            {
                // With allContactsRadio checked, spreadsheet text goes through the filtered
                // phone and link extraction. Otherwise it goes only to the anchor-tag matcher.
                if (allContactsRadio.Checked) { ProcessText(UtilFunctions.ReadExcelFileSAX(file.Value), file.Value, true); } else { ExtractAnchorLinks(UtilFunctions.ReadExcelFileSAX(file.Value), ""); }
            }
            else if (ext == UiStrings.DocxExtension || ext == UiStrings.DocmExtension || ext == UiStrings.DotxExtension || ext == UiStrings.DotmExtension
                || ext == UiStrings.DocExtension || ext == UiStrings.DotExtension || ext == UiStrings.RtfExtension)
            {
                if (allContactsRadio.Checked) { ProcessText(UtilFunctions.ReadWordProcessing(file.Value), file.Value, true); } else { ExtractAnchorLinks(UtilFunctions.ReadWordProcessing(file.Value), ""); }
            }
            else if (ext == "" || ext == UiStrings.TxtExtension || ext == UiStrings.CsvExtension || ext == UiStrings.TsvExtension || ext == UiStrings.HtmExtension
                || ext == UiStrings.HtmlExtension || ext == UiStrings.XmlExtension || ext == UiStrings.JsonExtension || ext == UiStrings.LogExtension
                || ext == UiStrings.IniExtension || ext == UiStrings.MdExtension || ext == UiStrings.VcfExtension || ext == UiStrings.EmlExtension
                || ext == UiStrings.PhpExtension || ext == UiStrings.AspExtension || ext == UiStrings.AspxExtension || ext == UiStrings.JspExtension
                || ext == UiStrings.JsExtension || ext == UiStrings.CssExtension || ext == UiStrings.SqlExtension || ext == UiStrings.DatExtension)
            {
                if (allContactsRadio.Checked)
                {
                    FileInfo info = new FileInfo(file.Value);
                    // An empty file produces nothing.
                    if (info.Length <= 0) { return; }
                    // Integer division in megabytes: 5,242,879 bytes gives 4 and is read whole,
                    // while 5,242,880 bytes gives 5 and is processed in chunks.
                    if (info.Length / 1048576 < 5) { ProcessText(System.IO.File.ReadAllText(file.Value), file.Value, true); }
                    else
                    {
                        string chunk = "";
                        int chunkLines = 0;
                        foreach (var line in System.IO.File.ReadAllLines(file.Value))
                        {
                            // The post-increment compares the old count, so the first 1001 lines
                            // only build up text. The 1002nd line is appended, and then the chunk
                            // is processed and the counter reset. Every chunk is therefore 1002
                            // lines.
                            if (chunkLines++ > 1000) {
                                chunk = chunk + line + Environment.NewLine;
                                ProcessText(chunk, file.Value, true);
                                chunk = "";
                                chunkLines = 0;
                            }else chunk = chunk + line + Environment.NewLine;
                        }
                        // The last partial chunk is flushed after the loop.
                        if (chunk.Length > 0) ProcessText(chunk, file.Value, true);
                    }
                }
                else ExtractAnchorLinks(System.IO.File.ReadAllText(file.Value), "");
            }
        }
        catch { }
    }

    #endregion

    #region Extractor Methods
    /// <summary>
    /// Finds anchor tags in the text and inserts one grid row per match; the second parameter is
    /// ignored. CheckRunning(false) is checked before the loop and after every row, and a
    /// false result stops the insertion early.
    /// </summary>
    private void ExtractAnchorLinks(string text, string unused)
    {
        CountUpdater counts = new CountUpdater();
        counts.Owner = this;
        if (!CheckRunning(false)) return;
        // The url group appears in three alternatives: double-quoted, single-quoted or unquoted.
        // .NET keeps whichever one matched, so <a class="x" href='/c'>Call</a> gives url "/c" and
        // text "Call". The lazy text part, which may span lines, stops at the first closing </a>.
        string regex = @"(?si)(?:<a[^>]*)(href\s*=\s*(?:(?:""(?<url>[^""]*)"")|(?:'(?<url>[^']*)')|(?<url>[^>\s]+))[^>]*)>(?<text>.*?)</a>";
        counts.Matches = new Regex(regex, RegexOptions.IgnoreCase).Matches(text);
        MatchLoopState loop = new MatchLoopState();
        loop.State = counts;
        loop.Index = 0;
        while (loop.Index < loop.State.Matches.Count)
        {
            // The row is built on the grid's thread from loop.Index, so the index must not change
            // until Invoke returns.
            resultGrid.Invoke(new MethodInvoker(loop.InsertRow));
            if (!CheckRunning(false)) break;
            loop.Index++;
        }
        // Both counters are refreshed once after the loop, not for every row.
        pagesCountLabel.Invoke(new MethodInvoker(counts.ShowRowCount));
        domainsCountLabel.Invoke(new MethodInvoker(counts.ShowDomainCount));
    }

    private void OnClearListClick(object sender, EventArgs e)
    {
        if (MessageBox.Show(UiStrings.ClearListPrompt, !IsSimpleMode ? UiStrings.ClearListTitle : UiStrings.ClearListTitleSimple, MessageBoxButtons.YesNo) != DialogResult.Yes) { return; }
        // Removes from the end so that earlier indices stay valid.
        for (int i = fileList.Items.Count - 1; i >= 0; i--) { fileList.Items.Remove(fileList.Items[i]); }
    }

    /// <summary>
    /// Rewrites the text in a fixed order before extraction: required terms, then optional terms,
    /// then the regex replacements, then the header lines. Later steps see the output of earlier
    /// ones. Any exception drops the whole text without a message.
    /// </summary>
    private void ProcessText(string content, string path, bool src = false)
    {
        FilterState state = new FilterState();
        state.Source = content;
        state.Owner = this;
        try
        {
            if (state.Source != null)
            {
                if (DotTerms != null && DotTerms.Any())
                {
                    // Each required term that passes ContainsDotTerm is replaced everywhere by
                    // ".". String.Replace is ordinal and case-sensitive.
                    foreach (string term in DotTerms.Where(state.ContainsDotTerm)) { state.Source = state.Source.Replace(term, "."); }
                }
                if (AtTerms != null && AtTerms.Any())
                {
                    // Each optional term that passes ContainsAtTerm is replaced everywhere by
                    // "@".
                    foreach (string term in AtTerms.Where(state.ContainsAtTerm)) { state.Source = state.Source.Replace(term, "@"); }
                }
                if (replacementKeys.Count > 0)
                {
                    // Pattern i is paired with ReplacementValues[i]. If there are fewer values than
                    // patterns, the index throws, and the outer catch skips this text entirely.
                    for (int i = 0; i < replacementKeys.Count; i++) { state.Source = Regex.Replace(state.Source, replacementKeys[i], ReplacementValues[i]); }
                }
                if (RemovedTerms.Count > 0)
                {
                    // Each header line is folded over the text in list order through
                    // RemoveTerm.
                    state.Source = RemovedTerms.Aggregate(state.Source, DelegateCache.FilterPredicates.RemoveTerm);
                }
            }
            // Phone numbers are extracted in simple mode or when ExtractPhoneNumbers is set. Links are
            // extracted only in full mode with ExtractEmailsAndLinks.
            if (options.ExtractPhoneNumbers || IsSimpleMode) { ExtractPhoneNumbers(state.Source, "", path, true); }
            if (!IsSimpleMode && options.ExtractEmailsAndLinks) { ExtractMailAddresses(state.Source, "", path, true); }
            // The labels are refreshed only when called off the UI thread. A call made on the UI
            // thread leaves them unchanged here.
            if (pagesCountLabel.InvokeRequired) { pagesCountLabel.Invoke(new MethodInvoker(state.UpdateRowCount)); }
            if (domainsCountLabel.InvokeRequired) { domainsCountLabel.Invoke(new MethodInvoker(state.UpdateDomainCount)); }
        }
        catch (Exception) { }
    }

    #endregion

    /// <summary>
    /// Reports the same flag as IsSimpleMode.
    /// </summary>
    public static bool IsDemoMode()
    {
        return IsSimpleMode;
    }

    public static string GetModeLabel()
    {
        if (!IsSimpleMode) { return UiStrings.FullModeLabel; }
        return UiStrings.SimpleModeLabel;
    }

    public void OnBrowserInitialized(IWebBrowser chromiumWebBrowser, IBrowser browser)
    {
    }

    public void OnInputGotFocus(object sender, EventArgs e)
    {
        // Clears the placeholder only while it is still shown, so text the user typed is kept on
        // focus.
        if (sender.Equals(keywordInputBox) && keywordInputBox.Text.Contains(UiStrings.InputPlaceholder))
        {
            keywordInputBox.Text = "";
            keywordInputBox.ForeColor = SystemColors.WindowText;
            // Restores normal typing appearance: system text colour, 10-point Regular.
            keywordInputBox.Font = new Font(keywordInputBox.Font.Name, 10f, FontStyle.Regular);
        }
    }

    public void OnInputLostFocus(object sender, EventArgs e)
    {
        if (sender.Equals(keywordInputBox) && keywordInputBox.Text == "")
        {
            // An empty box is refilled with lastInput. SelectAll comes first because
            // SelectionAlignment applies only to the selected text, so the whole hint gets
            // centred.
            keywordInputBox.Text = lastInput;
            keywordInputBox.SelectAll();
            keywordInputBox.SelectionAlignment = HorizontalAlignment.Center;
            keywordInputBox.ForeColor = Color.Gray;
            keywordInputBox.Font = new Font(keywordInputBox.Font.Name, 13f, FontStyle.Italic);
        }
    }

    /// <summary>
    /// Saves the word list and four option flags. Blank input writes an empty value, which clears
    /// the saved list.
    /// </summary>
    public void SavePatternFilterWords()
    {
        string words = patternFilterInput.GetInputText().Trim();
        if (words != "")
        {
            // Line breaks are rewritten by the pattern and the text is split on '\r'. Each line is
            // normalized, unwanted lines are dropped, and the rest are joined with UiStrings.Pipe
            // and no leading separator.
            List<string> lines = Regex.Replace(words.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split(new char[] { '\r' })
                .Select(DelegateCache.FilterPredicates.NormalizeTermLine)
                .Where(DelegateCache.FilterPredicates.KeepTermLine)
                .ToList();
            words = "";
            foreach (string line in lines) { words += words == "" ? line : UiStrings.Pipe + line; }
        }
        crawler2.WriteConfig(UiStrings.TermsSection, UiStrings.WordsKey, words, GetSharedPath(UiStrings.TermsIniFile));
        // Each option is stored as "1" or "0".
        crawler2.WriteConfig(UiStrings.TermsSection, UiStrings.ScriptOptionKey, patternFilterInput.GetScriptOption() ? "1" : "0", GetSharedPath(UiStrings.TermsIniFile));
        crawler2.WriteConfig(UiStrings.TermsSection, UiStrings.ImageOptionKey, patternFilterInput.GetImageOption() ? "1" : "0", GetSharedPath(UiStrings.TermsIniFile));
        crawler2.WriteConfig(UiStrings.TermsSection, UiStrings.FontOptionKey, patternFilterInput.GetFontOption() ? "1" : "0", GetSharedPath(UiStrings.TermsIniFile));
        crawler2.WriteConfig(UiStrings.TermsSection, UiStrings.CssOptionKey, patternFilterInput.GetCssOption() ? "1" : "0", GetSharedPath(UiStrings.TermsIniFile));
    }

    public void SaveExcludeWords()
    {
        string words = excludeWordsInput.GetInputText().Trim();
        if (words != "")
        {
            // Same steps as the first list but with the exclude filters; no
            // option flags are stored.
            List<string> lines = Regex.Replace(words.ToLower(), UiStrings.LineBreakPattern, UiStrings.CarriageReturn).Split(new char[] { '\r' })
                .Select(DelegateCache.FilterPredicates.NormalizeExcludeLine)
                .Where(DelegateCache.FilterPredicates.KeepExcludeLine)
                .ToList();
            words = "";
            foreach (string line in lines) { words += words == "" ? line : UiStrings.Pipe + line; }
        }
        crawler2.WriteConfig(UiStrings.ExcludeSection, UiStrings.WordsKey, words, GetSharedPath(UiStrings.ExcludeIniFile));
    }

    public void ClearPatternFilterCheck()
    {
        patternFilterCheck.Checked = false;
    }

    public void ClearBrowserCheck()
    {
        browserCheck.Checked = false;
    }

    public void SetCountry(string country)
    {
        countryComboBox.Text = country;
    }

    private void OnCountryBoxClick(object sender, MouseEventArgs e)
    {
        // Moves the dialog half the combo's width to the left of the combo's screen X, fixes its
        // top at 20 and shows it modally.
        Point location = GetScreenLocation(countryComboBox);
        selectionDialog.Left = location.X - countryComboBox.Width / 2;
        selectionDialog.Top = 20;
        selectionDialog.ShowDialog();
    }

    /// <summary>
    /// Counts processes sharing this process's name, including this one, so two open copies give 2.
    /// The count is also stored in loginMode.
    /// </summary>
    public static int CountRunningInstances()
    {
        string _I = Process.GetCurrentProcess().ProcessName;
        return loginMode = Process.GetProcessesByName(_I).Length;
    }

    public bool IsStopped()
    {
        return stopStarted;
    }

    public void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status, int errorCode, string errorMessage)
    {
    }

    /// <summary>
    /// Acts only while startToolButton shows the running text. Kind 1 selects the first tab, kind 2 the
    /// second, and any other kind leaves the tab alone.
    /// </summary>
    public void SelectResultTab(int browserNumber)
    {
        try
        {
            if (startToolButton.Text != UiStrings.StopButtonText) { return; }
            // A browser number outside CrawlJobs throws, and the empty catch ignores it.
            byte kind = CrawlJobs[browserNumber].GetResultKind();
            if (kind == 1) { mainTabs.SelectedIndex = 0; }
            else if (kind == 2) { mainTabs.SelectedIndex = 1; }
        }
        catch { }
    }

    /// <summary>
    /// Disposes designer components only on an explicit dispose, then lets the base form release
    /// the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
