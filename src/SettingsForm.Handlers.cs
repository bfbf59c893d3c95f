using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
    private bool TestProxy(string proxyType, string host, int port, string userName, string password)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(proxyTestUrlBox.Text.Trim());
            request.AllowAutoRedirect = true;
            request.UserAgent = UiStrings.ProxyTestUserAgent;
            WebProxy proxy = new WebProxy(((proxyType.Contains(UiStrings.Socks4ProxyMarker)) ? UiStrings.Socks4Scheme :
                                     (proxyType.Contains(UiStrings.Socks5ProxyMarker)) ? UiStrings.Socks5Scheme :
                                     (proxyType.Contains(UiStrings.HttpsProxyMarker)) ? UiStrings.HttpsScheme :
                                     UiStrings.HttpScheme) + host + ":" + port.ToString());
            if (userName.Length > 0)
            {
                proxy.Credentials = new NetworkCredential(userName, password);
            }
            request.Proxy = proxy;
            request.Accept = UiStrings.ProxyTestAccept;
            request.MaximumAutomaticRedirections = 3;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.Timeout = 10000;
            if (request != null)
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                }
            }
        }
        catch (WebException ex)
        {
            proxyTestStatusLabel.Text = UiStrings.ProxyErrorPrefix + host + ":" + port.ToString() + UiStrings.ProxyFailedText + ex.Message;
            return false;
        }
        catch (Exception ex)
        {
            proxyTestStatusLabel.Text = UiStrings.ProxyErrorPrefix + host + ":" + port.ToString() + UiStrings.ProxyUntestedText + ex.Message;
            return false;
        }
        return true;
    }

    private void TestCheckedProxies()
    {
        try
        {
            // Shown from the list's thread, so the label's handle is made there and the
            // label's Invoke inside the list's Invoke below runs at once.
            proxyList.Invoke(new MethodInvoker(delegate ()
            {
                proxyTestStatusLabel.Visible = true;
            }));
            proxyList.Invoke((MethodInvoker)delegate ()
            {
                foreach (ListViewItem item in proxyList.CheckedItems)
                {
                    proxyTestStatusLabel.Invoke(new MethodInvoker(delegate ()
                    {
                        proxyTestStatusLabel.Text = UiStrings.CheckingProxyText + item.SubItems[1].Text;
                    }));
                    Thread.Sleep(1);
                    Application.DoEvents();
                    item.ForeColor =
                            TestProxy(item.SubItems[2].Text.Trim(), item.SubItems[1].Text.Trim(), Convert.ToInt32(item.SubItems[3].Text.Trim()),
                            item.SubItems[4].Text.Trim(), item.SubItems[5].Text.Trim()) ?
                            Color.Green : Color.Red;
                    proxyList.Refresh();
                }
            });
            proxyTestStatusLabel.Invoke(new MethodInvoker(delegate ()
            {
                proxyTestStatusLabel.Visible = false;
            }));
        }
        catch
        {
            proxyTestStatusLabel.Invoke(new MethodInvoker(delegate ()
            {
                proxyTestStatusLabel.Visible = false;
            }));
            testProxiesButton.Invoke(new MethodInvoker(delegate ()
            {
                testProxiesButton.Enabled = true;
            }));
            return;
        }
        proxyTestStatusLabel.Invoke(new MethodInvoker(delegate ()
        {
            proxyTestStatusLabel.Visible = false;
        }));
        testProxiesButton.Invoke(new MethodInvoker(delegate ()
        {
            testProxiesButton.Enabled = true;
        }));
    }

    private void OnStopDomainChanged(object sender, EventArgs e)
    {
        try
        {
            stopDomainResultsBox.Enabled = stopDomainCheck.Checked;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void OnSkipDomainChanged(object sender, EventArgs e)
    {
        try
        {
            skipDomainFailuresBox.Enabled = skipDomainCheck.Checked;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void StartProxyTest(object sender, EventArgs e)
    {
        try
        {
            testProxiesButton.Enabled = false;
            Thread checkThread = new Thread(TestCheckedProxies)
            {
                IsBackground = true
            };
            checkThread.Start();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void AddDatePatterns(object sender, EventArgs e)
    {
        try
        {
            if (datePatternBox.Text.Trim().Length <= 0)
            {
                MessageBox.Show(UiStrings.EntriesEmptyMessage, UiStrings.EntriesEmptyCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string[] lines = datePatternBox.Text.Trim().Split('\n');
            if (changeModeIndexes.Count == 0)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    ListViewItem existing = datePatternList.FindItemWithText(lines[i].Trim());
                    if (existing == null || !datePatternList.Items.Contains(existing))
                    {
                        datePatternList.Items.Add(new ListViewItem(lines[i])).Checked = true;
                    }
                }
            }
            else
            {
                if (lines.Length != editedDatePatternIndexes.Count)
                {
                    MessageBox.Show(UiStrings.LineCountMismatchMessage, UiStrings.LineCountMismatchCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                for (int i = 0; i < editedDatePatternIndexes.Count; i++)
                {
                    datePatternList.Items[editedDatePatternIndexes[i]].SubItems[0].Text = lines[i].Trim();
                }
            }
            SaveDatePatterns();
            datePatternBox.Text = "";
            editedDatePatternIndexes.Clear();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void EditCheckedDatePatterns(object sender, EventArgs e)
    {
        try
        {
            datePatternBox.Text = "";
            foreach (ListViewItem item in datePatternList.CheckedItems)
            {
                if (datePatternBox.Text == "")
                {
                    datePatternBox.Text = item.SubItems[0].Text;
                }
                else
                {
                    datePatternBox.Text += UiStrings.NewLine + item.SubItems[0].Text;
                }
                editedDatePatternIndexes.Add(item.Index);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private string BuildCheckedDatePatterns()
    {
        try
        {
            string result = "";
            foreach (ListViewItem item in datePatternList.CheckedItems)
            {
                if (result == "")
                {
                    result = item.SubItems[0].Text;
                }
                else
                {
                    result += "," + item.SubItems[0].Text;
                }
            }
            return result;
        }
        catch (Exception)
        {
            return UiStrings.Empty;
        }
    }

    private void ClampRequestTimeout(object sender, EventArgs e)
    {
        try
        {
            if (requestTimeoutBox.Text != "" && Convert.ToInt32(requestTimeoutBox.Text) > 300)
            {
                requestTimeoutBox.Text = UiStrings.MaxRequestTimeoutText;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void RestoreDefaultLists(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show(this, UiStrings.RestoreDefaultsPrompt, UiStrings.RestoreDefaultsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            string basePath = CrawlerForm.GetSharedPath("");
            if (Directory.Exists(basePath) && Directory.Exists(basePath + UiStrings.DefaultsFolder))
            {
                DirectoryInfo sourceDir = new DirectoryInfo(basePath + (basePath.EndsWith("/") ? "" : "/") + UiStrings.DefaultsFolder);
                foreach (var file in sourceDir.GetFiles(UiStrings.IniFilePattern))
                {
                    file.CopyTo(basePath + (basePath.EndsWith("/") ? "" : "/") + file.Name, true);
                }
                LoadLists();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void OnFirstBrowserJobChanged(object sender, EventArgs e)
    {
        StripCommentsCheck.Enabled = firstBrowserJobCheck.Checked;
        if (browserPageLimitCheck.Checked)
        {
            firstBrowserJobCheck.Checked = true;
        }
    }

    private void ImportProxies(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog()
        {
            Filter = UiStrings.ProxyFileFilter,
            FilterIndex = 1,
            RestoreDirectory = true,
            CheckPathExists = true,
            CheckFileExists = true
        };
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        foreach (string line in File.ReadAllLines(dialog.FileName))
        {
            if (line.Trim() == string.Empty)
            {
                continue;
            }
            string trimmed = line.Trim();
            if (trimmed.Length <= 0)
            {
                continue;
            }
            string[] parts = trimmed.Split(':');
            if (parts.Length < 3)
            {
                continue;
            }
            if (parts[0] == "" || parts[1] == "" || parts[2] == "")
            {
                continue;
            }
            ListViewItem item = proxyList.FindItemWithText(parts[1].Trim());
            if (item == null || !proxyList.Items.Contains(item))
            {
                ListViewItem newItem = proxyList.Items.Add(new ListViewItem(""));
                newItem.SubItems.Add(parts[1].Trim());
                newItem.SubItems.Add(parts[0].Trim());
                newItem.SubItems.Add(parts[2].Trim());
                newItem.SubItems.Add(parts.Length > 3 ? parts[3].Trim() : "");
                newItem.SubItems.Add(parts.Length > 4 ? parts[4].Trim() : "");
            }
        }
    }

    private void OnSaveListsClick(object sender, EventArgs e)
    {
        SaveAllLists();
        MessageBox.Show(UiStrings.SavedMessage);
    }

    private void DrawHeaderCheckBox(object sender, DrawListViewColumnHeaderEventArgs e)
    {
        if (e.ColumnIndex == 0)
        {
            e.DrawBackground();
            bool isChecked = false;
            try
            {
                isChecked = Convert.ToBoolean(e.Header.Tag);
            }
            catch (Exception)
            {
            }
            if (proxyList.CheckedItems.Count == 0 || proxyList.CheckedItems.Count < proxyList.Items.Count)
            {
                isChecked = false;
            }
            CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + 4), (isChecked) ?
                                          System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal :
                                          System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
        }
        else
        {
            e.DrawDefault = true;
        }
    }

    private void DrawItemDefault(object sender, DrawListViewItemEventArgs e)
    {
        e.DrawDefault = true;
    }

    private void DrawSubItemDefault(object sender, DrawListViewSubItemEventArgs e)
    {
        e.DrawDefault = true;
    }

    private void OnAdjustSearchDelayChanged(object sender, EventArgs e)
    {
        searchDelayFromBox.Enabled = searchDelayFromLabel.Enabled = searchDelayToBox.Enabled = adjustSearchDelayCheck.Checked;
        searchDelayToLabel.Enabled = adjustSearchDelayCheck.Checked;
        searchDelayNoteLabel.Enabled = adjustSearchDelayCheck.Checked;
    }

    private void ResizeEntryColumns(object sender, EventArgs e)
    {
        if (entryList != null && entryList.Columns.Count > 0)
        {
            entryList.Columns[1].Width = entryList.Width - 140;
        }
    }

    private void SaveEntry(object sender, EventArgs e)
    {
        try
        {
            string name = entryNameBox.Text.Trim().Replace(UiStrings.OpenBracket, "").Replace(UiStrings.CloseBracket, "").Replace(UiStrings.EqualsSign, "");
            if (name == "")
            {
                MessageBox.Show(UiStrings.EntryNameEmptyMessage, UiStrings.EntryNameEmptyCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string value = Regex.Replace(entryValuesBox.Text, UiStrings.LineBreakPattern, UiStrings.CarriageReturn);
            if (value == "")
            {
                MessageBox.Show(UiStrings.EntryValueEmptyMessage, UiStrings.EntryValueEmptyCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (editedEntryIndex == -1)
            {
                string[] values = value.Split('\r');
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] == "")
                    {
                        continue;
                    }
                    entryList.Items.Add(new ListViewItem(name)).SubItems.Add(values[i]);
                }
            }
            else
            {
                string[] values = value.Split('\r');
                ListViewItem entry = entryList.Items[editedEntryIndex];
                entry.SubItems[0].Text = name;
                if (values[0] != "")
                {
                    if (entry.SubItems.Count > 1)
                    {
                        entry.SubItems[1].Text = values[0];
                    }
                    else
                    {
                        entry.SubItems.Add(values[0]);
                    }
                }
                if (values.Length > 1)
                {
                    for (int i = 1; i < values.Length; i++)
                    {
                        if (values[i] == "")
                        {
                            continue;
                        }
                        entryList.Items.Add(new ListViewItem(name)).SubItems.Add(values[i]);
                    }
                }
            }
            entryNameBox.Text = "";
            entryValuesBox.Text = "";
            editedEntryIndex = -1;
            SaveEntriesToIni();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void LoadSelectedEntry(object sender, EventArgs e)
    {
        try
        {
            foreach (ListViewItem item in entryList.SelectedItems)
            {
                if (item.SubItems.Count > 0)
                {
                    entryNameBox.Text = item.SubItems[0].Text;
                }
                if (item.SubItems.Count > 1)
                {
                    entryValuesBox.Text = item.SubItems[1].Text;
                }
                editedEntryIndex = item.Index;
                break;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void DeleteSelectedEntries(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show(UiStrings.DeleteEntriesPrompt, UiStrings.DeleteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            entryList.Invoke(new MethodInvoker(delegate ()
            {
                foreach (ListViewItem item in entryList.SelectedItems)
                {
                    item.Remove();
                }
                entryList.Refresh();
            }));
            SaveEntriesToIni();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void LoadEntriesFromIni()
    {
        try
        {
            string[] separators = { UiStrings.Pipe };
            string path = CrawlerForm.GetSharedPath(UiStrings.EntriesFile);
            if (File.Exists(path))
            {
                string[] sections =
                    File.ReadAllLines(path).Where(text => text.Trim() != string.Empty).
                    Where(i => i.Contains("[") && i.Contains("]")).ToArray();
                foreach (var line in sections)
                {
                    string section = line.Replace("[", "").Replace("]", "");
                    string[] values =
                        CrawlerForm.ReadIniValue(section, UiStrings.EntriesValuesKey, "", 10000, CrawlerForm.GetSharedPath(UiStrings.EntriesFile)).Split(separators, StringSplitOptions.None);
                    foreach (var value in values)
                    {
                        entryList.Items.Add(new ListViewItem(section)).SubItems.Add(value);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void SaveEntriesToIni()
    {
        try
        {
            File.Delete(CrawlerForm.GetSharedPath(UiStrings.EntriesFile));
            string iniPath = CrawlerForm.GetSharedPath(UiStrings.EntriesFile);
            string separator = UiStrings.Pipe;
            for (int i = 0; i < entryList.Items.Count; i++)
            {
                ListViewItem item = entryList.Items[i];
                string value = CrawlerForm.ReadIniValue(item.SubItems[0].Text, UiStrings.EntriesValuesKey, "", 10000, CrawlerForm.GetSharedPath(UiStrings.EntriesFile));
                if (!string.IsNullOrEmpty(value))
                {
                    value = value + separator + item.SubItems[1].Text.Trim().Replace(UiStrings.CarriageReturn, separator);
                }
                else
                {
                    value = item.SubItems[1].Text.Trim().Replace(UiStrings.CarriageReturn, separator);
                }
                CrawlerForm.WriteIniValue(item.SubItems[0].Text.Trim(), UiStrings.EntriesValuesKey, value, iniPath);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void ToggleAllProxies(object sender, ColumnClickEventArgs e)
    {
        if (e.Column == 0)
        {
            bool isChecked = false;
            try
            {
                isChecked = Convert.ToBoolean(proxyList.Columns[e.Column].Tag);
                if (isChecked == true)
                {
                    if (proxyList.CheckedItems.Count < proxyList.Items.Count)
                    {
                        isChecked = !isChecked;
                    }
                }
            }
            catch (Exception)
            {
            }
            proxyList.Columns[e.Column].Tag = !isChecked;
            foreach (ListViewItem item in proxyList.Items)
            {
                item.Checked = !isChecked;
            }
            proxyList.Refresh();
            proxyList.Invalidate();
        }
    }

    private void RefreshProxyList(object sender, ItemCheckedEventArgs e)
    {
        proxyList.Refresh();
    }

    private void OnBrowserScrollPagesChanged(object sender, EventArgs e)
    {
        if (browserPageLimitCheck.Checked)
        {
            labelLimitFour.Enabled = SortCombo.Enabled = labelLimitOne.Enabled = labelLimitTwo.Enabled = TimeoutBox.Enabled = ThreadsBox.Enabled = browserScrollPagesCheck.Checked;
        }
    }

    private void UpdateBrowserStates()
    {
        labelLimitThree.Enabled = DelayBox.Enabled = browserScrollPagesCheck.Enabled = browserPageLimitCheck.Checked;
        browserPageLimitLabel.Enabled = browserPageLimitCombo.Enabled = browserPageLimitCheck.Checked;
        labelLimitFour.Enabled = SortCombo.Enabled = labelLimitOne.Enabled = labelLimitTwo.Enabled = TimeoutBox.Enabled = ThreadsBox.Enabled = browserScrollPagesCheck.Checked && browserPageLimitCheck.Checked;
        if (browserPageLimitCheck.Checked)
        {
            firstBrowserJobCheck.Checked = true;
        }
    }

    private void OnBrowserPageLimitChanged(object sender, EventArgs e)
    {
        UpdateBrowserStates();
    }

    private void ClearProxyInputs(object sender, EventArgs e)
    {
        try
        {
            proxyHostBox.Text = "";
            proxyPortBox.Text = "";
            proxyUserBox.Text = "";
            proxyPasswordBox.Text = "";
            changeModeIndexes.Clear();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void OnMustContainInTitleChanged(object sender, EventArgs e)
    {
        mustContainAllCheck.Enabled = mustContainInTitleCheck.Checked;
    }

    private void ResizeEntryColumnsSafely()
    {
        try
        {
            ResizeEntryColumns(null, null);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void SyncVisibility(object sender, EventArgs e)
    {
        checkExtrasFourteen.Visible = checkExtrasThree.Checked;
    }

    private void ApplyFontRecursive(Control.ControlCollection controls, string fontName, float fontSize)
    {
        try
        {
            foreach (Control item in controls)
            {
                if (item.Controls != null)
                {
                    ApplyFontRecursive(item.Controls, fontName, fontSize);
                }
                if (item != null)
                {
                    item.Font = new Font(fontName, fontSize, item.Font.Style);
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void OnChooseFontClick(object sender, EventArgs e)
    {
        try
        {
            FontDialog fontDialog = new FontDialog();
            string fontName = CrawlerForm.ReadIniValue(UiStrings.FontSection, UiStrings.FontNameKey, "", 200, CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
            if (fontName != "")
            {
                var fontSize = CrawlerForm.ReadIniValue(UiStrings.FontSection, UiStrings.FontSizeKey, "8", 100, CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
                var styleText = CrawlerForm.ReadIniValue(UiStrings.FontSection, UiStrings.FontStyleKey, UiStrings.FontStyleDefault, 100, CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
                FontStyle style = (styleText.Contains(UiStrings.FontStyleRegularName)) ? FontStyle.Regular :
                    (styleText.Contains(UiStrings.FontStyleItalicName)) ? FontStyle.Italic : (styleText.Contains(UiStrings.FontStyleBoldName)) ? FontStyle.Bold :
                    (styleText.Contains(UiStrings.FontStyleBoldName) && styleText.Contains(UiStrings.FontStyleItalicName)) ? FontStyle.Bold | FontStyle.Italic : FontStyle.Regular;
                fontDialog.Font = new Font(fontName, float.Parse(fontSize, System.Globalization.CultureInfo.InvariantCulture.NumberFormat), style);
            }

            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                ApplyFontRecursive(this.Controls, fontDialog.Font.Name, fontDialog.Font.Size);
                CrawlerForm.WriteIniValue(UiStrings.FontSection, UiStrings.FontNameKey, fontDialog.Font.Name, CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
                CrawlerForm.WriteIniValue(UiStrings.FontSection, UiStrings.FontSizeKey, fontDialog.Font.Size.ToString(), CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
                CrawlerForm.WriteIniValue(UiStrings.FontSection, UiStrings.FontStyleKey, fontDialog.Font.Style.ToString(), CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
                ResizeEntryColumnsSafely();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void BringInputsToFront(Control.ControlCollection controls)
    {
        try
        {
            foreach (Control item in controls)
            {
                if (item.Controls != null)
                {
                    BringInputsToFront(item.Controls);
                }
                if (item != null)
                {
                    if (item is TextBox || item is RichTextBox || item is ComboBox)
                    {
                        item.BringToFront();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void LoadSavedFont(object sender, EventArgs e)
    {
        try
        {
            string fontName = CrawlerForm.ReadIniValue(UiStrings.FontSection, UiStrings.FontNameKey, "", 200, CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
            if (fontName != "")
            {
                var fontSize = CrawlerForm.ReadIniValue(UiStrings.FontSection, UiStrings.FontSizeKey, "8", 100, CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
                ApplyFontRecursive(this.Controls, fontName, float.Parse(fontSize, System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
            }
            BringInputsToFront(this.Controls);
            ResizeEntryColumnsSafely();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void DeleteSelectedDatePatterns(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show(UiStrings.DeleteProxiesPrompt, UiStrings.DeleteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            datePatternList.Invoke(new MethodInvoker(delegate ()
            {
                foreach (ListViewItem item in datePatternList.SelectedItems)
                {
                    item.Remove();
                }

                datePatternList.Refresh();
            }));
            SaveDatePatterns();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void SaveDatePatterns()
    {
        try
        {
            File.Delete(CrawlerForm.GetSharedPath(UiStrings.DatePatternsFile));
            string iniPath = CrawlerForm.GetSharedPath(UiStrings.DatePatternsFile);
            for (int i = 0; i < datePatternList.Items.Count; i++)
            {
                ListViewItem item = datePatternList.Items[i];
                CrawlerForm.WriteIniValue(item.SubItems[0].Text.Trim(), UiStrings.EnableKey, (item.Checked) ? UiStrings.TrueText : UiStrings.FalseText, iniPath);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void LoadDatePatterns()
    {
        try
        {
            string path = CrawlerForm.GetSharedPath(UiStrings.DatePatternsFile);
            if (File.Exists(path))
            {
                string[] sections =
                    File.ReadAllLines(path).Where(i => i.Trim() != string.Empty).
                    Where(x => x.Contains("[")).Where(y => y.Contains("]")).ToArray();
                foreach (string line in sections)
                {
                    string name = line.Replace(']', ' ').Replace('[', ' ').Trim();
                    ListViewItem listItem = datePatternList.Items.Add(name);
                    string state = CrawlerForm.ReadIniValue(name, UiStrings.EnableKey, UiStrings.FalseText, 10000, path);
                    if (state.Length > 0 && state.Contains(UiStrings.TrueText))
                    {
                        listItem.Checked = true;
                    }

                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }
}
