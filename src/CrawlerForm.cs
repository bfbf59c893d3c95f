using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
    private void LoadProfiles()
    {
        try
        {
            // Without a profiles file the list stays empty and no error is shown.
            string profilesPath = GetSharedPath(UiStrings.ProfilesFile);
            if (!File.Exists(profilesPath))
                return;

            // Only section headers count as profiles. A trimmed line such as "[Foo]" qualifies;
            // key lines and blank lines are skipped.
            foreach (string line in File.ReadAllLines(profilesPath)
                .Where(line => line.Trim().Length > 0)
                .Where(line => line.Trim().StartsWith("["))
                .Where(line => line.Trim().EndsWith("]")))
            {
                // Both brackets become spaces and are trimmed away, so "[Foo]" gives "Foo".
                // Brackets inside the name are replaced as well.
                string profileName = line.Replace(']', ' ').Replace('[', ' ').Trim();
                // The markers are tested in order and the first one found in the name picks the
                // icon. A name matching none keeps index 5, the same icon as the first marker.
                int imageIndex = 5;
                if (profileName.IndexOf(UiStrings.SearchProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 5;
                else if (profileName.IndexOf(UiStrings.MapProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 9;
                else if (profileName.IndexOf(UiStrings.DirectoryProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 3;
                else if (profileName.IndexOf(UiStrings.SocialProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 10;
                else if (profileName.IndexOf(UiStrings.WebsiteProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 0;
                else if (profileName.IndexOf(UiStrings.ListProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 2;
                else if (profileName.IndexOf(UiStrings.FileProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 6;
                else if (profileName.IndexOf(UiStrings.CustomProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0)
                    imageIndex = 7;

                ListViewItem profileItem = sourceList.Items.Add(profileName, imageIndex);
                // Both values come from the profile's own section in the profiles file, each read
                // with a limit of 1000. An absent key gives an empty subitem.
                string value = crawler2.ReadConfig(profileName, UiStrings.ProfileUrlKey, "", 1000, profilesPath);
                profileItem.SubItems.Add(value);
                value = crawler2.ReadConfig(profileName, UiStrings.ProfileDescriptionKey, "", 1000, profilesPath);
                profileItem.SubItems.Add(value);
                // The enabled flag is looked up under the same profile name but in the settings
                // file, with a default. The item is ticked only when the value contains
                // ProfileEnabledValue.
                value = crawler2.ReadConfig(profileName, UiStrings.ProfileEnabledKey, UiStrings.ProfileDisabledValue, 100, GetSharedPath(UiStrings.ProfileTicksFile));
                if (value.Contains(UiStrings.ProfileEnabledValue))
                    profileItem.Checked = true;
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(UiStrings.UnexpectedErrorMessage + Ex.StackTrace + UiStrings.NewLine + Ex.Source);
        }
    }

    private bool IsRunningAsAdmin()
    {
        try
        {
            // The process counts as elevated only when the current Windows token is in the
            // built-in Administrators role. Any failure is reported and treated as not elevated.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            if (identity == null)
                return false;

            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
            return false;
        }
    }

    private bool RelaunchAsAdministrator(string version)
    {
        // When already elevated it returns false without asking, so the caller continues in the
        // current process.
        if (IsRunningAsAdmin()) //If Admin
            return false;

        if (MessageBox.Show(UiStrings.RunAsAdminPrompt + Environment.NewLine + Environment.NewLine + "'YES' to Relaunch Our software as an Administrator or 'NO' to Skip.",
            "Lead Extractor version:[" + version + "]",
            MessageBoxButtons.YesNo) == DialogResult.No)
            return false;

        // UseShellExecute with the "runas" verb makes Windows show the elevation prompt for this
        // same executable in the current working directory.
        var startInfo = new ProcessStartInfo
        {
            UseShellExecute = true,
            WorkingDirectory = Environment.CurrentDirectory,
            FileName = Application.ExecutablePath,
            Verb = "runas"
        };

        try
        {
            // True is returned whenever a relaunch was tried, including when Process.Start throws,
            // for example when the user refuses the elevation prompt. False means no relaunch was
            // tried.
            Process.Start(startInfo);
            return true;
        }
        catch (Exception Ex)
        {
            MessageBox.Show("This program must be run as an administrator!\n\n" + Ex.StackTrace + "\r\n" + Ex.Source);
            return true;
        }
    }

    private void InitializeCrawler(string dllPath)
    {
        try
        {
            // The crawler is a COM object, created through its class.
            Guid theGuid = new Guid("805C0A85-8E34-4A02-8967-76C3310F1EBD");
            crawler2 = new LinkProcessorLeadLib.Crawler();
        }
        catch (Exception ex)
        {
            // Creating an instance via CreateInstance failed.
            // Try to register the DLL first.
            StreamWriter writer = new StreamWriter(File.Open(AppDomain.CurrentDomain.BaseDirectory + "/LL_register.ur", FileMode.Create));

            var sb = new StringBuilder();
            string strCommand = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\RegAsm.exe """ + AppDomain.CurrentDomain.BaseDirectory + dllPath + @""" /codebase";
            sb.Append(strCommand);
            sb.AppendLine("");
            writer.Write(sb);
            sb.Clear();
            writer.Close();

            // WaitForExit blocks until the script process ends, so the retry below runs after it.
            // Process.Start can return null, and then there is no wait.
            Process proc = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "/RunScript.cmd");
            if (proc != null)
                proc.WaitForExit();

            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/LL_register.ur"))
            {
                File.Delete(AppDomain.CurrentDomain.BaseDirectory + "/LL_register.ur");
            }
            try
            {
                // The second attempt uses its own class ID. If it also fails, the path and command
                // are shown and the process is killed, so the form never runs without crawler2.
                Guid theGuid = new Guid("99385EC4-FFD6-477E-B2BB-2E3E121400C6");
                Type MyTestType = Marshal.GetTypeFromCLSID(theGuid);
                crawler2 = (LinkProcessorLeadLib.Crawler)Activator.CreateInstance(MyTestType);

            }
            catch (Exception Ex)
            {
                MessageBox.Show(dllPath + "Failed loading Marshal with existing COM assembly." + Environment.NewLine + "Please Contact Support" + Environment.NewLine + strCommand);
                // Second creating an instance via CreateInstance failed.
                Process.GetCurrentProcess().Kill();
            }
        }
    }

    private List<string> GetNewLinks(string content)
    {
        // The lookbehind needs "<a", optional whitespace and href= with a quote directly before
        // it, and the match runs up to the next quote. '<a href="/x">' yields "/x". Anchors whose
        // first attribute is not href yield nothing.
        Regex regexLink = new Regex(@"(?<=<a\s*?href=(?:'|""))[^'""]*?(?=(?:'|""))");

        var newLinks = new List<string>();
        try
        {
            // A match equal to "href" in any letter case is dropped. On an exception the links
            // collected so far are still returned.
            foreach (var newLink in from Match match in regexLink.Matches(content)
                                    where StringComparer.OrdinalIgnoreCase.Compare(match.Value, "href") != 0
                                    select match.Value)
            {
                newLinks.Add(newLink);
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
        return newLinks;
    }

    private void AddUrlsFromInput(object sender, EventArgs e)
    {
        try
        {
            string url = urlInputBox.Text.Trim();
            if (url.Length <= 0)
                return;

            // All runs of whitespace become one space before the split, so several addresses can
            // be pasted on one line or on many lines.
            string[] urlParts = Regex.Replace(url, @"\s+", " ").Split(' ');
            bool hasBadUrl = false;

            foreach (string item in urlParts.Where(item => item.Trim().Length > 0))
            {
                string urlString = (item.Contains("http://") || item.Contains("https://")) ? item : @"http://" + item;

                if (!Regex.Match(urlString.Trim(), @"^http(s)?://[\w+&@#/%?=~_|!:,.;-]*[\w+@#/%=~_|-]$").Success)
                {
                    hasBadUrl = true;
                    continue;
                }

                ListViewItem exists = urlListView.Items.Count == 0 ? null : urlListView.FindItemWithText(urlString.Trim(), false, 0, false);
                if (exists == null || !urlListView.Items.Contains(exists))
                    urlListView.Items.Add(new ListViewItem(urlString.Trim()));
                else
                    hasBadUrl = true;
            }
            // One combined message covers both invalid and duplicate entries. Valid entries have
            // already been added by this point.
            if (hasBadUrl)
                MessageBox.Show("Duplicate or invalid URLs found.\r\nURL will be ignored.");

            // The input box is cleared even when some entries were rejected.
            urlInputBox.Text = "";
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }

    private void ImportLinksFromFile(object sender, EventArgs e)
    {
        var importFile = new OpenFileDialog
        {
            Filter = "Text File (*.txt)|*.txt|All files (*.*)|*.*",
            FilterIndex = 1,
            RestoreDirectory = true,
            CheckPathExists = true,
            CheckFileExists = true
        };

        if (importFile.ShowDialog() != DialogResult.OK)
            return;

        int addedCount = 0;
        // Each line may hold several addresses separated by whitespace. They are checked with the
        // same scheme rule and pattern as typed input.
        foreach (string item in File.ReadAllLines(importFile.FileName))
        {
            if (item.Trim() == string.Empty)
                continue;

            string url = item.Trim();

            if (url.Length <= 0)
                continue;

            string[] urlParts = Regex.Replace(url, @"\s+", " ").Split(' ');

            statusLabel.Invoke(new MethodInvoker(delegate
            {
                statusLabel.Visible = true;
                statusLabel.Text = "Loading Urls Please Wait";
            }));

            // The status label is centred over the grid's parent so it shows in the middle of the
            // result area while loading.
            resultGrid.Invoke(new MethodInvoker(delegate
            {
                statusLabel.Left = (resultGrid.Parent.Width - statusLabel.Width) / 2;
                statusLabel.Top = (resultGrid.Parent.Height - statusLabel.Height) / 2;
            }));

            foreach (var itemURL in urlParts.Where(itemURL => itemURL.Trim().Length > 0))
            {
                var urlString = (itemURL.Contains("http://") || itemURL.Contains("https://")) ? itemURL : @"http://" + itemURL;

                if (Regex.Match(urlString.Trim(), @"^http(s)?://[\w+&@#/%?=~_|!:,.;-]*[\w+@#/%=~_|-]$").Success)
                {
                    ListViewItem exists = urlListView.Items.Count == 0 ? null : urlListView.FindItemWithText(urlString.Trim(), false, 0, false);
                    if (exists == null || !urlListView.Items.Contains(exists))
                    {
                        try
                        {
                            // Building a Uri is used only as a check. An address the pattern
                            // accepts but Uri rejects is skipped, and the label is hidden.
                            var domain = new Uri(urlString).Host.ToLower();
                        }
                        catch (Exception ex)
                        {
                            //just continue 
                            statusLabel.Invoke(new MethodInvoker(() => statusLabel.Visible = false));
                            Application.DoEvents();
                            continue;

                        }
                        urlListView.Items.Add(new ListViewItem(urlString.Trim()));
                        addedCount++;
                        // Every 100th address added, the label text is updated and pending UI
                        // messages are processed. After 200 addresses it reads "200 Urls Loaded
                        // From File. Please wait".
                        if (addedCount % 100 == 0)
                        {
                            statusLabel.Text = addedCount + " Urls Loaded From File. Please wait";
                            Application.DoEvents();
                            statusLabel.Visible = true;
                        }
                    }
                }
            }
            // The label is hidden after each line of the file, and the next non-empty line shows
            // it again.
            statusLabel.Invoke(new MethodInvoker(() => statusLabel.Visible = false));
        }
    }

    private void ExportLinks(object sender, EventArgs e)
    {
        try
        {
            if (urlListView.Items.Count <= 0)
            {
                MessageBox.Show("The urls list is empty!");
                return;
            }
            // When crawler2.CheckGridVals() differs from currentDepth the export stops silently,
            // with no dialog.
            if (crawler2.CheckGridVals() != currentDepth)
                return;

            // UpdateLicense is called only when the button text is not "Stop", before the save
            // dialog opens.
            if (refreshButton2.Text != "Stop")
                UpdateLicense(true, false, "");

            var saveFileDlg = new SaveFileDialog
            {
                Filter = "Text File (*.txt)|*.txt|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (saveFileDlg.ShowDialog() != DialogResult.OK)
                return;

            // Item texts are written one per line in list order, so an export can be read back by
            // ImportLinksFromFile.
            var urlList = urlListView.Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
            File.WriteAllLines(saveFileDlg.FileName, urlList);
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }

    private void RemoveSelectedLinks(object sender, EventArgs e)
    {
        try
        {
            // Removing items shrinks SelectedItems, so the loop walks from the end and each index
            // stays valid.
            for (int i = urlListView.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem item = urlListView.SelectedItems[i];
                urlListView.Items.Remove(item);
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }

    private void ClearLinks(object sender, EventArgs e)
    {
        try
        {
            // The dialog title depends on IsSimpleMode. Any answer other than Yes leaves the list
            // untouched.
            if (MessageBox.Show("Click 'Yes' to Clear URLs List", !IsSimpleMode ? "Do you want to delete this URL(s)?" : UiStrings.ClearListTitle, MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            for (int i = urlListView.Items.Count - 1; i >= 0; i--)
            {
                var item = urlListView.Items[i];
                urlListView.Items.Remove(item);
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }

    /// <summary>
    /// Rows count as equal when keyword, category, city and postcode match. State and source are
    /// not compared, so rows differing only in those are not added twice.
    /// </summary>
    private bool IsDuplicateRow(ListViewItem row)
    {
        for (int i = 0; i < keywordRowsList.Items.Count; i++)
        {
            if (keywordRowsList.Items[i].SubItems[0].Text == row.SubItems[0].Text &&
                    keywordRowsList.Items[i].SubItems[1].Text == row.SubItems[1].Text &&
                    keywordRowsList.Items[i].SubItems[2].Text == row.SubItems[2].Text &&
                    keywordRowsList.Items[i].SubItems[3].Text == row.SubItems[3].Text
                )
                return true;
        }
        return false;
    }

    private void ParsePastedRows(object sender, EventArgs e)
    {
        try
        {
            string keyword = keywordInputBox.Text.Trim();
            // Text equal to lastInput, or text still holding the "Keyword(s) List" placeholder, is
            // treated as empty and adds nothing.
            if (lastInput == keywordInputBox.Text.Trim() || keywordInputBox.Text.Contains("Keyword(s) List"))
                keyword = String.Empty;

            if (keyword.Length <= 0)
                return;

            string[] keywordStrings = keyword.Replace("\r", "").Split('\n');
            string city = String.Empty;
            string state = String.Empty;
            List<string> postcodes = null;

            string category = String.Empty;

            // State and postcodes are read only when a category is chosen, and postcodes only when
            // a state is set. Otherwise currentSource keeps whatever value it held before.
            if (selectionDialog.GetDomainText() != UiStrings.Empty)
            {
                currentSource = selectionDialog.GetDomainText();//get category text
                state = selectionDialog.GetMenuText();
                if (state != String.Empty)
                {
                    postcodes = selectionDialog.GetCheckedSubMenus();
                }
            }

            if (selectionDialog.GetCategoryText().Trim() != "")
            {
                city = selectionDialog.GetCategoryText().Trim();
            }

            // A category is looked up from the common info database only when options.ExtraKeywords is
            // empty and the footer option is checked. A failed lookup leaves the category empty.
            if (String.IsNullOrEmpty(options.ExtraKeywords.Trim()))
            {
                if (selectionDialog.IsAddDomainChecked())
                {
                    try
                    {
                        // No lookup happens for an empty source or for the on-the-fly source.
                        if (currentSource.Replace(UiStrings.SourceMarker, "") != string.Empty && currentSource.Replace(UiStrings.SourceMarker, string.Empty) != UiStrings.OnTheFlySource)
                        {
                            category = ReadIniValue(currentSource.Replace("* ", ""), UiStrings.CategoryKey, string.Empty, 100, GetSharedPath(UiStrings.CommonInfoFile)).Trim();
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }

            // Each pasted line gives one row per category per postcode. With ExtraKeywords "a!b", two
            // keywords and three postcodes the result is 2 × 2 × 3 = 12 rows, before duplicates
            // are removed.
            foreach (var keywordString in keywordStrings)
            {
                if (!String.IsNullOrEmpty(options.ExtraKeywords.Trim()))
                {
                    foreach (var categoryString in options.ExtraKeywords.Trim().Split('!'))
                    {
                        if (postcodes != null)
                        {
                            foreach (var postcode in postcodes)
                            {
                                // When the prefix option is on and the keyword has no leading or
                                // trailing '*', "plumber" becomes "+plumber " with a trailing
                                // space. Starred keywords are kept as typed.
                                ListViewItem row = new ListViewItem((!keywordString.StartsWith("*") && !keywordString.EndsWith("*") && selectionDialog.IsQuotingEnabled() ? "+" + keywordString + " " : keywordString));
                                row.SubItems.Add(categoryString.Trim());
                                row.SubItems.Add(city);
                                row.SubItems.Add(postcode.Trim());
                                row.SubItems.Add(state);
                                row.SubItems.Add(currentSource);

                                if (row != null && !IsDuplicateRow(row))
                                    keywordRowsList.Items.Add(row);
                            }

                            // With postcodes present only the per-postcode rows are added. The row
                            // with an empty postcode below is built only when no postcode list
                            // exists.
                            continue;
                        }

                        ListViewItem rowWithoutPostcode = new ListViewItem((!keywordString.StartsWith("*") && !keywordString.EndsWith("*") && selectionDialog.IsQuotingEnabled() ? "+" + keywordString + " " : keywordString));
                        rowWithoutPostcode.SubItems.Add(categoryString.Trim());
                        rowWithoutPostcode.SubItems.Add(city);
                        rowWithoutPostcode.SubItems.Add("");
                        rowWithoutPostcode.SubItems.Add(state);
                        rowWithoutPostcode.SubItems.Add(currentSource);

                        if (rowWithoutPostcode != null && !IsDuplicateRow(rowWithoutPostcode))
                            keywordRowsList.Items.Add(rowWithoutPostcode);
                    }
                }
                else
                {
                    // When ExtraKeywords is empty, every row uses the single category looked up above, or
                    // an empty category, in the category column.
                    if (postcodes != null)
                    {
                        foreach (var postcode in postcodes)
                        {
                            ListViewItem row = new ListViewItem((!keywordString.StartsWith("*") && !keywordString.EndsWith("*") && selectionDialog.IsQuotingEnabled() ? "+" + keywordString + " " : keywordString));
                            row.SubItems.Add(category);
                            row.SubItems.Add(city);
                            row.SubItems.Add(postcode.Trim());
                            row.SubItems.Add(state);
                            row.SubItems.Add(currentSource);

                            if (row != null && !IsDuplicateRow(row))
                                keywordRowsList.Items.Add(row);
                        }

                        continue;
                    }

                    ListViewItem rowWithoutPostcode = new ListViewItem((!keywordString.StartsWith("*") && !keywordString.EndsWith("*") && selectionDialog.IsQuotingEnabled() ? "+" + keywordString + " " : keywordString));
                    rowWithoutPostcode.SubItems.Add(category);
                    rowWithoutPostcode.SubItems.Add(city);
                    rowWithoutPostcode.SubItems.Add("");
                    rowWithoutPostcode.SubItems.Add(state);
                    rowWithoutPostcode.SubItems.Add(currentSource);

                    if (rowWithoutPostcode != null && !IsDuplicateRow(rowWithoutPostcode))
                        keywordRowsList.Items.Add(rowWithoutPostcode);
                }
            }
            keywordInputBox.Text = "";
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }

    private void RunCrawlLoop()
    {
        try
        {
            // elapsedTimer measures the whole crawl, from the first round until
            // CheckRunning(false) returns false.
            elapsedTimer = new Stopwatch();
            elapsedTimer.Start();
            // Each pass runs one fetch round and then sleeps one second. The calling thread is
            // held until CheckRunning returns false.
            while (CheckRunning(false))
            {
                SkipExhaustedDomains();
                Thread.Sleep(1000);
            }
            elapsedTimer.Stop();
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }

    private bool TestProxy(IWebProxy proxy)
    {
        try
        {
            // A page request to options.ProxyTestUrl goes through the proxy under test. A proxy passes
            // only if some response arrives within the 2 second timeout.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(options.ProxyTestUrl);
            request.Proxy = proxy;
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/35.0.1916.114 Safari/537.36";
            request.Accept = "text/html, application/xhtml+xml, */*";
            request.Timeout = 2000; //Wait only 2 seconds for proxy
            try
            {
                // The response is disposed right away without reading the body. Any failure,
                // including a timeout or an HTTP error status, returns false.
                using (request.GetResponse())
                {
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
            return false;
        }
        return true;
    }

    private void PrepareCrawlState()
    {
        try
        {
            // Fresh dictionaries and a zero nextIndex remove the previous crawl's state before the
            // grid rows are added back in.
            foundValues = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
            domainStats = new System.Collections.Concurrent.ConcurrentDictionary<string, Tuple<int, int>>();
            nextIndex = 0;

            if (resultGrid.RowCount > 0)
            {
                for (int i = 0; i < resultGrid.Rows.Count; i++)
                {
                    try
                    {
                        //we dont need a blank lead , or no desc page to work with.
                        if (resultGrid.Rows[i].Cells[1].Value == null ||
                            resultGrid.Rows[i].Cells[1].Value.Equals("") &&
                            resultGrid.Rows[i].Cells[3].Value.Equals(""))
                            continue;

                        if (IsSimpleMode || !resultGrid.Rows[i].Cells[1].Value.ToString().Contains("@"))
                            foundValues.TryAdd(Regex.Replace(resultGrid.Rows[i].Cells[1].Value.ToString(), @"^(.*?)@", ""), null);
                        else
                            foundValues.TryAdd(resultGrid.Rows[i].Cells[1].Value.ToString(), null);

                        foundValues.TryAdd(resultGrid.Rows[i].Cells[1].Value.ToString(), null);
                        if (resultGrid.Rows[i].Cells[3].Value == null || resultGrid.Rows[i].Cells[3].Value.Equals(""))
                            continue;

                        string pageUrl = resultGrid.Rows[i].Cells[3].Value.ToString();
                        // Each row's column 3 page gets a domainStats entry keyed by the GetHost
                        // result, starting at (0, 0). TryAdd keeps the first entry for a host that
                        // appears on several rows.
                        string host = GetHost(pageUrl);
                        domainStats.TryAdd(host, Tuple.Create(0, 0));
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Sorry an unexpected error occured. Please contact support." + Ex.StackTrace + "\r\n" + Ex.Source);
        }
    }
}
