using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Abot.Poco;
using Point = System.Drawing.Point;

public partial class MainForm : Form
{
    private BrowserForm browserForm;

    /// <summary>
    /// Indices that ApplyProxyText_Click tests to choose between adding and overwriting;
    /// ClearConnectionFields_Click empties it.
    /// </summary>
    private List<int> overwriteIndices = new List<int>();

    /// <summary>
    /// Indices of the proxy list items that EditProxiesButton_Click copied into proxyTextBox.
    /// </summary>
    private List<int> editedIndices = new List<int>();

    public MainForm(BrowserForm browserForm)
    {
        this.browserForm = browserForm;
        InitializeComponent();
    }

    /// <summary>
    /// Runs on a worker thread started by TestProxiesButton_Click. The whole loop is marshalled
    /// back to the UI thread through proxyGrid.Invoke, so the list and its item colours are only
    /// touched on the thread that owns them.
    /// </summary>
    private void CheckSelectedProxies()
    {
        try
        {
            proxyTestStatusLabel.Invoke(new MethodInvoker(() => proxyTestStatusLabel.Visible = true));
            proxyGrid.Invoke(new MethodInvoker(() =>
            {
                foreach (ListViewItem item in proxyGrid.CheckedItems)
                {
                    // Shows the host in column 0 while it is checked. Each item's column 1 goes
                    // through Convert.ToInt32, so a non-numeric value throws and ends the whole
                    // run through the catch below.
                    proxyTestStatusLabel.Invoke(new MethodInvoker(() => proxyTestStatusLabel.Text =  "Checking (" + item.SubItems[0].Text.Trim() + ")..."));
                    Thread.Sleep(1);
                    // The loop blocks the UI thread it was marshalled to, so DoEvents lets the
                    // status label and the list repaint between checks.
                    Application.DoEvents();
                    // Green when TestProxy returns true for columns 0 to 3, red otherwise. The colour
                    // stays until the next test run.
                    item.ForeColor = TestProxy(item.SubItems[0].Text.Trim(), Convert.ToInt32(item.SubItems[1].Text.Trim()),item.SubItems[2].Text.Trim(),item.SubItems[3].Text.Trim()) ? Color.Green : Color.Red;
                    proxyGrid.Refresh();
                }
            }));
            proxyTestStatusLabel.Invoke(new MethodInvoker(() => proxyTestStatusLabel.Visible = false));
        }
        catch (Exception)
        {
            proxyTestStatusLabel.Invoke(new MethodInvoker(() => proxyTestStatusLabel.Visible = false));
            // testProxiesButton was disabled by TestProxiesButton_Click. It is re-enabled on both the
            // failure path and the normal path, so the button cannot stay greyed out.
            testProxiesButton.Invoke(new MethodInvoker(() => testProxiesButton.Enabled = true));
        }
        proxyTestStatusLabel.Invoke(new MethodInvoker(() => proxyTestStatusLabel.Visible = false));
        testProxiesButton.Invoke(new MethodInvoker(() => testProxiesButton.Enabled = true));
    }

    private void LimitPerDomainCheck_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            maxResultsPerDomainBox.Enabled = limitPerDomainCheck.Checked;
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1158" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void AutosaveCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            autoSaveRowsBox.Enabled = autoSaveCheck.Checked;
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1159" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void TestProxiesButton_Click(object sender, EventArgs e)
    {
        try
        {
            testProxiesButton.Enabled = false;
            // Starts a new, unpooled thread per click. The button stays disabled until
            // CheckSelectedProxies finishes, which stops overlapping runs.
            new Thread(CheckSelectedProxies).Start(); 
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1160" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void ApplyProxyText_Click(object sender, EventArgs e)
    {
        try
        {
            // A blank or whitespace-only box is rejected before any list change or save.
            if (proxyTextBox.Text.Trim().Length <= 0)
            {
                MessageBox.Show(@"Please write a class.", @"Peldeno", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            var lines = proxyTextBox.Text.Trim().Split('\n');
            // With overwriteIndices empty, each line is added as a new checked item unless an item
            // starting with that text already exists. Otherwise the lines overwrite the items whose
            // indices EditProxiesButton_Click stored in editedIndices.
            if(overwriteIndices.Count == 0)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    ListViewItem found = proxyList.FindItemWithText(lines[i].Trim());
                    if (found == null || !proxyList.Items.Contains(found))
                    {
                        proxyList.Items.Add(new ListViewItem(lines[i])).Checked = true;
                    }
                }
            }else
            {
                // Line i replaces item editedIndices[i], so the counts must match exactly. An extra
                // or missing line aborts with nothing written.
                if(lines.Length != editedIndices.Count)
                {
                    MessageBox.Show(@"You have selected more item in the list.", @"Peldeno", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                for(int i = 0; i < editedIndices.Count; i++)
                {
                    proxyList.Items[editedIndices[i]].SubItems[0].Text = lines[i].Trim();
                }
            }
            // The list is persisted before the box and the stored indices are cleared. If saving
            // fails, the message comes from SaveProxies and clearing still runs.
            SaveProxies();
            proxyTextBox.Text = "";
            editedIndices.Clear();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1161" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void EditProxiesButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Joins the checked items with '\n' in list order and records each index.
            // ApplyProxyText_Click relies on both having the same order.
            proxyTextBox.Text = "";
            foreach (ListViewItem item in proxyList.CheckedItems)
            {
                if(proxyTextBox.Text == "")
                {
                    proxyTextBox.Text = item.SubItems[0].Text;
                }else
                {
                    proxyTextBox.Text += @"" + '\n' + item.SubItems[0].Text;
                }
                editedIndices.Add(item.Index);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1162" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    /// <summary>
    /// Returns the checked column-0 values joined by commas, e.g. "a:80,b:81". Returns "" when
    /// nothing is checked or when reading fails.
    /// </summary>
    private string GetCheckedProxies()
    {
        string result = "";
        try
        {
            foreach (ListViewItem item in proxyList.CheckedItems)
            {
                if (result == "")
                    result = item.SubItems[0].Text;
                else
                    result = result + "," + item.SubItems[0].Text;
            }
            return result;
        }
        catch (Exception)
        {
            return "";
        }
    }

    private void RequestTimeoutBox_TextChanged(object sender, EventArgs e)
    {
        try
        {
            // An empty box is allowed. Any value above 300 is clamped to "300". Non-numeric text
            // throws in Convert.ToInt32 and shows the error box.
            if (requestTimeoutBox.Text != "")
            {
                if (Convert.ToInt32(requestTimeoutBox.Text) > 300)
                    requestTimeoutBox.Text = "300";
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1163" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void ImportDefaultProxies_Click(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show(
                    this,
                    @"Are you sure you want to import default proxies list from the driver?", @"Peldeno",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                return;
            string basePath = BrowserForm.GetSharedFilePath(@"");
            // Import runs only when both the shared base folder and its Libraries subfolder exist.
            // Otherwise it returns without a message.
            if (!Directory.Exists(basePath) || !Directory.Exists(basePath + @"Libraries"))
                return;
            // The "/" is added only when basePath lacks a trailing slash, so the path never gets a
            // doubled separator.
            DirectoryInfo driversDir = new DirectoryInfo(basePath + (basePath.EndsWith(@"/")? "":"/") + @"Drivers");
            var files = driversDir.GetFiles(@"*.ini");
            for (int i = 0; i < files.Length; i++)
            {
                var file = files[i];
                // Copies every *.ini from Drivers into the base folder, overwriting files of the
                // same name.
                file.CopyTo(basePath + (basePath.EndsWith(@"/")? "":"/") + file.Name, true);
            }
            ReloadProxies();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1164" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void ClearConnectionFields_Click(object sender, EventArgs e)
    {
        try
        {
            hostBox.Text = "";
            portBox.Text = "";
            userBox.Text = "";
            passwordBox.Text = "";
            // Clears overwriteIndices together with the four fields. ApplyProxyText_Click checks
            // that count to choose between adding and overwriting.
            overwriteIndices.Clear();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1165" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void IncludeByDomainCheck_CheckedChanged(object sender, EventArgs e)
    {
        includeMatchAllCheck.Enabled = includeByDomainCheck.Checked;
    }

    /// <summary>
    /// Right-aligns labels against the control that follows them: a label's X becomes the anchor's
    /// X minus the label's width. For example, anchor X 120 and width 45 give X 75. It must run
    /// after any font change, because widths follow the font.
    /// </summary>
    private void AlignLabels()
    {
        try
        {
            var x = maxPagesToCrawlBox.Location.X;

            var location = maxPagesToCrawlLabel.Location;
            location.X = x - maxPagesToCrawlLabel.Width;
            maxPagesToCrawlLabel.Location = location;

            location = maxPagesPerSearchEngineLabel.Location;
            location.X = x - maxPagesPerSearchEngineLabel.Width;
            maxPagesPerSearchEngineLabel.Location = location;

            location = maxPagesPerDomainLabel.Location;
            location.X = x - maxPagesPerDomainLabel.Width;
            maxPagesPerDomainLabel.Location = location;

            x = maxLinksPerPageBox.Location.X;

            location = maxLinksPerPageLabel.Location;
            location.X = x - maxLinksPerPageLabel.Width;
            maxLinksPerPageLabel.Location = location;

            location = connectionLimitLabel.Location;
            // Places connectionLimitLabel left of maxLinksPerPageLabel as well. A later block sets
            // connectionLimitLabel again, and that later value is the one kept.
            location.X = x - maxLinksPerPageLabel.Width - connectionLimitLabel.Width;
            connectionLimitLabel.Location = location;

            location = maxMemoryLabel.Location;
            location.X = x - maxMemoryLabel.Width;
            maxMemoryLabel.Location = location;

            location = limitPerDomainCheck.Location;
            // The 3-pixel gap keeps these check boxes from touching the anchor.
            location.X = x - limitPerDomainCheck.Width - 3;
            limitPerDomainCheck.Location = location;

            location = autoSaveCheck.Location;
            location.X = x - autoSaveCheck.Width - 3;
            autoSaveCheck.Location = location;

            x = userAgentBox.Location.X;
            location = userAgentLabel.Location;
            location.X = x - userAgentLabel.Width;
            userAgentLabel.Location = location;

            x = maxLinksPerPageBox.Location.X;
            location = connectionLimitLabel.Location;
            location.X = x - connectionLimitLabel.Width;
            connectionLimitLabel.Location = location;

            x = loginUserBox.Location.X;

            location = loginUserLabel.Location;
            location.X = x - loginUserLabel.Width;
            loginUserLabel.Location = location;

            location = loginPasswordLabel.Location;
            location.X = x - loginPasswordLabel.Width;
            loginPasswordLabel.Location = location;

            x = minCrawlDelayBox.Location.X;

            location = minCrawlDelayLabel.Location;
            location.X = x - minCrawlDelayLabel.Width;
            minCrawlDelayLabel.Location = location;

            location = requestTimeoutLabel.Location;
            location.X = x - requestTimeoutLabel.Width;
            requestTimeoutLabel.Location = location;

            x = contentTypesBox.Location.X;

            location = contentTypesLabel.Location;
            location.X = x - contentTypesLabel.Width;
            contentTypesLabel.Location = location;

            x = proxyTestUrlBox.Location.X;

            location = proxyTestUrlLabel.Location;
            location.X = x - proxyTestUrlLabel.Width;
            proxyTestUrlLabel.Location = location;

            x = searchEngineMinDelayBox.Location.X;

            location = searchEngineDelayLabel.Location;
            location.X = x - searchEngineDelayLabel.Width;
            searchEngineDelayLabel.Location = location;

            location = searchEngineMinLabel.Location;
            // searchEngineMinLabel sits to the right of searchEngineMinDelayBox rather than the left.
            // A later block sets it again with a 3-pixel gap.
            location.X = searchEngineMinDelayBox.Location.X + searchEngineMinDelayBox.Width;
            searchEngineMinLabel.Location = location;

            location = searchEngineMaxDelayBox.Location;
            location.X = x;
            searchEngineMaxDelayBox.Location = location;

            location = searchEngineMaxLabel.Location;
            location.X = x + searchEngineMaxDelayBox.Width + 5;
            searchEngineMaxLabel.Location = location;

            location = searchEngineMinLabel.Location;
            location.X = x + searchEngineMinDelayBox.Width + 3;
            searchEngineMinLabel.Location = location;

            location = maxEmailUserLengthLabel.Location;
            location.X = maxEmailUserLengthBox.Location.X + maxEmailUserLengthBox.Width + 2;
            maxEmailUserLengthLabel.Location = location;

            location = maxEmailDomainLengthLabel.Location;
            location.X = maxEmailDomainLengthBox.Location.X + maxEmailDomainLengthBox.Width + 2;
            maxEmailDomainLengthLabel.Location = location;
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1166" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void RespectRobotsCheck_CheckedChanged(object sender, EventArgs e)
    {
        ignoreRobotsIfRootDisallowedCheck.Visible = respectRobotsCheck.Checked;
    }

    /// <summary>
    /// Recurses into children before setting each control's own font. Each control keeps its
    /// existing style and changes only the family and size.
    /// </summary>
    private void ApplyFont(Control.ControlCollection controls, string fontName, float fontSize)
    {
        try
        {
            foreach (Control control in controls)
            {
                if (control.Controls != null)
                    ApplyFont(control.Controls, fontName, fontSize);

                if (control != null)
                    control.Font = new Font(fontName, fontSize, control.Font.Style);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1167" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void FontButton_Click(object sender, EventArgs e)
    {
        try
        {
            FontDialog dialog = new FontDialog();
            string fontName = BrowserForm.ReadSetting("Advanced", "FontName", "", 200, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
            if (fontName != "")
            {
                var fontSize = BrowserForm.ReadSetting("Advanced", "FontSize", "8", 100, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
                var styleText = BrowserForm.ReadSetting("Advanced", "FontStyle", "Regular", 100, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
                // "Regular" is tested first, so any stored text containing it maps to Regular.
                var style = styleText.Contains("Regular") ? FontStyle.Regular : (styleText.Contains("Italic") ? FontStyle.Italic : (styleText.Contains("Bold") ? FontStyle.Bold : (styleText.Contains("Bold") && styleText.Contains("Italic") ? FontStyle.Bold | FontStyle.Italic : FontStyle.Regular)));
                // The size is parsed with the invariant culture to match how it is written below.
                // For example, "9.75" reads the same under a comma-decimal locale.
                dialog.Font = new Font(fontName, float.Parse(fontSize, System.Globalization.CultureInfo.InvariantCulture.NumberFormat), style);
            }

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The font is applied to every control before the labels are realigned, because
                // AlignLabels uses the new widths.
                ApplyFont(Controls, dialog.Font.Name, dialog.Font.Size);
                BrowserForm.WriteSetting("Advanced", "FontName", dialog.Font.Name, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
                // Written with the invariant culture so both the load path and the dialog path can
                // parse it back.
                BrowserForm.WriteSetting("Advanced", "FontSize", dialog.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture), BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
                BrowserForm.WriteSetting("Advanced", "FontStyle", dialog.Font.Style.ToString(), BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
                AlignLabels();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1168" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    /// <summary>
    /// Recurses like ApplyFont and raises only text boxes, rich text boxes and combo boxes, so they
    /// are drawn above any overlapping labels.
    /// </summary>
    private void BringInputsToFront(Control.ControlCollection controls)
    {
        try
        {
            foreach (Control control in controls)
            {
                if (control.Controls != null)
                    BringInputsToFront(control.Controls);

                if (control != null)
                {
                    if (control is TextBox || control is RichTextBox || control is ComboBox)
                        control.BringToFront();
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1169" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void ApplySavedFont_Load(object sender, EventArgs e)
    {
        try
        {
            // When no font name is saved, the designer font stays in place. Layout and z-order
            // still run afterwards.
            var fontName = BrowserForm.ReadSetting("Advanced", "FontName", "", 200, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
            if (fontName != "")
            {
                var fontSize = BrowserForm.ReadSetting("Advanced", "FontSize", "8", 100, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
                ApplyFont(Controls, fontName, float.Parse(fontSize, System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
            }
            BringInputsToFront(this.Controls);
            AlignLabels();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1170" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void DeleteProxies_Click(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show(@"Are you sure you want to delete selected proxies?", @"Peldeno",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                return;
            proxyList.Invoke(new MethodInvoker(() =>
            {
                // Removes the selected items, not the checked ones. The list is then saved, so the
                // deletion reaches the file.
                foreach (ListViewItem item in proxyList.SelectedItems)
                    item.Remove();
                proxyList.Refresh();
            }));
            SaveProxies();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1171" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void SaveProxies()
    {
        try
        {
            // The file is deleted first and rebuilt from the list. Without this step, sections for
            // removed proxies would stay on disk. Its folder is made first on a new install.
            Directory.CreateDirectory(Path.GetDirectoryName(BrowserForm.GetSharedFilePath(@"Drivers/proxies.ini")));
            File.Delete(BrowserForm.GetSharedFilePath(@"Drivers/proxies.ini"));
            string proxiesPath = BrowserForm.GetSharedFilePath(@"Drivers/proxies.ini");
            for (int i = 0; i < proxyList.Items.Count; i++)
            {
                ListViewItem item = proxyList.Items[i];
                // Writes one section per item, named by the trimmed column 0, with Enable set to
                // "true" or "false" from its check state.
                BrowserForm.WriteSetting(item.SubItems[0].Text.Trim(), "Enable",
                    item.Checked ? "true" : "false", proxiesPath);
            }
            FillProxyGrid();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1172" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void LoadProxies()
    {
        try
        {
            string proxiesPath = BrowserForm.GetSharedFilePath(@"Drivers/proxies.ini");
            if (!File.Exists(proxiesPath)) return;
            // Keeps only section header lines. Headers containing "$" or "useragent" (in any case)
            // are not treated as proxies.
            foreach (var section in File.ReadAllLines(proxiesPath).Where(line => line.StartsWith("[") && line.EndsWith("]")).Where(line => !line.Contains("$")).Where(line => !line.ToLower().Contains("useragent")))
            {
                var name = section.Replace(']', ' ').Replace('[',' ').Trim();
                ListViewItem item = proxyList.Items.Add(name);
                // A missing Enable key defaults to "false". An item is checked only when the value
                // contains "true".
                string enabled = BrowserForm.ReadSetting(name, "Enable", "false", 10000, proxiesPath);
                if (enabled.Length <= 0) continue;
                if (!enabled.Contains("true")) continue;
                item.Checked = true;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1173" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void UseProxiesCheck_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // The box unchecks itself if the list is empty or nothing is checked. That uncheck
            // raises this handler again, which then does nothing.
            if (useProxiesCheck.Checked)
            {
                if (proxyGrid.Items.Count <= 0)
                {
                    MessageBox.Show(@"You must enter an URL to check! For example: www.website.com/searchforexample");
                    useProxiesCheck.Checked = false;
                    return;
                }

                if (proxyGrid.CheckedItems.Count <= 0)
                {
                    MessageBox.Show(@"You must select/checked an URL!");
                    useProxiesCheck.Checked = false;
                }
            }

        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1174" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void TestConnection_Click(object sender, EventArgs e)
    {
        try
        {
            // The port goes through Convert.ToInt32, so an empty or non-numeric port throws and
            // shows the error box instead of a result.
            MessageBox.Show(TestProxy(hostBox.Text, Convert.ToInt32(portBox.Text.Trim()), userBox.Text.Trim(), passwordBox.Text) ? "Connected!" : "Connection Failed!");
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1175" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    private void TabControl_DrawItem(object sender, DrawItemEventArgs e)
    {
        try
        {
            e.DrawBackground();
            // The selected tab is drawn in white. Other tabs 0 to 8 cycle through three colours by
            // index. Any tab past 8 gets only its background, with no text.
            if (e.Index == tabControl.SelectedIndex)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(255, 255, 255));
            }
            else if (e.Index == 0)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(51, 77, 56));
            }
            else if (e.Index == 1)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(32, 115, 4));
            }
            else if (e.Index == 2)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(56, 1, 118));
            }
            else if (e.Index == 3)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(51, 77, 56));
            }
            else if (e.Index == 4)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(32, 115, 4));
            }
            else if (e.Index == 5)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(56, 1, 118));
            }
            else if (e.Index == 6)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(51, 77, 56));
            }
            else if (e.Index == 7)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(32, 115, 4));
            }
            else if (e.Index == 8)
            {
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(56, 1, 118));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1176" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    /// <summary>
    /// Requests the test URL (proxyTestUrlBox) through the proxy with a 10-second timeout. True when
    /// an answer comes back through it.
    /// </summary>
    private bool TestProxy(string host, int port, string user, string password)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ProxyTestUrl);
            WebProxy proxy = new WebProxy(host, port);
            if (user.Length > 0)
            {
                proxy.Credentials = new NetworkCredential(user, password);
            }
            request.Proxy = proxy;
            request.Timeout = 10000;
            using (request.GetResponse())
            {
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Reloads the proxy list from Drivers/proxies.ini and the proxies in use from its checked items.
    /// </summary>
    public void ReloadProxies()
    {
        proxyList.Items.Clear();
        LoadProxies();
        FillProxyGrid();
    }

    /// <summary>
    /// Loads the saved options from Data/Settings.ini into their controls. An option that was never
    /// saved keeps its designer default.
    /// </summary>
    public void LoadSavedOptions()
    {
        try
        {
            LoadOptions(tabControl.Controls);
            utf8Check.Checked = BrowserForm.ReadSetting(UiText.ExportIniSection, UiText.WriteUtf8Key, UiText.Zero, 10, BrowserForm.GetSharedFilePath(UiText.SettingsIniPath)) != UiText.Zero;
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1177" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    /// <summary>
    /// False when a number box holds no whole number of zero or more, or when proxies are to be
    /// used but none is checked; the tab holding the fault is then selected.
    /// </summary>
    public bool IsValid()
    {
        foreach (TextBox box in new TextBox[] { maxPagesToCrawlBox, maxPagesPerSearchEngineBox, maxPagesPerDomainBox, minCrawlDelayBox, requestTimeoutBox, searchEngineMinDelayBox, searchEngineMaxDelayBox, maxLinksPerPageBox, connectionLimitBox, maxMemoryBox, minDigitsBox, maxDigitsBox, localMinDigitsBox, localMaxDigitsBox, maxPatternABox, maxPatternBBox, maxPatternCBox, maxCommaBox, maxEmailUserLengthBox, maxEmailDomainLengthBox, maxResultsPerDomainBox, autoSaveRowsBox, exportLimitBox })
        {
            long number;
            if (!long.TryParse(box.Text.Trim(), out number) || number < 0)
            {
                tabControl.SelectedTab = (TabPage)box.Parent;
                return false;
            }
        }
        if (UseProxies && ProxyHosts.Length == 0)
        {
            tabControl.SelectedTab = proxiesPage;
            return false;
        }
        return true;
    }

    public void SelectTab(int index)
    {
        tabControl.SelectedIndex = index;
    }

    /// <summary>
    /// Shows the checked items of the proxy list, split into host, port, user and password, as the
    /// proxies in use.
    /// </summary>
    private void FillProxyGrid()
    {
        proxyGrid.Items.Clear();
        foreach (ListViewItem item in proxyList.CheckedItems)
        {
            string[] parts = (item.SubItems[0].Text.Trim() + ":::").Split(':');
            proxyGrid.Items.Add(new ListViewItem(new string[] { parts[0], parts[1], parts[2], parts[3] })).Checked = true;
        }
    }

    private void ProxyList_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        FillProxyGrid();
    }

    private void SaveOptions_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            SaveOptions(tabControl.Controls);
            BrowserForm.WriteSetting(UiText.ExportIniSection, UiText.WriteUtf8Key, utf8Check.Checked ? "1" : UiText.Zero, BrowserForm.GetSharedFilePath(UiText.SettingsIniPath));
            SaveProxies();
        }
        catch (Exception ex)
        {
            MessageBox.Show(@"Error Code: 1178" + ex.StackTrace + @"  Inner Error: " + ex.Source);
        }
    }

    /// <summary>
    /// Writes every named text box, check box and combo box to [Options] in Data/Settings.ini under
    /// its name. The lines of a multi-line box are joined by tabs.
    /// </summary>
    private void SaveOptions(Control.ControlCollection controls)
    {
        foreach (Control control in controls)
        {
            SaveOptions(control.Controls);
            string value = control.Name == "" ? null : control is CheckBox ? ((CheckBox)control).Checked.ToString() : control is ComboBox ? ((ComboBox)control).SelectedIndex.ToString() : control is TextBox ? string.Join("\t", ((TextBox)control).Lines) : null;
            if (value != null)
                BrowserForm.WriteSetting("Options", control.Name, value, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
        }
    }

    private void LoadOptions(Control.ControlCollection controls)
    {
        foreach (Control control in controls)
        {
            LoadOptions(control.Controls);
            if (control.Name == "")
                continue;
            string value = BrowserForm.ReadSetting("Options", control.Name, "\0", 65536, BrowserForm.GetSharedFilePath(@"Data/Settings.ini"));
            if (value == "\0")
                continue;
            if (control is CheckBox)
                ((CheckBox)control).Checked = value == bool.TrueString;
            else if (control is ComboBox)
                ((ComboBox)control).SelectedIndex = Convert.ToInt32(value);
            else if (control is TextBox)
                ((TextBox)control).Lines = value.Split('\t');
        }
    }

    private static long ToNumber(TextBox box)
    {
        long number;
        return long.TryParse(box.Text.Trim(), out number) ? number : 0;
    }

    /// <summary>
    /// The lines of a multi-line box joined by "\r\n", whatever line ends the box keeps.
    /// </summary>
    private static string ToText(TextBox box)
    {
        return string.Join("\r\n", box.Lines);
    }

    private string ProxyColumn(int column)
    {
        return string.Join("\r", proxyGrid.CheckedItems.Cast<ListViewItem>().Select(item => item.SubItems[column].Text.Trim()));
    }

    #region Options read by BrowserForm
    // Each option reads the control that holds it, so a crawl uses what the dialog shows. Where
    // BrowserForm reads one option under two names, both names read the same control.

    public long MaxPagesToCrawl => ToNumber(maxPagesToCrawlBox);
    public long MaxPagesPerSearchEngine => ToNumber(maxPagesPerSearchEngineBox);
    public long MaxPagesPerDomain => ToNumber(maxPagesPerDomainBox);
    public long MinCrawlDelay => ToNumber(minCrawlDelayBox);
    public int RequestTimeoutSeconds => (int)ToNumber(requestTimeoutBox);
    public long SearchEngineMinDelay => ToNumber(searchEngineMinDelayBox);
    public long SearchEngineMaxDelay => ToNumber(searchEngineMaxDelayBox);
    public int MaxLinksPerPage => (int)ToNumber(maxLinksPerPageBox);
    public int ConnectionLimit => (int)ToNumber(connectionLimitBox);
    public int MaxMemoryMb => (int)ToNumber(maxMemoryBox);
    public string UserAgent => userAgentBox.Text.Trim();
    public string ContentTypes => contentTypesBox.Text.Trim();
    public string LoginUser => loginUserBox.Text.Trim();
    public string LoginPassword => loginPasswordBox.Text;
    public bool RetryFailedPages => retryFailedPagesCheck.Checked;
    public bool SendCookies => sendCookiesCheck.Checked;
    public bool AutomaticDecompression => decompressionCheck.Checked;
    public bool ValidateSslCertificates => validateSslCheck.Checked;
    public bool AlwaysLogin => alwaysLoginCheck.Checked;
    public bool IncludeDocuments => includeDocumentsCheck.Checked;
    public bool IsProcessWordProcessingContent => readDocumentsCheck.Checked;
    public bool UseBrowserForSearchEngine => browserForSearchCheck.Checked;
    public bool AutoAdjustSearchEngineDelay { get => autoAdjustDelayCheck.Checked; set => autoAdjustDelayCheck.Checked = value; }

    public bool RequireLocation => requireLocationCheck.Checked;
    public string StateFilter => ToText(stateBox);
    public string CityFilter => ToText(cityBox);
    public string ZipFilter => ToText(zipBox);

    public bool ExtractPhones => extractPhonesCheck.Checked;
    public bool IsProcessPhone => ExtractPhones;
    public bool CombineFilters => generalNumbersCheck.Checked;
    public int DigitSlack => (int)ToNumber(minDigitsBox);
    public int BatchSize => (int)ToNumber(maxDigitsBox);
    public bool UseLocalFilter => localNumbersCheck.Checked;
    public int LocalDigitSlack => (int)ToNumber(localMinDigitsBox);
    public int LocalBatchSize => (int)ToNumber(localMaxDigitsBox);
    public bool AllowExtraDigit => extraDigitCheck.Checked;
    public bool RequireLeadingZero => leadingZeroCheck.Checked;
    public bool OnlyVerifiedPhones => verifiedPhonesCheck.Checked;
    public bool HideUnverified => hideUnverifiedCheck.Checked;
    public int MaxPatternACount => (int)ToNumber(maxPatternABox);
    public int MaxPatternBCount => (int)ToNumber(maxPatternBBox);
    public int MaxPatternCCount => (int)ToNumber(maxPatternCBox);
    public int MaxCommaCount => (int)ToNumber(maxCommaBox);
    public List<string> DateFormats => dateFormatsBox.Lines.Where(line => line.Trim().Length > 0).ToList();

    public bool ExtractEmails => extractEmailsCheck.Checked;
    public bool IsProcessEmail => ExtractEmails;
    public bool EmailRemoveCss => emailRemoveCssCheck.Checked;
    public bool EmailRemoveScripts => emailRemoveScriptsCheck.Checked;
    public bool SameDomainEmailsOnly => sameDomainCheck.Checked;
    public bool VerifyEmailDomains => verifyDomainsCheck.Checked;
    public int MaxEmailUserLength => (int)ToNumber(maxEmailUserLengthBox);
    public int MaxEmailDomainLength => (int)ToNumber(maxEmailDomainLengthBox);
    public int AllowedWordsMode => allowedModeCombo.SelectedIndex;
    public string ForbiddenDomainsText => ToText(allowedBox);
    public int BlockedWordsMode => blockedModeCombo.SelectedIndex;
    public string BlockedWordsText => ToText(blockedBox);
    public string ForbiddenUrlsText => ToText(containsBox);

    public string UrlFilterList => ToText(urlFilterBox);
    public string UrlMustHave => ToText(urlMustHaveBox);
    public string UrlMustNotHave => ToText(urlMustNotHaveBox);
    public bool OnlyParseUrlsHaving => onlyParseCheck.Checked;
    public string Keywords => ToText(keywordsBox);
    public bool KeywordScope => keywordScopeCheck.Checked;
    public bool KeywordMode => keywordModeCheck.Checked;
    public string TopLevelDomains => tldBox.Text.Trim();
    public string ClubbedUrls => clubbedBox.Text.Trim();
    public string SearchTerm => searchTermBox.Text.Trim();

    public string ExcludedUrls => ToText(excludedBox);
    public bool ExcludeByDomain => excludeByDomainCheck.Checked;
    public bool ExcludeMatchAll => excludeMatchAllCheck.Checked;
    public string ExtraKeywordsText => ToText(includeBox);
    public bool IncludeByDomain => includeByDomainCheck.Checked;
    public bool IncludeMatchAll => includeMatchAllCheck.Checked;
    public string ExcludedTermsText => ToText(excludedTermsBox);
    public string NegativeFilterText => ToText(negativeBox);
    public string ForbiddenNewsText => ToText(newsBox);
    public string ReplacementRulesText => ToText(rulesBox);
    public string ErrorPatternsText => ToText(errorsBox);
    public string DotTermsText => ToText(dotTermsBox);
    public string AtTermsText => ToText(atTermsBox);

    public bool RespectRobotsTxt => respectRobotsCheck.Checked;
    public bool IgnoreRobotsIfRootDisallowed => ignoreRobotsIfRootDisallowedCheck.Checked;
    public bool RespectMetaNoFollow => metaNoFollowCheck.Checked;
    public bool RespectXRobotsNoFollow => xRobotsNoFollowCheck.Checked;
    public bool RespectAnchorNoFollow => anchorNoFollowCheck.Checked;
    public bool RemoveCss => removeCssCheck.Checked;
    public bool RemoveScripts => removeScriptsCheck.Checked;
    public bool StripTags => stripTagsCheck.Checked;
    public bool StripScripts => stripScriptsCheck.Checked;
    public bool ReadHiddenValues => hiddenValuesCheck.Checked;
    public bool ExtractHiddenUrl => hiddenUrlCheck.Checked;

    public bool SaveLinksOption => saveSessionCheck.Checked;
    public bool SaveLinksEnabled => saveLinksCheck.Checked;
    public bool AutoSave => autoSaveCheck.Checked;
    public int AutoSaveRows => (int)ToNumber(autoSaveRowsBox);
    public bool AskBeforeReset => askBeforeResetCheck.Checked;
    public bool ClearSharedFile => clearSharedFileCheck.Checked;
    // The start runs LoadSiteSizes, the loader that feeds result links to the browser, when this
    // is set: so also whenever the browser is the one that fetches them.
    public bool CheckSizes => checkSizesCheck.Checked || UseBrowserForSearchEngine;
    public bool ProcessQueueEnabled => processQueueCheck.Checked;
    public bool StopCrawlingDomain => stopDomainCheck.Checked;
    public bool StopDomainWithNoResults => stopNoResultsCheck.Checked;
    public bool LimitEmailsPerDomain => limitEmailsCheck.Checked;
    public bool FilterFilesToCrawl => countFilesCheck.Checked;
    public bool bIsWriteUTF8 => utf8Check.Checked;
    public bool LimitPerDomain => limitPerDomainCheck.Checked;
    public int MaxResultsPerDomain => (int)ToNumber(maxResultsPerDomainBox);
    public int ExportLimit => (int)ToNumber(exportLimitBox);

    public bool UseProxies => useProxiesCheck.Checked;
    public string ProxyTestUrl => proxyTestUrlBox.Text.Trim();
    public string ProxyHosts => ProxyColumn(0);
    public string ProxyPorts => ProxyColumn(1);
    public string ProxyUsers => ProxyColumn(2);
    public string ProxyPasswords => ProxyColumn(3);
    #endregion

    #region Window Designer generated code
    protected override void Dispose(bool disposing)
    {
        // Disposes components before the base form releases its own resources.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
}
