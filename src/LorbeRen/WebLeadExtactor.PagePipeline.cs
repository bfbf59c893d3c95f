/*
 * Crawled pages go from the crawler's completion callback into a pair of parallel lists held under
 * a lock. A worker loop takes them oldest first, filters each one, finds its title and the address
 * to credit, and runs whichever contact extractors the settings enable. The queue pauses the
 * crawler when it holds more than 20 pages and resumes it below 20. The rest of the class covers
 * window and link handlers, a running flag read under a lock, and a timer step that suspends the
 * crawl thread while offline. A background routine polls a remote endpoint and stores its answer
 * through kj, which ProcessPage checks first on every page.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Configuration;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using Abot.Crawler;
using Abot.Poco;
using System.Collections.Concurrent;
using LeadTreasure;

namespace LorbeRen
{
    public partial class WebLeadExtactor : Form
    {
        #region page pipeline
        /// <summary>
        /// Any exception from a pattern or from AddContact ends all remaining AIM matching for this
        /// page, because one try wraps the whole loop. The caller never sees the error.
        /// </summary>
        void ExtractAimNames(string content, string title, string address)
        {
            try
            {
                var text = StripHTML(content);

                // Builds one pattern per prefix in aimPatterns, followed by a run of
                // Utils.validchars, and tries each pattern against the tag-stripped text. Matches
                // shorter than 5 characters, before or after TrimNonAlphanumeric, are dropped.
                foreach (var matches in aimPatterns.Select(w => Regex.Matches(text, @w + @"[" + Utils.validchars + "]+", RegexOptions.IgnoreCase)))
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        // The first test uses the raw match with surrounding whitespace trimmed. A
                        // match that passes can still fail the second test if TrimNonAlphanumeric
                        // makes it shorter. For example, a 6-character match that loses 2
                        // characters there ends up at 4 and is dropped.
                        if (matches[i].Groups[0].Value.ToLower().Trim().Length >= 5)
                        {
                            string name = TrimNonAlphanumeric(matches[i].Groups[0].Value);
                            if (name.Length >= 5)
                            {
                                AddContact(5, name, title, address);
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
        /// No character-class suffix is appended here, so each icqPatterns entry must describe the
        /// whole number by itself.
        /// </summary>
        void ExtractIcqNumbers(string content, string title, string address)
        {
            try
            {
                var text = StripHTML(content);
                // Same as ExtractAimNames but uses the icqPatterns entries as complete patterns and
                // stores results under kind 6.
                foreach (var matches in icqPatterns.Select(w => Regex.Matches(text, w, RegexOptions.IgnoreCase)))
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        if (matches[i].Groups[0].Value.ToLower().Trim().Length >= 5)
                        {
                            string number = TrimNonAlphanumeric(matches[i].Groups[0].Value);
                            if (number.Length >= 5)
                            {
                                AddContact(6, number, title, address);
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
        /// Extracts contacts from one crawled page and updates the counters. Returns early when
        /// kj() is set, when bb is set, when the address contains any entry of skipUrlList, or when
        /// keyword filter pageMustContain is non-empty and the page contains none of its words
        /// (case-insensitive).
        /// </summary>
        void ProcessPage(string content, string address)
        {
            {
                if (kj())
                {
                    return;
                }

                if(bb)
                {
                    return;
                }
                // Each skipUrlList entry is a plain substring test on the full address. An entry
                // therefore also matches when it appears only in the path or query string.
                if (address!="" && skipUrlList.Any(address.Contains))
                {
                    return;
                }

                if (pageMustContain != null && pageMustContain.Count > 0)
                {
                    // Lowercasing both sides makes the test case-insensitive. The content is
                    // lowercased again for every keyword until one matches.
                    if (!pageMustContain.Any((w) => content.ToLower().Contains(w.ToLower())))
                    {
                        return;
                    }
                }

                // The extractors record pageAddress, not address, as each contact's source. It
                // stays the crawled address unless the search-result branch below replaces it.
                var pageAddress = address;
                if(address.Contains("google.com"))
                {
                    var values = new Regex("(?<==).*?(?=&)", RegexOptions.IgnoreCase).Matches(address);
                    for (int i = 0; i < values.Count; i++)
                    {
                        try
                        {
                            if (values[i].Groups[0].Value == string.Empty)
                            {
                                continue;
                            }
                            // A quick filter before building a Uri: in the example above, "phone"
                            // has neither "http" nor "." and is skipped.
                            if (!values[i].Groups[0].Value.Contains("http") && !values[i].Groups[0].Value.Contains("."))
                            {
                                continue;
                            }
                            // Strings with no scheme make the Uri constructor throw, and the catch
                            // below moves on to the next value. The first value that parses wins.
                            var url = new Uri(values[i].Groups[0].Value);
                            if (!url.IsAbsoluteUri)
                            {
                                continue;
                            }
                            // The chosen address is lowercased, so any case in its path or query
                            // is lost in the stored contact.
                            pageAddress = values[i].Groups[0].Value.ToLower();
                            break;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        
                    }
                }
                // The lazy group stops at the first closing title tag, and \s* drops whitespace
                // before the text. When the page has no title element, the match fails and Value
                // is an empty string.
                var title = Regex.Match(content, @"\<title\b[^>]*\>\s*(?<Title>[\s\S]*?)\</title\>", RegexOptions.IgnoreCase).Groups["Title"].Value;
                // The enabled extractors each get the same content, title and pageAddress. Their
                // order here only sets the order in which contacts are added.
                if (autoSettings.bFax)
                {
                    ExtractFaxNumbers(content, title, pageAddress);
                }
                if (autoSettings.bPhone)
                {
                    ExtractPhones(content, title, pageAddress);
                }
                if (autoSettings.bEmail)
                {
                    ExtractEmails(content, title, pageAddress);
                }
                if (autoSettings.bSkype)
                {
                    ExtractSkypeIds(content, title, pageAddress);
                }
                if (autoSettings.bAIM)
                {
                    ExtractAimNames(content, title, pageAddress);
                }
                if (autoSettings.bICQ)
                {
                    ExtractIcqNumbers(content, title, pageAddress);
                }
            }
            
            // Only pages that got past every early return above are counted.
            pagesProcessed++;
            
            if (lblPagesCrawledValue.InvokeRequired)
            {
                // Invoke blocks this worker thread until the UI thread has applied the new text.
                dataGridView.Invoke(new MethodInvoker(() => lblPagesCrawledValue.Text = pagesProcessed + ""));
            }
            if (lblPagesCrawledValue.InvokeRequired)
            {
                dataGridView.Invoke(new MethodInvoker(() => lblContactsValue.Text = dataGridView.RowCount - 1 + ""));
            }
            if (lblPagesCrawledValue.InvokeRequired)
            {
                dataGridView.Invoke(new MethodInvoker(() => lblUrlsFoundValue.Text = cdExtractedPages.Count + ""));
            }
            // In local-file mode the rest of the method is skipped.
            if (localFilesMode)
            {
                return;
            }
            if(cr == dc)
            {
                return;
            }
            if (dataGridView.RowCount <= dg)
            {
                return;
            }
            var lockThis = false;
            try
            {
                // Because ca is tested only while cb is held, only one thread can run the block
                // below. After it clears ca, every later caller sees ca false and returns.
                Monitor.Enter(cb, ref lockThis);
                if (!ca)
                {
                    return;
                }
                // Sets bb first so later pages return at the top of ProcessPage while the crawl is
                // being stopped and the dialog is shown.
                bb = true;
                StopCrawl();
                ca = false;
                MessageBox.Show(C00A1);

                // Only a return value of 1 continues. Any other value returns with bb still set,
                // so every later page returns at the top of ProcessPage.
                var ret = bo.Activate();
                if (ret != 1)
                {
                    return;
                }
                cr = dc;

                fs.Visible = false;
                fv.Visible = false;
                // RunWorkerAsync throws InvalidOperationException on a BackgroundWorker that is
                // already running, so it is started only when idle.
                if (!dt.IsBusy)
                {
                    dt.RunWorkerAsync();
                }
                // This code runs on a worker thread, so the grid property is changed through
                // Invoke.
                dataGridView.Invoke(new MethodInvoker(() =>
                {
                    dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                }));
                return;
            }
            finally
            {
                if (lockThis)
                {
                    Monitor.Exit(cb);
                }
            }

        }
        /// <summary>
        /// The worker-thread body. workerThreadCount is decremented in finally, so the count drops
        /// whether the loop ends normally or through an exception.
        /// </summary>
        void ProcessQueuedPages()
        {
            string content = "";
            string address = "";
            // found starts true so the loop runs at least once, even if the running flag is not
            // yet set.
            var found = true;

            try
            {
                // Keeps draining while IsRunning() reports running, and after a stop keeps going
                // until the queue is empty, so pages already queued (also during the last sleep)
                // are still processed.
                while (IsRunning() || found || queuedContents.Count > 0)
                {
                    // QueueOrTakePage takes the oldest queued page's body and address, which
                    // ProcessPage gets as (content, address).
                    found = QueueOrTakePage("", "", ref content, ref address, false);
                    if (found)
                    {

                        ProcessPage(content, address);
                        // The link is saved as processed even when ProcessPage returned early
                        // because of a filter.
                        SaveProcessedLink(address);
                        Thread.Sleep(10);
                    }
                    else
                    {
                        // When the queue is empty the loop polls once a second. After a page it
                        // waits 10 ms.
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Interlocked.Decrement(ref workerThreadCount);
            }

        }
        /// <summary>
        /// Shared queue between the crawler callback and the worker loop. With add true it
        /// appends a page; with add false it dequeues the oldest one into takenContent and
        /// takenAddress and returns true, or sets both to null and returns false when empty.
        /// queuedContents and queuedAddresses are parallel lists, so every add and remove touches
        /// both at the same index under the queueLock lock.
        /// </summary>
        bool QueueOrTakePage(string content, string address, ref string takenContent, ref string takenAddress, bool add = true)
        {
            var taken = false;
            try
            {
                lock (queueLock)
                {
                    if (add)
                    {
                        // Both lists are appended in the same order, which keeps index 0 of each
                        // referring to the same page.
                        queuedContents.Add(content);
                        queuedAddresses.Add(address);
                    }
                    else if (queuedContents.Any())
                    {
                        takenContent = queuedContents[0];
                        queuedContents.RemoveAt(0);
                        takenAddress = queuedAddresses[0];
                        queuedAddresses.RemoveAt(0);

                        taken = true;
                    }
                    else
                    {
                        takenContent = null;
                        takenAddress = null;
                    }
                    // Invoke waits for the UI thread while queueLock is still held. UI-thread code
                    // must therefore never wait for queueLock.
                    lblWaitingValue.Invoke(new MethodInvoker(() => lblWaitingValue.Text = queuedContents.Count + ""));
                    // Backpressure on the crawler with hysteresis flag crawlerUnpaused. More than
                    // 20 queued pages pauses the crawler once, and fewer than 20 resumes it once.
                    // At exactly 20 neither branch runs, so the previous state is kept.
                    if(queuedContents.Count > 20 && crawlerUnpaused)
                    {
                        crawlerUnpaused = false;
                        // The flag flips together with the call, so PauseCrawler runs once per
                        // crossing and not on every add or take.
                        objCrawler.PauseCrawler(true);
                    }
                    else if (queuedContents.Count < 20 && !crawlerUnpaused)
                    {
                        crawlerUnpaused = true;
                        objCrawler.PauseCrawler(false);
                    }
                }
            }
            catch (Exception)
            {
            }
            return taken;
        }
        /// <summary>
        /// A static handler that reaches the form through s_app. It only enqueues the page, and the
        /// work happens later in ProcessQueuedPages.
        /// </summary>
        private static void crawler_ProcessPageCrawlCompleted(object sender, PageCrawlCompletedArgs e)
        {
            var unused = "";
            // The same local is passed for both ref outputs; with add left true QueueOrTakePage
            // only enqueues and never writes them.
            s_app.QueueOrTakePage(e.CrawledPage.RawContent, e.CrawledPage.Uri.ToString(), ref unused, ref unused);
            // Records the page as crawled so crawler_BackupLinksOnStop does not put it back into
            // the pending queue when the crawl stops.
            visitedUrls.TryAdd(e.CrawledPage.Uri.AbsoluteUri, null);
        }
        private static void crawler_PageLinksCrawlDisallowed(object sender, PageLinksCrawlDisallowedArgs e)
        {

        }
        /// <summary>
        /// pendingPages now refers to the crawler's own to-crawl collection.
        /// crawler_BackupLinksOnStop then adds pages back into that same collection.
        /// </summary>
        private static void crawler_linkshisotry(object sender, PagesCrawlHistoryArgs e)
        {
            pendingPages = e._pagesToCrawl;
        }
        /// <summary>
        /// When the crawl stops, each backed-up link that never completed is put back on
        /// pendingPages; pages already in visitedUrls are skipped to avoid re-crawling them.
        /// </summary>
        private static void crawler_BackupLinksOnStop(object sender, Abot.Crawler.MyBackupLinksOnStopArg e)
        {
            try
            {
                if(!visitedUrls.ContainsKey(e.page.Uri.AbsoluteUri))
                {
                    pendingPages.Enqueue(e.page);
                }
            }
            catch(Exception)
            {

            }
        }
        private static void crawler_PageCrawlDisallowed(object sender, Abot.Crawler.PageCrawlDisallowedArgs e)
        {

        }
        #endregion
        #region events
        void WindowLoaded(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;

            ShowBusy(false);
            // The auto-load below runs only when cr equals dc.
            if (cr != dc)
                return;
            if (autoSettings.AutoSave && autoSettings.bLoadLastSearchAndData)
            {
                // LoadAutoSaveData runs on a new thread, while LoadSearchSettings runs right away
                // on the UI thread.
                new Thread(LoadAutoSaveData).Start();
                LoadSearchSettings();
            }

        }
        void WindowResized(object sender, EventArgs e)
        {
            FitColumns();
        }
        void PaintWindowBackground(object sender, PaintEventArgs e)
        {
            OnPaintBackground(e);
        }
        void RemoveSelectedItemsOnDelete(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // Selected items are removed from the last index down. Removing one shrinks
                // SelectedItems, so a forward loop would skip every other item.
                for (int i = ((ListView)sender).SelectedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = ((ListView)sender).SelectedItems[i];
                    ((ListView)sender).Items.Remove(item);
                }
            }
        }
        void ClearKeywords(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure to clear the keywords list?", "Top Lead Extractor ", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Same backwards loop as above, applied to every item and not just the selected
                // ones.
                for (int i = lvKeywords.Items.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = lvKeywords.Items[i];
                    lvKeywords.Items.Remove(item);
                }
            }
        }
        /// <summary>
        /// Splits the results grid into thirds of its width with fixed offsets. It also hides
        /// pnlLinks when pnlFooter is narrower than 850 pixels.
        /// </summary>
        void FitColumns()
        {
            dataGridView.Columns[0].Width = 20;
            // Integer division is used. With a grid 900 pixels wide, the columns come out as 20,
            // 210, 280 and 303, which adds up to 813.
            dataGridView.Columns[1].Width = dataGridView.Width / 3 - 90;
            dataGridView.Columns[2].Width = dataGridView.Width / 3 - 20;
            dataGridView.Columns[3].Width = dataGridView.Width / 3 + 3;

            // The cast truncates the halved width. A width of 401 gives 200.5, then 200, so the
            // columns become 192 and 185.
            lvSearchEngines.Columns[0].Width = (int)(lvSearchEngines.Width / 2.0) - 8;
            lvSearchEngines.Columns[1].Width = (int)(lvSearchEngines.Width / 2.0) - 15;

            lvKeywords.Columns[0].Width = lvKeywords.Width - 20;
            lvWebSites.Columns[0].Width = lvWebSites.Width - 20;

            pnlLinks.Visible = pnlFooter.Width >= 850;
        }
        void SourceTabChanged(object sender, EventArgs e)
        {
            FitColumns();
            // Only tab index 1 shows the link-scope options. Every other tab hides them.
            if (tabSources.SelectedIndex == 1)
            {
                ShowLinkOptions(true);
            }
            else
            {
                ShowLinkOptions(false);
            }
        }
        /// <summary>
        /// Moves chkKeepLastQueue down 10 pixels when the extra fields are shown and back up when
        /// they are hidden. Calls must alternate, or chkKeepLastQueue drifts.
        /// </summary>
        void ShowLinkOptions(bool visible = true)
        {
            rbInternalLinksOnly.Visible = visible;
            rbAllLinks.Visible = visible;
            rbGivenPagesOnly.Visible = visible;
            if (visible)
            {
                var location = chkKeepLastQueue.Location;
                location.Y = location.Y + 10;
                chkKeepLastQueue.Location = location;
            }
            else
            {
                var location = chkKeepLastQueue.Location;
                location.Y = location.Y - 10;
                chkKeepLastQueue.Location = location;
            }
        }
        /// <summary>
        /// Runs only while the crawl is active. It updates the elapsed time label, then suspends
        /// worker crawlThread when IsInternetAvailable returns 0. It resumes crawlThread only if it
        /// is suspended and pause is not set, so a deliberate pause is not undone.
        /// </summary>
        void UpdateElapsedTime()
        {
            if (!IsRunning())
            {
                return;
            }
            var elapsed = stopwatch.Elapsed;

            // Only the Hours component is shown, so days are dropped. A run of 25 hours shows as
            // 01:00:00.
            string elapsedTime = String.Format("Time Elapse: {0:00}:{1:00}:{2:00}",
                elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
            // The label is set only when this runs off the UI thread.
            if (lblElapsedValue.InvokeRequired)
            {
                lblElapsedValue.Invoke(new MethodInvoker(() => lblElapsedValue.Text = elapsedTime));
            }
            if (localFilesMode)
            {
                return;
            }
            // A return value of 0 is taken as offline.
            if (bo.IsInternetAvailable() == 0)
            {
                // Thread.Suspend throws if the thread is not running, so callers must only reach
                // this while crawlThread is alive.
                crawlThread.Suspend();
                lblOffline.Invoke(new MethodInvoker(() => lblOffline.Visible = true));
                lblOnline.Invoke(new MethodInvoker(() => lblOnline.Visible = false));
            }
            else
            {
                // The pause check keeps a user-requested pause from being undone when the
                // connection comes back.
                if (!pause && crawlThread.ThreadState == System.Threading.ThreadState.Suspended)
                {
                    crawlThread.Resume();
                    lblOffline.Invoke(new MethodInvoker(() => lblOffline.Visible = false));
                    lblOnline.Invoke(new MethodInvoker(() => lblOnline.Visible = true));
                }
            }

        }
        void RunLocalFiles()
        {
            s_app.ProcessLocalFiles();
        }
        #endregion
        #region utils
        /// <summary>
        /// Thread-safe read of the running flag crawlRunning under lock runningLock. Passing true
        /// clears it first, which makes every loop that polls IsRunning() wind down.
        /// </summary>
        private bool IsRunning(bool stop = false)
        {
            var lockTaken = false;
            try
            {
                // The ref overload sets lockTaken only once the lock is held, so finally releases
                // it only when it was actually taken.
                Monitor.Enter(runningLock, ref lockTaken);
                if (stop)
                {
                    crawlRunning = false;
                }
                return crawlRunning;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(runningLock);
                }
            }
        }
        /// <summary>
        /// Queries WMI for Win32_processor ProcessorID and Win32_BaseBoard SerialNumber. When
        /// several rows are returned, the last one of each is kept. It returns the board serial
        /// followed by the processor ID, with every character other than ASCII letters, digits,
        /// spaces and hyphens removed. A null serial counts as empty in the concatenation.
        /// </summary>
        string kc()
        {
            var res = "";
            {
                ManagementObjectSearcher s1 = new ManagementObjectSearcher("Select * From Win32_processor");
                ManagementObjectCollection r1 = s1.Get();
                foreach (ManagementObject mo in r1)
                {
                    res = mo["ProcessorID"].ToString();
                }
            }
            {
                ManagementObjectSearcher win32ComputerSystem = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                ManagementObjectCollection res1 = win32ComputerSystem.Get();
                {
                    string cpuAddress = "";
                    foreach (ManagementObject board in res1)
                    {
                        cpuAddress = (string)board["SerialNumber"];
                    }
                    {
                        var putStr1KDs = new Regex("[^a-zA-Z0-9 -]");
                        return putStr1KDs.Replace(cpuAddress + res, "");
                    }
                }

            }
        }
        /// <summary>
        /// Closing is refused while a crawl runs and needs a Yes confirmation. After that
        /// IsRunning(true) clears the running flag so background loops exit.
        /// </summary>
        private void ConfirmClose(object sender, FormClosingEventArgs e)
        {
            if (IsRunning())
            {
                MessageBox.Show("Top Lead Extractor is fetching contacts. Please first stop it and try again to close the application.", "Top Lead Extractor ");
                e.Cancel = true;
                return;
            }
            if (MessageBox.Show("Are you sure to close the Top Lead Extractor?", "Top Lead Extractor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            // Clearing the flag here lets polling loops such as ProcessQueuedPages stop once the
            // queue is drained.
            IsRunning(true);
        }
        void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        void OpenRowUrl(object sender, DataGridViewCellEventArgs e)
        {
            if (bo.CheckGridVals() != dc)
                return;
            // Nothing is opened when the grid has fewer than two rows.
            if (dataGridView.RowCount < 2)
            {
                return;
            }
            if (dataGridView.CurrentRow == null || dataGridView.CurrentRow.Cells[3] == null || dataGridView.CurrentRow.Cells[3].Value == null || dataGridView.CurrentRow.Cells[3].Value.Equals(""))
            {
                return;
            }
            if (!dataGridView.CurrentRow.Cells[3].Value.ToString().Contains("http://") && !dataGridView.CurrentRow.Cells[3].Value.ToString().Contains("https://"))
            {
                // Process.Start with a URL hands it to the shell, which opens the default browser
                // on .NET Framework.
                Process.Start("http://" + dataGridView.CurrentRow.Cells[3].Value);
            }
            else
            {
                Process.Start(dataGridView.CurrentRow.Cells[3].Value.ToString());
            }
        }
        void OpenWebsite(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }
        void RemoveSelectedKeywords(object sender, EventArgs e)
        {

            // Selected items are removed from the last index down, for the same reason as
            // RemoveSelectedItemsOnDelete.
            for (int i = lvKeywords.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem item = lvKeywords.SelectedItems[i];
                lvKeywords.Items.Remove(item);
            }
        }
        /// <summary>
        /// Does nothing unless pbBusy is visible. Otherwise it centres and shows the
        /// lblStoppingNotice overlay, stops the crawler, and finishes the shutdown on a separate
        /// thread so the caller is not blocked.
        /// </summary>
        void StopCrawl()
        {

            if (!pbBusy.Visible)
            {
                return;
            }
            // StopCrawl is also reached from worker threads through ProcessPage, so the overlay is
            // placed through Invoke. With a parent 800 pixels wide and a label 200 wide, Left
            // becomes 300.
            lblStoppingNotice.Invoke(new MethodInvoker(() =>
           {
               lblStoppingNotice.Left = (lblStoppingNotice.Parent.Width - lblStoppingNotice.Width) / 2;
               lblStoppingNotice.Top = (lblStoppingNotice.Parent.Height - lblStoppingNotice.Height) / 2;
               lblStoppingNotice.Visible = true;
           }));
            objCrawler.StopCrawler();
            // FinishStop runs on its own thread, so a caller such as ProcessPage, which holds cb,
            // can move on to its dialog.
            new Thread(FinishStop).Start();
        }
        /// <summary>
        /// Uses reflection to get the internal static Section instance of System.Net's
        /// SettingsSectionInternal and set its non-public useUnsafeHeaderParsing field. This
        /// changes header parsing for the whole process. It returns false when the type, the
        /// instance or the field cannot be found, and true after the value is set.
        /// </summary>
        public static bool ToggleAllowUnsafeHeaderParsing(bool enable)
        {
            Assembly assembly = Assembly.GetAssembly(typeof(SettingsSection));
            if (assembly != null)
            {
                Type settingsSectionType = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (settingsSectionType != null)
                {
                    object anInstance = settingsSectionType.InvokeMember("Section",
                      BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });
                    if (anInstance != null)
                    {
                        FieldInfo aUseUnsafeHeaderParsing = settingsSectionType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null)
                        {
                            aUseUnsafeHeaderParsing.SetValue(anInstance, enable);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        void SwitchUnsafeHeaderParsing(object sender, EventArgs e)
        {
            // The menu check mark and the header-parsing setting are flipped together. The boolean
            // returned by the toggle is not used here.
            if (unsafeHeaderParsingMenuItem.CheckState == CheckState.Checked)
            {
                unsafeHeaderParsingMenuItem.Checked = false;
                ToggleAllowUnsafeHeaderParsing(false);
            }
            else
            {
                unsafeHeaderParsingMenuItem.Checked = true;
                ToggleAllowUnsafeHeaderParsing(true);
            }
        }
        /// <summary>
        /// The single accessor for bt, guarded by the bv lock. kj() with no argument reads bt. Any
        /// other argument stores whether it equals 1 and returns false, so kj(1) sets bt true and
        /// kj(2) sets it false.
        /// </summary>
        bool kj(int i = 0)
        {
            var lockThis = false;
            try
            {
                Monitor.Enter(bv, ref lockThis);
                if (!(i == 0))
                {
                    bt = i == 1;
                    return false;
                }
                else
                {
                    return bt;
                }
            }
            finally
            {
                if (lockThis)
                {
                    Monitor.Exit(bv);
                }
            }
        }
        /// <summary>
        /// Sends a GET request with bu as the key query value and reads the whole response body. A
        /// body containing "true" returns 1, because that test comes first. A body containing only
        /// "false" returns 2. Anything else, a null stream or any exception returns 0.
        /// </summary>
        int B7AAA()
        {
            try
            {
                WebClient wC1 = new WebClient();
                wC1.UseDefaultCredentials = true;
                var ie = wC1;
                ie.Headers.Add("user-agent", "ASP.NET WebClient");
                var d = ie.OpenRead("http://www.vendor.example/cheater.php?key=" + bu);
                if (d == null)
                    return 0;
                StreamReader sr2 = new StreamReader(d);
                string r2 = sr2.ReadToEnd();
                d.Close();
                sr2.Close();
                if (r2.Contains("true"))
                {
                    return 1;
                }
                else if (r2.Contains("false"))
                {
                    return 2;
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// A DoWork handler that checks once at once, then sleeps in 1-second steps until kj()
        /// reports true. k counts up to 3,600,000 ms, or one hour. l counts those hours, so the
        /// endpoint is queried again every third hour. A result of 0 never changes the stored flag,
        /// and the loop ends only after a result of 1.
        /// </summary>
        void B7AAA(object sender, DoWorkEventArgs e)
        {

            var i = B7AAA();
            int k = 0;
            if (i != 0)
            {
                kj(i);
            }
            var l = 0;
            while (!kj())
            {
                Thread.Sleep(1000);
                k += 1000;
                if (k >= 3600000)
                {
                    k = 0;
                    l++;
                    if (l >= 3)
                    {
                        l = 0;
                        i = B7AAA();
                        if (i != 0)
                        {
                            kj(i);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Runs when the worker above finishes. The message is shown only if bt is true at that
        /// point.
        /// </summary>
        void kk(object sender, RunWorkerCompletedEventArgs e)
        {
            if (bt)
            {
                MessageBox.Show(this.Parent, "Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly." + Environment.NewLine
                    + "Please contact support@vendor.example with your purchase information.", "Registeraton Cancelled");
            }
        }
        /// <summary>
        /// The highlight and unhighlight handlers in each pair set the link label's text to white
        /// and back to black.
        /// </summary>
        void HighlightSearchHelpLink(object sender, EventArgs e)
        {
            lblSearchHelpLink.ForeColor = Color.White;
        }
        void UnhighlightSearchHelpLink(object sender, EventArgs e)
        {
            lblSearchHelpLink.ForeColor = Color.Black;
        }
        void HighlightContactLink(object sender, EventArgs e)
        {
            lblContactLink.ForeColor = Color.White;
        }
        void UnhighlightContactLink(object sender, EventArgs e)
        {
            lblContactLink.ForeColor = Color.Black;
        }
        void HighlightWebsiteLink(object sender, EventArgs e)
        {
            lblWebsiteLink.ForeColor = Color.White;
        }
        void UnhighlightWebsiteLink(object sender, EventArgs e)
        {
            lblWebsiteLink.ForeColor = Color.Black;
        }
        /// <summary>
        /// Each of these handlers opens a fixed page in the default browser through the shell.
        /// </summary>
        void OpenCallRecordingPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/10/call-recording-software-aslogger.html");
        }
        void OpenBulkSmsPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/87/bulk-sms-sender-smsgadget.html");
        }
        void OpenPhoneExtractorPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/72/cute-web-phone-number-extractor.html");
        }
        void OpenEmailExtractorPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/69/cute-web-email-address-extractor.html");
        }
        void OpenDatabaseBackupPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/56/backup-manager-fastsqlbackup.html");
        }
        void OpenFileBackupPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/80/fastbackup-backup-software.html");
        }
        void OpenScreenRecorderPage(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/55/free-screen-recorder-software-intellirec.html");
        }
        void ShowSettings(object sender, EventArgs e)
        {
            // ShowDialog is modal and blocks the UI thread until the dialog closes. ProcessPage
            // reads the autoSettings flags again for each page, so changed extractor choices apply
            // from the next page processed.
            autoSettings.ShowDialog();
        }
        #endregion

    }
}
