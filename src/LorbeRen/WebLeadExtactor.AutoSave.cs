/*
 * Restores and clears a crawl session kept as plain files in a per-application folder under the
 * system temp path, and carries the keyword and website lists between runs. Every file path comes
 * from GetTempFilePath, so the loaders, the truncating clear and the Notepad viewers all use one
 * folder; an empty path from it makes Exists checks return false and File.Open throw into the
 * callers' catch blocks. Session loading fills the contact grid first, then the visited-link set,
 * then the pending queue, and sets the labels as it goes, with later counts overwriting earlier
 * ones. Most methods swallow their exceptions, so a bad file ends or skips loading without an
 * error message. The AutoSave setting gates the settings methods, the clear, and the two link
 * viewers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LorbeRen
{
    public partial class WebLeadExtactor : Form
    {
        private void LoadAutoSaveData()
        {
            // Any failure outside the inner per-line catches lands in the outer catch, which hides
            // the notice exactly as the normal path does, so the loading message is not left on
            // screen.
            try
            {
                // Label changes go through Invoke so they run on the thread that owns the control.
                // The notice is centred in its parent: a parent 800 wide and a label 300 wide give
                // Left = (800 - 300) / 2 = 250.
                lblStoppingNotice.Invoke((MethodInvoker)(() =>
                {
                    lblStoppingNotice.Left = (lblStoppingNotice.Parent.Width - lblStoppingNotice.Width) / 2;
                    lblStoppingNotice.Top = (lblStoppingNotice.Parent.Height - lblStoppingNotice.Height) / 2;
                    lblStoppingNotice.Text = "Loading auto save data. Please Wait...";
                    lblStoppingNotice.Visible = true;
                }));



                // The grid rows and the stats are read only when GridData.csv exists; without it
                // the contacts label keeps whatever value it had.
                string path = GetTempFilePath("GridData.csv");
                if (System.IO.File.Exists(path))
                {
                    // Each row is split on ',' as SaveData writes it (commas in values became ';'),
                    // and only rows with exactly four fields are kept. The fourth field must parse
                    // as an integer, or Convert.ToInt32 throws and the outer catch ends the whole
                    // load.
                    foreach (var fields in System.IO.File.ReadLines(path).Select(x => x.Split(new string[] { "," }, StringSplitOptions.None)).Where(y => y.Length == 4))
                    {
                        // The integer from the fourth field is passed first, followed by the three
                        // text fields in their file order.
                        AddContactRow(Convert.ToInt32(fields[3]), fields[0], fields[1], fields[2]);
                    }

                    // stats.dat is read only inside the GridData.csv branch, so a stats file on
                    // its own is ignored.
                    path = GetTempFilePath("stats.dat");
                    if (System.IO.File.Exists(path))
                    {
                        // Only the first non-blank line that parses is used; the break below stops
                        // the loop after it. SaveData writes
                        // lblQueueValue;lblWaitingValue;lblPagesCrawledValue;lblContactsValue;lblUrlsFoundValue.
                        // A line with fewer than five ';' fields throws on stats[4], lands in the
                        // empty catch, and the next line is tried.
                        foreach (var line in System.IO.File.ReadLines(path).Where(x => !string.IsNullOrWhiteSpace(x)))
                        {
                            try
                            {
                                var stats = line.Split(';');

                                // The queue, pages and URL values set here are provisional: later
                                // steps overwrite them with counts of the loaded collections, the
                                // URL count always and the others whenever their files exist.
                                lblQueueValue.Invoke((MethodInvoker)(() =>
                                {
                                    lblQueueValue.Text = stats[0];
                                }));
                                lblPagesCrawledValue.Invoke((MethodInvoker)(() =>
                                {
                                    lblPagesCrawledValue.Text = stats[2];
                                }));
                                lblContactsValue.Invoke((MethodInvoker)(() =>
                                {
                                    lblContactsValue.Text = stats[3];
                                }));
                                lblUrlsFoundValue.Invoke((MethodInvoker)(() =>
                                {
                                    lblUrlsFoundValue.Text = stats[4];
                                }));
                                break;
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }

                    // The contacts value read from stats.dat is replaced by the grid's row count
                    // minus one, so 11 grid rows show as "10".
                    lblContactsValue.Invoke((MethodInvoker)(() =>
                    {
                        lblContactsValue.Text = (dataGridView.Rows.Count - 1).ToString();
                    }));
                }

                // Runs whether or not GridData.csv exists, so the URLs-found label always ends as
                // the count of cdExtractedPages, replacing stats[4].
                lblUrlsFoundValue.Invoke((MethodInvoker)(() =>
                {
                    lblUrlsFoundValue.Text = cdExtractedPages.Count.ToString();
                }));

                path = GetTempFilePath("LinksProcessed.dat");
                if (System.IO.File.Exists(path))
                {
                    foreach (var item in System.IO.File.ReadLines(path).Where(x => !string.IsNullOrWhiteSpace(x)))
                    {
                        // Entries are trimmed before adding, and TryAdd returns false for a link
                        // already present, so repeated lines keep one entry and the label below
                        // shows distinct links.
                        visitedUrls.TryAdd(item.Trim(), null);
                    }

                    lblPagesCrawledValue.Invoke((MethodInvoker)(() =>
                    {
                        lblPagesCrawledValue.Text = visitedUrls.Count.ToString();
                    }));

                }

                // This file must be read after LinksProcessed.dat, because links already present
                // in visitedUrls are skipped here rather than queued again.
                path = GetTempFilePath("UnprocesssedLinks.dat");
                if (System.IO.File.Exists(path))
                {
                    // The queue is created only when none exists, so links from the file are
                    // appended after any pages already waiting.
                    if (pendingPages == null)
                    {
                        pendingPages = new System.Collections.Concurrent.ConcurrentQueue<Abot.Poco.PageToCrawl>();
                    }

                    // uniqueLinks starts with the absolute URIs already queued, so a line equal to
                    // a pending page's URI, or to an earlier line, is not enqueued again.
                    var uniqueLinks = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
                    foreach (var queued in pendingPages)
                    {
                        uniqueLinks.TryAdd(queued.Uri.AbsoluteUri, null);
                    }

                    // Lines are not trimmed, unlike the processed list, so a trailing space makes
                    // a link miss the visitedUrls match. A blank or relative line makes the Uri
                    // constructor throw, and that one line is skipped by the empty catch.
                    foreach (var link in System.IO.File.ReadLines(path))
                    {
                        try
                        {
                            // visitedUrls is checked first, so a processed link is skipped before
                            // it reaches the de-duplication set.
                            if (visitedUrls.ContainsKey(link))
                            {
                                continue;
                            }
                            if (!uniqueLinks.TryAdd(link, null))
                            {
                                continue;
                            }

                            // A CrawledPage is queued as the PageToCrawl that pendingPages holds.
                            var crawledPage = new Abot.Poco.CrawledPage(new System.Uri(link));
                            pendingPages.Enqueue(crawledPage);
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    // Shows the full queue length, including pages that were queued before this
                    // load.
                    lblQueueValue.Invoke((MethodInvoker)(() =>
                    {
                        lblQueueValue.Text = pendingPages.Count.ToString();
                    }));
                }

                // The notice is hidden and given back its stopping text, ready for the next time
                // it is shown.
                lblStoppingNotice.Invoke((MethodInvoker)(() =>
                {
                    lblStoppingNotice.Visible = false;
                    lblStoppingNotice.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
                }));
            }
            catch (Exception ex)
            {
                lblStoppingNotice.Invoke((MethodInvoker)(() =>
                {
                    lblStoppingNotice.Visible = false;
                    lblStoppingNotice.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
                }));
            }
        }
        /// <summary>
        /// Builds a path in a folder named after the application domain up to its first dot; a
        /// FriendlyName of "LorbeRen.exe" gives a folder "LorbeRen" under the temp path.
        /// </summary>
        private static string GetTempFilePath(string filename)
        {
            try
            {
                string folderName = System.AppDomain.CurrentDomain.FriendlyName;
                // If FriendlyName contains no dot, IndexOf gives -1, Substring throws, and the
                // catch makes the method return an empty string.
                folderName = folderName.Substring(0, folderName.IndexOf('.'));
                string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), folderName);
                // CreateDirectory does nothing when the folder already exists, so every call makes
                // sure the folder is there before a caller opens a file in it.
                System.IO.Directory.CreateDirectory(folder);
                return folder + "\\" + filename;
            }
            catch (Exception ex)
            {

            }
            return "";
        }

        /// <summary>
        /// Empties the three session files that LoadAutoSaveData restores from, so the next load
        /// finds no rows or links; stats.dat and SearchSettings.dat are not touched.
        /// </summary>
        private void ClearAutoSaveFiles()
        {
            try
            {
                if (!autoSettings.AutoSave)
                {
                    return;
                }

                // gridWriter and linksWriter are closed and cleared before the files are truncated,
                // because FileMode.Create on a file another stream still holds open would fail.
                if (gridWriter != null)
                {
                    gridWriter.Close();
                    gridWriter = null;
                }
                if (linksWriter != null)
                {
                    linksWriter.Close();
                    linksWriter = null;
                }

                // FileMode.Create makes a missing file or truncates an existing one, and closing
                // at once leaves it with no data lines.
                System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.File.Open(GetTempFilePath("LinksProcessed.dat"), System.IO.FileMode.Create), System.Text.Encoding.UTF8);
                file.Close();

                file = new System.IO.StreamWriter(System.IO.File.Open(GetTempFilePath("GridData.csv"), System.IO.FileMode.Create), System.Text.Encoding.UTF8);
                file.Close();

                file = new System.IO.StreamWriter(System.IO.File.Open(GetTempFilePath("UnprocesssedLinks.dat"), System.IO.FileMode.Create), System.Text.Encoding.UTF8);
                file.Close();

                // autoSavedRowCount is reset to zero together with the truncated files.
                autoSavedRowCount = 0;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Writes two sections, each a header line followed by one line with every item's first
        /// column and "^!~" after each item; keywords "shoes" and "bags" give "shoes^!~bags^!~".
        /// FileMode.Create replaces any earlier content.
        /// </summary>
        private void SaveSearchSettings()
        {
            try
            {
                if (!autoSettings.AutoSave)
                {
                    return;
                }

                System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.File.Open(GetTempFilePath("SearchSettings.dat"), System.IO.FileMode.Create), System.Text.Encoding.UTF8);

                StringBuilder sb = new StringBuilder();
                sb.Append("***#####([Keyword]***#####)");
                sb.AppendLine("");

                // The wait cursor covers the walk over both lists and is set back to the default
                // after the file is closed.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                foreach (ListViewItem item in lvKeywords.Items)
                {
                    sb.Append(item.SubItems[0].Text);
                    sb.Append("^!~");
                }
                sb.AppendLine("");
                file.Write(sb);
                sb.Clear();



                sb.Append("***#####([WebSitesList]***#####)");
                sb.AppendLine("");
                foreach (ListViewItem item in lvWebSites.Items)
                {
                    sb.Append(item.SubItems[0].Text);
                    sb.Append("^!~");
                }
                sb.AppendLine("");
                file.Write(sb);
                sb.Clear();



                file.Close();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Reads the sections written by SaveSearchSettings and appends only entries for which
        /// FindItemWithText finds no item already in the list.
        /// </summary>
        private void LoadSearchSettings()
        {
            try
            {
                if (!autoSettings.AutoSave)
                {
                    return;
                }

                // The section variable is not the only state here; UseWaitCursor is switched off
                // before reading so the form shows its normal cursor.
                System.Windows.Forms.Application.UseWaitCursor = false;
                string path = GetTempFilePath("SearchSettings.dat");
                if (!System.IO.File.Exists(path))
                {
                    return;
                }

                var lines = System.IO.File.ReadLines(path);

                // The section variable stays -1 until a header is seen, so any data line before
                // the first header matches no case and is ignored.
                int section = -1;
                string[] separator = { "^!~" };
                foreach (var line in lines)
                {
                    bool isItemLine = true;

                    // Headers are matched with Contains, so a line holding a header switches the
                    // section and is never split into items.
                    if (line.Contains("***#####([Keyword]***#####)"))
                    {
                        isItemLine = false;
                        section = 0;
                    }
                    else if (line.Contains("***#####([WebSitesList]***#####)"))
                    {
                        isItemLine = false;
                        section = 1;
                    }

                    if (isItemLine)
                    {
                        // The trailing "^!~" leaves an empty last value: "shoes^!~bags^!~" splits
                        // into "shoes", "bags" and "", and the blank checks drop the empty one.
                        string[] values = line.Split(separator, StringSplitOptions.None);
                        if (values.Any())
                        {
                            switch (section)
                            {
                                case 0:
                                    // The query is deferred, so FindItemWithText runs while the
                                    // foreach adds items; a keyword repeated within the line finds
                                    // the copy just added and is skipped.
                                    var keywords = from keyword in values
                                                    select new
                                                    {
                                                        Keyword = keyword,
                                                        item = lvKeywords.FindItemWithText(keyword)
                                                    }
                                                    into c
                                                    where
                                                      c.item == null || !lvKeywords.Items.Contains(c.item)
                                                    select
                                                      c.Keyword
                                                    into k
                                                    where !string.IsNullOrWhiteSpace(k)
                                                    select
                                                      k;

                                    foreach (var keyword in keywords)
                                    {
                                        lvKeywords.Items.Add(new ListViewItem(keyword));
                                    }
                                    break;
                                case 1:
                                    // Every non-blank entry is restored, with the scheme it was
                                    // saved with.
                                    var websites = from website in values where !string.IsNullOrWhiteSpace(website) select website into completeUrl select completeUrl;

                                    // Website text is trimmed both for the lookup and when added,
                                    // while keywords are compared and added as read.
                                    var newWebsites = from completeUrl in websites
                                                           select new
                                                           {
                                                               Website = completeUrl,
                                                               item = lvWebSites.FindItemWithText(completeUrl.Trim())
                                                           }
                                                               into c
                                                               where
                                                                 c.item == null || !lvWebSites.Items.Contains(c.item)
                                                               select
                                                                 c.Website;
                                    foreach (var website in newWebsites)
                                    {
                                        lvWebSites.Items.Add(new ListViewItem(website.Trim()));
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Opens the processed-link file in Notepad only when cr equals dc and both AutoSave and
        /// bSaveFetchedLinks are on; otherwise an information box is shown and nothing opens.
        /// </summary>
        private void ShowProcessedLinks(object sender, EventArgs e)
        {
            try
            {
                if (cr != dc)
                {
                    System.Windows.Forms.MessageBox.Show("We cannot show this in free version. Please register full version", "Alert Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                if (!autoSettings.AutoSave || !autoSettings.bSaveFetchedLinks)
                {
                    System.Windows.Forms.MessageBox.Show("You have not enabled this feature. Please go to advance settings and enable this fearture.", "Alert Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                // A missing file is reported with its full path; other failures, such as Notepad
                // not starting, are shown as the exception's message.
                if (System.IO.File.Exists(GetTempFilePath("LinksProcessed.dat")))
                {
                    System.Diagnostics.Process.Start("notepad.exe", GetTempFilePath("LinksProcessed.dat"));
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("File not found at path:" + GetTempFilePath("LinksProcessed.dat"));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Works like ShowProcessedLinks for the unprocessed-link file, gated by
        /// bSaveUnprocesssedLinks instead of bSaveFetchedLinks.
        /// </summary>
        private void ShowUnprocessedLinks(object sender, EventArgs e)
        {
            try
            {
                if (cr != dc)
                {
                    System.Windows.Forms.MessageBox.Show("We cannot show the links in free version. Please register full version", "Alert Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                if (!autoSettings.AutoSave || !autoSettings.bSaveUnprocesssedLinks)
                {
                    System.Windows.Forms.MessageBox.Show("You have not enabled this feature. Please go to advance settings and enable this fearture.", "Alert Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                if (System.IO.File.Exists(GetTempFilePath("UnprocesssedLinks.dat")))
                {
                    System.Diagnostics.Process.Start("notepad.exe", GetTempFilePath("UnprocesssedLinks.dat"));
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("File not found at path:" + GetTempFilePath("UnprocesssedLinks.dat"));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void ShowSearchHelp(object sender, EventArgs e)
        {
            // ShowDialog shows the help form modally, so this handler returns only after the form
            // is closed.
            new SearchHelp().ShowDialog();
        }

        private void OpenContactPage(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the page is reported in a message box rather than thrown
                // out of the handler.
                System.Diagnostics.Process.Start("http://www.leadtools-vendor.example/contactus.html");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed here along with the form's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not disposing is true, so the Form's own cleanup
            // happens on both paths.
            base.Dispose(disposing);
        }

    }
}
