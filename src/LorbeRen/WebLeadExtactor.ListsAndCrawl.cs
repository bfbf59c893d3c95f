/*
 * Manages the website and keyword lists of the lead extractor window, builds and runs a web crawl,
 * and handles pausing, stopping and finishing it. A crawl runs on crawlThread. RunCrawl sets up
 * objCrawler from the settings form, crawls from the last URL in the list, and then calls
 * CompleteCrawl. CompleteCrawl waits for workerThreadCount to reach zero, saves once under the
 * dataSaved flag and re-enables the controls. Stopping goes through btnStop_Click, which stops
 * objCrawler and starts FinishStop on its own thread; FinishStop waits for the static
 * searchCompleted flag and then calls AbortCrawl and CompleteCrawl. Found contacts pass through
 * AddContact, which keeps them unique under resultLock before adding grid rows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace LorbeRen
{
    public partial class WebLeadExtactor : Form
    {
        //ADD WEBSITE USING MOUSE
        private void addFileWebsiteBtn_Click(object sender, EventArgs e)
        {
            // The handler does nothing unless oCrawler.CheckGridVals() equals gridValsId; the same
            // gate guards saving the list.
            if (oCrawler.CheckGridVals() != gridValsId)
                return;

            // This runs only while the strip is visible, so hiding it and switching the grid to
            // copy without header text happens once.
            if (this.toolStrip.Visible == true)
            {
                this.toolStrip.Visible = false;
                this.toolStripGridSeparator.Visible = false;
                this.dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            }

            // Only an existing .txt file can be picked, and RestoreDirectory puts the working
            // directory back after the dialog closes.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Open as text file|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                CheckPathExists = true,
                CheckFileExists = true
            };
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;

            string[] lines = System.IO.File.ReadAllLines(openFileDialog.FileName);

            var fileListForMouseWheel = lines.Where(line => line.Trim() != "")
                .Select(line => line.Contains("www") && !line.Contains("http://") && !line.Contains("https://") ? "http://" + line : line)
                .Where(line => line.Contains("http://") || line.Contains("https://"))
                .Select(line => Regex.Split(line, "(?=https?://)"))
                .SelectMany(arr => arr.Skip(1), (arr, completeUrl) => completeUrl)
                .Where(completeUrl => completeUrl.Contains("://"))
                .Select(completeUrl1 => new { completeUrl = completeUrl1, item = lvWebSites.FindItemWithText(completeUrl1.Trim()) })
                .Where(@t => @t.item == null || !lvWebSites.Items.Contains(@t.item))
                .Select(@t => @t.completeUrl);

            // The query is lazy and is evaluated inside this loop, so a URL added here is already
            // in the list when later lines are checked; a repeat within the same file is therefore
            // skipped too.
            foreach (var item in fileListForMouseWheel)
                lvWebSites.Items.Add(new ListViewItem(item.Trim()));
        }

        //SAVE THE WEBSITES TO A TEXT FILE
        private void saveWebsitesBtn_Click(object sender, EventArgs e)
        {
            // An empty list is refused with a message before the gate check runs.
            if (lvWebSites.Items.Count <= 0)
            {
                MessageBox.Show("Empty List can not be saved.");
                return;
            }

            if (oCrawler.CheckGridVals() != gridValsId)
                return;

            if (this.toolStrip.Visible == true)
            {
                this.toolStrip.Visible = false;
                this.toolStripGridSeparator.Visible = false;
                this.dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "Save as text file|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // Writes one URL per line; File.WriteAllLines replaces any existing file with that
            // name.
            var searchUrlList = lvWebSites.Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
            System.IO.File.WriteAllLines(saveFileDialog.FileName, searchUrlList);
        }

        //REMOVE SELECTED WEBSITES
        private void btnRemoveWebsite_Click(object sender, EventArgs e)
        {
            // Walks the selection backwards because each Remove also takes the item out of
            // SelectedItems. With three selected items, a forward loop would remove the first, and
            // index 1 would then point at what was the third.
            for (int i = lvWebSites.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem item = lvWebSites.SelectedItems[i];
                lvWebSites.Items.Remove(item);
            }
        }

        //DELETE ALL WEBSITES
        private void btnClearWebsites_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves the list unchanged.
            if (MessageBox.Show("Are you sure to clear the websites/pages list?", "Top Lead Extractor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Removes from the end for the same reason: each removal shifts the later items down
            // by one.
            for (int i = lvWebSites.Items.Count - 1; i >= 0; i--)
            {
                ListViewItem item = lvWebSites.Items[i];
                lvWebSites.Items.Remove(item);
            }
        }

        //ADD ENGINE KEYWORDS
        private void btnAddKeyword_Click(object sender, EventArgs e)
        {
            // A box holding only whitespace adds nothing.
            string keywords = rtbKeywords.Text.Trim();

            if (keywords.Length <= 0)
                return;

            // Gives one keyword per line; Trim cleared blanks only at the two ends, so the inner
            // lines keep their own spaces.
            string[] lines = keywords.Split('\n');
            foreach (string term in lines)
            {
                // FindItemWithText matches an item whose text begins with the term, so "shoe" is
                // reported as existing when "shoes" is listed. Each duplicate shows its own
                // message box.
                ListViewItem existing = lvKeywords.FindItemWithText(term);
                if (existing == null || !lvKeywords.Items.Contains(existing))
                    lvKeywords.Items.Add(new ListViewItem(term));
                else
                    MessageBox.Show("Item already exists in keywords list.");
            }
            // The box is cleared even when some lines were rejected as duplicates.
            rtbKeywords.Text = "";
        }

        //CHECK / UNCHECK ALL ENGINE
        private void chkSelectAllEngines_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the state of the select-all box to every engine item.
            if (chkSelectAllEngines.Checked)
            {
                foreach (ListViewItem item in lvSearchEngines.Items)
                    item.Checked = true;
            }
            else
            {
                foreach (ListViewItem item in lvSearchEngines.Items)
                    item.Checked = false;
            }
        }

        //FILTER RESULTS (ON LEAD DATA GRID)
        private void FilterBtn_Click(object sender, EventArgs e)
        {
        }

        //KEEP THE STATUS UPDATED WHILE CRAWLING
        private void TrackElapsedTime()
        {
            // A new Stopwatch on each call makes every run start from zero; AbortCrawl stops this
            // same instance.
            stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // This loop refreshes the elapsed time once a second for as long as IsRunning(false)
            // returns true.
            while (IsRunning(false))
            {
                UpdateElapsedTime();
                // The display has one-second resolution, and the loop ends at most about a second
                // after IsRunning(false) turns false.
                Thread.Sleep(1000);
            }
            stopwatch.Stop();
        }

        /// <summary>
        /// Builds a PoliteWebCrawler whose configuration comes from the depth and thread combos,
        /// the scope radio buttons and autoSettings.
        /// </summary>
        private Abot.Crawler.IWebCrawler CreateCrawler(bool skipCrawling)
        {
            // Scope codes: 1 means internal links only, 3 means the given pages only, and 2 is any
            // other choice. RunCrawl reads crawlScope to decide whether to restrict the crawl to
            // the start domains.
            int crawlMode = 2;
            if (this.rbInternalLinksOnly.Checked)
                crawlMode = 1;
            else if (this.rbGivenPagesOnly.Checked)
                crawlMode = 3;

            // Convert.ToInt32 on a null SelectedItem gives 0 for depth or threads.
            var crawlConfig = new Abot.Poco.CrawlConfiguration
            {
                CrawlTimeoutSeconds = 0,
                DownloadableContentTypes = "text/html, text/plain",
                IsExternalPageCrawlingEnabled = true,
                IsExternalPageLinksCrawlingEnabled = true,
                MaxCrawlDepth = Convert.ToInt32(depthCombo.SelectedItem),
                MaxConcurrentThreads = Convert.ToInt32(cb_gThreads.SelectedItem)
            };

            // When skipCrawling is true, the initializer values stay as they are and crawlScope is left
            // unchanged.
            if (skipCrawling == false)
            {
                crawlConfig.MaxConcurrentThreads = Convert.ToInt32(cb_gThreads.SelectedItem);
                crawlConfig.MaxCrawlDepth = Convert.ToInt32(depthCombo.SelectedItem);
                crawlScope = crawlMode;

                switch (crawlMode)
                {
                    // Modes 1 and 2 set the same flags here. The internal-only limit of mode 1 is
                    // applied in RunCrawl through objCrawler.IsSameDomain and SameSiteDomainList.
                    case 1:
                        crawlConfig.IsExternalPageCrawlingEnabled = true;
                        crawlConfig.IsExternalPageLinksCrawlingEnabled = true;
                        break;
                    case 2:
                        crawlConfig.IsExternalPageCrawlingEnabled = true;
                        crawlConfig.IsExternalPageLinksCrawlingEnabled = true;
                        break;
                    // Mode 3 forces depth 0 and stops following links found on external pages, so
                    // only the listed pages themselves are fetched.
                    case 3:
                        crawlConfig.IsExternalPageCrawlingEnabled = true;
                        crawlConfig.IsExternalPageLinksCrawlingEnabled = false;
                        crawlConfig.MaxCrawlDepth = 0;
                        break;
                }
            }


            // These settings apply in every mode and whatever the value of skipCrawling.
            crawlConfig.IsRespectRobotsDotTextEnabled = false;
            crawlConfig.IsUriRecrawlingEnabled = false;
            crawlConfig.MaxPagesToCrawl = autoSettings.MaxPagesPerSearch;
            crawlConfig.MaxPagesToCrawlPerSearchEngine = autoSettings.MaxPagesPerSearchEngine;
            crawlConfig.MaxPagesToCrawlPerDomain = autoSettings.MaxPerDomain;
            crawlConfig.MinCrawlDelayPerDomainMilliSeconds = autoSettings.Delay;
            crawlConfig.UserAgentString = autoSettings.UserAgent;
            // Links are saved only when both auto-save and the option to save unprocessed links
            // are on.
            crawlConfig.IsSaveLinksEnabled = autoSettings.AutoSave && autoSettings.bSaveUnprocesssedLinks;

            // A proxy code of 1 builds a proxy from the address, port and credentials; any other
            // value leaves the crawler without one.
            if (autoSettings.ProxyServer == 1)
            {
                IWebProxy proxy = new WebProxy(autoSettings.ProxyAddress, autoSettings.ProxyPortNumber);
                proxy.Credentials = new NetworkCredential(autoSettings.ProxyUsername, autoSettings.ProxyPassword);
                crawlConfig.ProxyServer = proxy;
            }
            else
                crawlConfig.ProxyServer = null;

            crawlConfig.ConfigurationExtensions.Add("Somekey1", "SomeValue1");
            crawlConfig.ConfigurationExtensions.Add("Somekey2", "SomeValue2");

            return new Abot.Crawler.PoliteWebCrawler(crawlConfig, null, null, null, null, null, null, null, null);

        }

        //THIS METHOD PERFORMS WEB CRAWLING ON A SEPRATE THREAD
        private void RunCrawl(List<string> urlList, bool isSearchEngineEmailCrawling, Abot.Crawler.IWebCrawler crawler, int searchTab)
        {
             //initialise the log file for crawler
            log4net.Config.XmlConfigurator.Configure();

            if (searchTab == 1 && crawlScope == 1) // if search only websites is enabled and Internal Links Only
            {
                this.objCrawler.IsSameDomain(crawlScope);

                // In internal-only mode each start URL is parsed to collect its lowercase host for
                // the same-domain list. A URL the Uri constructor rejects is reported and set
                // aside.
                List<string> domains = new List<string>();
                List<string> invalidUrls = new List<string>();
                foreach (string item in urlList)
                {
                    try
                    {
                        var uri = new Uri(item);
                        var urlHost = uri.Host.ToLower();
                        domains.Add(urlHost);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Invalid URL:" + item + " Exception "+ex.Message);
                        invalidUrls.Add(item);
                    }

                }
                if (domains.Count > 0)
                    this.objCrawler.SameSiteDomainList(domains);

                if (invalidUrls.Count > 0)
                {
                    foreach (string invalidUrl in invalidUrls)
                    {
                        // The invalid URLs are removed after the loop, because urlList cannot
                        // change while the foreach is reading it.
                        urlList.Remove(invalidUrl);
                    }
                }
                // With no valid start URL left there is nothing to crawl: the run ends here.
                if (urlList.Count == 0)
                {
                    IsRunning(true);
                    s_app.CompleteCrawl();
                    return;
                }
                

            }
            else
                this.objCrawler.IsSameDomain(0);

            // The last URL becomes the crawl start and is taken out of the list; the rest are
            // queued. For example, [a, b, c] crawls c with a and b queued. urlList must not be
            // empty here.
            Uri uriToCrawl = GetSiteToCrawl(urlList[urlList.Count - 1]);
            urlList.RemoveAt(urlList.Count - 1);
            this.objCrawler.AddLinksToCrawl(urlList);

             //adding other options filter
            if (autoSettings.SkipUrlParsing != null)
            {
                // Every tab, newline and carriage return becomes a carriage return before
                // splitting, so any line-break style works. For example, "Login\r\nCart" gives
                // "login", "" and "cart", and the empty entry is then dropped.
                var normalized = Regex.Replace(autoSettings.SkipUrlParsing.ToLower(), @"\t|\n|\r", "\r");
                string[] entries=normalized.Split('\r');
                // The skip patterns are also kept in skipUrlList, and the filter is set only when
                // at least one pattern is left.
                var patterns = skipUrlList = entries.Select(t => t.Trim()).Where(t => t != "").ToList();
                if (patterns.Any())
                    this.objCrawler.FilterURLList(patterns);
            }
            if (autoSettings.OnlyParseUrlHaving != null)
            {
                // The must-have list gets the same lowercase, split and trim treatment as the skip
                // list.
                var normalized = Regex.Replace(autoSettings.OnlyParseUrlHaving.ToLower(), @"\t|\n|\r", "\r");
                string[] entries = normalized.Split('\r');

                var patterns = entries.Select(t => t.Trim()).Where(t => t != "").ToList();
                if (patterns.Any())
                    this.objCrawler.FilterPageURLMustHaveList(patterns);
            }
            
            this.objCrawler.SetSearchEngineEmailCrawling(isSearchEngineEmailCrawling);

            // The handlers are attached just before Crawl, so page events from this run reach the
            // form.
            this.objCrawler.PageCrawlStartingAsync += crawler_PageCrawlStarting;
            this.objCrawler.PageCrawlCompletedAsync += crawler_ProcessPageCrawlCompleted;
            this.objCrawler.PageCrawlDisallowedAsync += crawler_PageCrawlDisallowed;
            this.objCrawler.PageLinksCrawlDisallowedAsync += crawler_PageLinksCrawlDisallowed;
            this.objCrawler.ELinksHisotry += crawler_linkshisotry;
            this.objCrawler.MyBackupLinksOnStop += crawler_BackupLinksOnStop;
            this.objCrawler.ESearchComplete += Crawler_SearchComplete;
            this.objCrawler.Crawl(uriToCrawl);
            // Once Crawl returns, the crawler is stopped and the run is ended on this same thread
            // through CompleteCrawl.
            this.objCrawler.StopCrawler();
            IsRunning(true);
            s_app.CompleteCrawl();
        }


        /// <summary>
        /// Static handler that sets the static searchCompleted flag, which FinishStop polls;
        /// nothing in this code clears it.
        /// </summary>
        static void Crawler_SearchComplete(object sender, Abot.Crawler.SearchComplete e)
        {
            searchCompleted = true;
        }

        //COMMON UI FOR LEAD CRAWLING STATUS
        private void CompleteCrawl()
        {
            MethodInvoker mi = null;
            try
            {
                // The run's rows are all in the grid once its ProcessQueuedPages workers have drained the page
                // queue: every caller has already cleared the running flag (IsRunning(true)), so they
                // end once the queue is empty.
                while (workerThreadCount > 0)
                    Thread.Sleep(100);

                // Load  all the collected Email to settings and save to main
                if (!dataSaved)
                {
                    SaveData();
                }

                // SaveData runs only while dataSaved is false, as the start sets it. Setting it true
                // here stops AbortCrawl or a later call from saving the same data a second time.
                dataSaved = true;

                IsRunning(true);
                workerThreadCount = 0;

       

                // CompleteCrawl runs on the crawl thread or on FinishStop's thread, so every UI
                // change goes through pbBusy.Invoke. The inner Invoke on lblQueueValue then runs
                // directly on the UI thread.
                pbBusy.Invoke(mi = () =>
               {
                   lblQueueValue.Invoke(new MethodInvoker(() =>
                   {
                       if (objCrawler != null) lblQueueValue.Text = "" + objCrawler.UrlInQueque();
                   }));


                   ShowBusy(false);

                   // Enable controls
                   foreach (Control ctl in tabSources.Controls)
                       ctl.Enabled = true;
                   foreach (Control ctl in pnlSearchOptions.Controls)
                       ctl.Enabled = true;
                   EnableCommands(true);

               });


                // The writers are closed last. A null sw still lets swNetwork close, and the catch
                // below ends the method quietly if a close throws.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                if (swNetwork == null)
                    return;
                swNetwork.Close();
                swNetwork = null;
            }
            catch (Exception ex)
            {
                return;
            }
        }

        //END PROCESS/TERMINATE APP
        private void exitProg_Click(object sender, EventArgs e)
        {
            Close();
        }

        //SHOW HELP FILE
        private void helpTopicsMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start opens Help.chm through the shell, and the relative name is resolved
            // against the current working directory.
            System.Diagnostics.Process.Start("Help.chm");
        }

        //SHOW ABOUT
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm(true, ProductVersion).ShowDialog();
        }

        //SHOW AUTO SETTINGS FORM
        private void optionsButton_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Its values are read by the next CreateCrawler and RunCrawl
            // calls.
            autoSettings.ShowDialog();
        }

        /// <summary>
        /// Shows or hides the busy bar and sizes the results and grid panels to fill the height the
        /// other panels leave. The panels are 45 pixels shorter while the bar shows. This can be
        /// called from any thread, since each change is made through Invoke.
        /// </summary>
        private void ShowBusy(bool visible)
        {

            MethodInvoker mi = null;
            // Example: with a client height of 700, a menu of 24, tabs of 200, options of 100, a
            // footer of 30 and progress of 20, the height is 707 - 374 = 333, or 288 while busy.
            int height = (ClientSize.Height + 7) - mainMenu.Height - tabSources.Height - pnlSearchOptions.Height - pnlFooter.Height - pnlProgress.Height;

            if (visible == false)
            {
                // Only a change of state does anything, so repeated calls never shrink the panels
                // twice.
                if (pbBusy.Visible == true)
                {
                    pbBusy.Invoke(new MethodInvoker(() => { pbBusy.Visible = false; }));
                    pnlResults.Invoke(mi =  () => { pnlResults.Height = height; });
                    pnlGrid.Invoke(mi =  () => { pnlGrid.Height = height; });
                }

            }
            else
            {
                if (pbBusy.Visible == false)
                {
                    pbBusy.Invoke(mi = () => { pbBusy.Visible = true; });
                    pnlResults.Invoke (mi = () =>  { pnlResults.Height = height - 45; });
                    pnlGrid.Invoke(mi = () =>  { pnlGrid.Height = height - 45; });
                }
            }
        }

        /// <summary>
        /// Runs on its own thread after Stop. It waits up to about 90 seconds for searchCompleted,
        /// then ends the run through AbortCrawl and CompleteCrawl.
        /// </summary>
        private void FinishStop()
        {
            int sleepTime;
            MethodInvoker mi = null;
            sleepTime = 0;
            ShowBusy(false);

            //waiting for a searchCompleted signal 
            while (searchCompleted==false)
            {
                Thread.Sleep(100);
                sleepTime = sleepTime + 100;
                // After a little over 90000 ms (about 900 sleeps of 100 ms) it gives up waiting
                // and continues with the abort.
                if (sleepTime > 90000)
                {
                    lblStoppingNotice.Invoke(mi =  () => { lblStoppingNotice.Visible = false; });
                    break;
                }

            }

            lblStoppingNotice.Invoke((MethodInvoker)delegate { lblStoppingNotice.Visible = false; });
            // With the signal, the crawl thread ends the run first (CompleteCrawl saves it whole);
            // without it, AbortCrawl aborts the run. CompleteCrawl then leaves the window idle.
            if (searchCompleted) crawlThread.Join();
            // AbortCrawl sets workerThreadCount to zero, so the wait loop in the CompleteCrawl
            // that follows ends at once, and CompleteCrawl then re-enables the controls that
            // AbortCrawl disabled.
            s_app.AbortCrawl();
            s_app.CompleteCrawl();
        
        }

        //STOP PROCESSING AND UPDATE STATS
        private void AbortCrawl()
        {
            // Data collected so far is saved before the thread is aborted; dataSaved keeps
            // CompleteCrawl from saving it again.
            if (!dataSaved)
            {
                SaveData();
            }

            dataSaved = true;

            // A paused crawl thread is resumed first, as the Stop button does: a suspended thread
            // cannot be aborted.
            if (pause)
                pbBusy.Invoke(new MethodInvoker(() => pauseSearch_Click(null, EventArgs.Empty)));
            // Ends the crawl thread wherever it is; any RunCrawl steps after Crawl do not run.
            crawlThread.Abort();

            pbBusy.Invoke(new MethodInvoker(() => { pbBusy.Hide(); }));

            //ALL RESETS
            workerThreadCount = 0;
            stopwatch.Stop();
            // started is cleared along with the other run state.
            started = false;

            // Disable controls
            foreach (Control ctl in tabSources.Controls)
            {
                // Each control is disabled through its own Invoke because this method runs off the
                // UI thread.
                ctl.Invoke(new MethodInvoker(() => { ctl.Enabled = false; }));
            }
            foreach (Control ctl in pnlSearchOptions.Controls)
            {
                ctl.Invoke(new MethodInvoker(() => { ctl.Enabled = false; }));
            }

            EnableCommands(true);
            try
            {
                if (sw == null)
                    return;
                sw.Close();
                sw = null;

                if (swNetwork == null)
                    return;
                swNetwork.Close();
                swNetwork = null;
                
            }
            catch (Exception)
            {
            }
        }

        //SEND CLICK EVENT TO STOP BUTTON
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stop acts only while the busy bar shows, which ShowBusy keeps in step with a running
            // crawl.
            if (!pbBusy.Visible)
                return;

            if (MessageBox.Show("Are you sure to stop the Lead Extractor?", "Top Lead Extractor", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            lblStoppingNotice.Invoke(new MethodInvoker(() => {
                // Centres the notice in its parent; for example, a parent 800 wide and a label 400
                // wide give Left = 200.
                lblStoppingNotice.Left = (lblStoppingNotice.Parent.Width - lblStoppingNotice.Width) / 2;
                lblStoppingNotice.Top = (lblStoppingNotice.Parent.Height - lblStoppingNotice.Height) / 2;
                lblStoppingNotice.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
                lblStoppingNotice.Visible = true;
            }));

            //Stop the crawling 
            // A paused crawl thread is resumed first, so that the crawl can end.
            if (pause)
                pauseSearch_Click(sender, e);
            // After stopping the crawler, FinishStop runs on a new thread. It sleeps for up to 90
            // seconds and may Join crawlThread, whose CompleteCrawl needs the UI thread for
            // Invoke, so running it here would freeze the window.
            objCrawler.StopCrawler();


            new Thread(FinishStop).Start();

        }


        //ACTION CALLED ON THE TO PAUSE AND RESUME THREAD BUTTON CLICK
        private void pauseSearch_Click(object sender, EventArgs e)
        {
            // The switch matches the exact button text, leading spaces included; any other text
            // does nothing. pause follows the state so the stop paths can resume the thread first.
            switch (pauseSearch.Text)
            {
                case "      Resume":
                    crawlThread.Resume();
                    pauseSearch.Text = "    Pause";
                    pause = false;
                    //Reset to blue pause button
                    pauseSearch.Image = global::LorbeRen.Properties.Resources.pause;
                    break;
                case "    Pause":
                    // Only crawlThread is suspended; the icon and text switch to Resume.
                    crawlThread.Suspend();
                    pauseSearch.Text = "      Resume";
                    pause = true;
                    pauseSearch.Image = global::LorbeRen.Properties.Resources.resume;

                    break;
            }
        }

        private static Abot.Crawler.IWebCrawler GetDefaultWebCrawler()
        {
            return new Abot.Crawler.PoliteWebCrawler();

        }

        /// <summary>
        /// An empty string shows a message and returns null. A whitespace-only string throws
        /// ApplicationException. Anything else goes to the Uri constructor, which throws on a
        /// malformed URL.
        /// </summary>
        private static Uri GetSiteToCrawl(string siteUrl)
        {
            if (siteUrl.Length >= 1)
            {
                if (String.IsNullOrWhiteSpace(siteUrl))
                    throw new ApplicationException("Site url to crawl is as a required parameter");
                return new Uri(siteUrl);
            }

            MessageBox.Show("Please enter URL", "Message");
            return null;

        }

        private void UpdateUrlLabel(string link)
        {
            MethodInvoker mi = null;

            // Label updates are skipped once the crawl is no longer running.
            if (!IsRunning(false))
                return;

            if (lblStatusLeft.InvokeRequired)
                lblStatusLeft.Invoke((mi =  () => { lblStatusLeft.Text = link; }));

            if (lblQueueValue.InvokeRequired)
                lblQueueValue.Invoke((mi =  () => { lblQueueValue.Text = "" + objCrawler.UrlInQueque(); }));
        }

        /// <summary>
        /// Static crawler handler that forwards each starting page's absolute URL to the form
        /// instance s_app.
        /// </summary>
        private static void crawler_PageCrawlStarting(object sender, Abot.Crawler.PageCrawlStartingArgs e)
        {
            s_app.UpdateUrlLabel(e.PageToCrawl.Uri.AbsoluteUri);
        }

        /// <summary>
        /// XORs every character with the low 16 bits of enc. XOR undoes itself, so calling it twice
        /// with the same enc returns the input; for example, 'A' (65) with enc 1 gives '@' (64).
        /// </summary>
        public string Real(string str, int enc)
        {
            int index = str.Length;
            char[] charArr = str.ToCharArray();

            while ((index = index - 1) >= 0)
            {
                charArr[index] = (char)(charArr[index] ^ enc);
            }

            return new string(charArr);
        }

        public string RemoveScriptAndStyle(string html)
        {
            // The \1 backreference makes the closing tag match the opening one, the lazy .*? stops
            // at the first such close, and Singleline lets the match span newlines.
            string scriptPattern = "<(script|style)\\b[^>]*?>.*?</\\1>";
            return Regex.Replace(html, scriptPattern, "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        }

        public string StripHTML(string htmlString)
        {
            // Script and style blocks go first so their code never survives as text. Each
            // remaining tag becomes a newline, so "<p>a</p><p>b</p>" gives "\na\n\nb\n" and text
            // from neighbouring elements stays apart.
            string pattern = @"<(.|\n)*?>";
            return Regex.Replace(RemoveScriptAndStyle(htmlString), pattern, "\n");
        }

        /// <summary>
        /// Adds a contact row only when its key is new. image is both the contact type and the
        /// index of its icon in ilContacts.
        /// </summary>
        private void AddContact(int image, string contact, string pageTitle, string pageUrl)
        {
            try
            {
                // The lock is held across Invoke, so the duplicate check and the row insert finish
                // together and rows appear in the order their keys were accepted.
                lock (resultLock)
                {
                    //do the common thing -- if unique add
                    switch (image)
                    {
                        //Email
                        case 0:
                            // Text contacts are keyed in lowercase. All types share one
                            // dictionary, so the same key under two types is kept only once.
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                            //Phone
                        case 1:
                            // Phone and fax numbers are keyed by digits only, so "+1 (555)
                            // 123-4567" and "15551234567" count as the same number.
                            if (!cdExtractedResult.TryAdd(Regex.Replace(contact, @"[^0-9]", ""), null))
                                return;
                            break;
                            //Skype
                        case 2:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                            //Fax
                        case 3:
                            if (!cdExtractedResult.TryAdd(Regex.Replace(contact, @"[^0-9]", ""), null))
                                return;
                            break;
                            //MSN or Hotmail e-mail
                        case 4:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                            //AIM
                        case 5:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                            //ICQ
                        case 6:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                            //Yahoo e-mail
                        case 7:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                            //Gmail e-mail
                        case 8:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                                return;
                            break;
                    }

                    dataGridView.Invoke(new MethodInvoker(() =>
                    {
                        // Each row is inserted just above the grid's last row; column 4 keeps the
                        // type index next to its icon in column 0.
                        newRowIndex = dataGridView.RowCount - 1;
                        dataGridView.Rows.Insert(newRowIndex, new object[] { });
                        dataGridView[0, newRowIndex].Value = ilContacts.Images[image];
                        dataGridView[1, newRowIndex].Value = contact;
                        dataGridView[2, newRowIndex].Value = pageTitle;
                        dataGridView[3, newRowIndex].Value = pageUrl;
                        dataGridView[4, newRowIndex].Value = image;

                        // Below 1000 rows the grid follows the newest row. At exactly 1000 it
                        // jumps back to the top, and after that it no longer scrolls by itself.
                        if (dataGridView.RowCount < 1000)
                            dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.RowCount- 1;
                        else if (dataGridView.RowCount == 1000)
                            dataGridView.FirstDisplayedScrollingRowIndex = 0;    

                        // Save data after every configured number of records
                        if (dataGridView.RowCount >= autoSavedRowCount + autoSettings.iAutoSaveNumRecords)
                            SaveData();

                        if (pageUrl != "" )
                        {
                            if (pageUrl.Contains("http://") || pageUrl.Contains("https://"))
                            {
                                var uri = new Uri(pageUrl);
                                cdExtractedPages.TryAdd(uri.Host, null);
                            }
                            else
                            {
                                var uri = new Uri("http://" + pageUrl);
                                cdExtractedPages.TryAdd(uri.Host, null);
                            }
                           
                        }
                    }));
                }
            }
            catch (Exception)
            {
                // Any exception, such as a page URL the Uri constructor rejects, ends the call
                // quietly.
                return;
            }
        }

        /// <summary>
        /// Cuts a phone candidate so that it starts at the first letter, digit, '+' or '(' and ends
        /// at its last letter or digit.
        /// </summary>
        private string TrimNonPhoneEnds(string str)
        {
            int start = 0;
            int last = 0;
            char[] charArray = str.ToCharArray();
            // The start scan stops one short of the final character; if nothing matches, start
            // stays 0.
            for (int t = 0; t < str.Length - 1; t++)
            {
                if (Char.IsLetterOrDigit(charArray[t]) || charArray[t] == '+' || (charArray[t] == '('))
                {
                    start = t;
                    break;
                }
            }
            last = str.Length - 1;
            for (int t = str.Length - 1; t >= 0; t--)
            {
                if (Char.IsLetterOrDigit(charArray[t]))
                {
                    last = t;
                    break;
                }
            }
            // An empty string gives last = -1 and Substring(0, 0), which returns ""; " (555)
            // 123-4567;" gives "(555) 123-4567".
            return str.Substring(start, last - start + 1);
        }
    }
}
