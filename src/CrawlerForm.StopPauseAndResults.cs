/*
 * Controls a background crawl thread through stop, pause and resume, and filters and records the
 * leads it finds. A toolbar stop calls the crawler's StopCrawler, then a background thread polls
 * StopRequested for up to 90 seconds before CompleteStop aborts the crawl thread and re-enables
 * the tabs. A stop raised from a browser goes through HardStop and FinishStop instead. Pause and
 * resume suspend and resume crawlThread directly and change the action button text, which
 * OnPauseResumeClick later reads to pick the next action. Found values go through AddResult, which
 * drops duplicates via foundValues before updating the grid on the UI thread; digit-count and URL
 * term checks use options and the term lists.
 */
using Abot.Crawler;
using Abot.Poco;
using LorbeRen.Properties;
using CefSharp;
using CefSharp.WinForms;
using HtmlAgilityPack;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
    /// <summary>
    /// Runs the whole shutdown inside one Invoke on the UI thread, so the nested Invoke calls below
    /// run inline on that same thread. Setting StopRequested ends the polling loop in
    /// WaitForCrawlerStop. Any exception silently skips the remaining steps.
    /// </summary>
    private void FinishStop()
    {
        try
        {
            this.Invoke(new MethodInvoker(() =>
            {
                // When stoppedFromBrowser is set, as StopCrawlFromBrowser does, this call is skipped.
                if (!ProgressPanel.Visible && !stoppedFromBrowser)
                {
                    SaveProgress();
                }
                StopRequested = true;
                stopStarted = true;
                // IsFinished is set right after, so a second stop does not save progress again.
                if (!IsFinished)
                {
                    SaveProgress();
                }
                IsFinished = true;
                try
                {
                    // The second call runs only when the first returns true and monitorThread is
                    // running. Failures here are swallowed so the rest of the shutdown still runs.
                    if (CheckRunning(false) && monitorThread != null && (monitorThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Running)
                    {
                        CheckRunning(true);
                    }
                }
                catch
                {
                }
                statusTextBox.Invoke(new MethodInvoker(() => { statusTextBox.Visible = false; }));
                PageCounter = 0;
                // The writer is nulled after closing, so CompleteStop later sees null and does not
                // close it a second time.
                if (resultsWriter != null)
                {
                    resultsWriter.Close();
                    resultsWriter = null;
                }
                ShowProgressPanel(false);
                mainTabs.Invoke(new MethodInvoker(() =>
                {
                    foreach (Control control in mainTabs.Controls)
                    {
                        control.Enabled = true;
                    }
                }));
                ProgressPanel.Invoke(new MethodInvoker(() => { ProgressPanel.Visible = false; }));
                this.Invoke(new MethodInvoker(() => { SetBusyState(true); }));
                if (crawler != null)
                {
                    try
                    {
                        // A return of -1 leaves CaptureCount and the label untouched. Any value
                        // below 100 is shown as 0: for example, 42 displays "0" and 250 displays
                        // "250".
                        queuedUrlCount = crawler.UrlInQueque(true);
                        if (queuedUrlCount != -1L)
                        {
                            CaptureCount = queuedUrlCount;
                            if (queuedUrlCount < 100L)
                            {
                                linksCountLabel.Invoke(new MethodInvoker(() => { linksCountLabel.Text = 0.ToString(); }));
                            }
                            else
                            {
                                linksCountLabel.Invoke(new MethodInvoker(() => { linksCountLabel.Text = queuedUrlCount.ToString(); }));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }));
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The options dialog is modal. Like the other handlers here, a failure is reported in a
    /// MessageBox made of two UiStrings prefixes, the stack trace and the exception source, and is
    /// not rethrown.
    /// </summary>
    private void OnOptionsClick(object sender, EventArgs e)
    {
        try
        {
            options.ShowDialog();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1033 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    private void OpenHelpTarget(object sender, EventArgs e)
    {
        try
        {
            // Starts the target named by the UiStrings.HelpUrl value through the shell.
            Process.Start(UiStrings.HelpUrl);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1034 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    private void OnExitClick(object sender, EventArgs e)
    {
        try
        {
            Close();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1035 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    private void OnAboutClick(object sender, EventArgs e)
    {
        try
        {
            // The dialog receives the simple-mode flag and a UiStrings value.
            AboutForm dialog = new AboutForm(IsSimpleMode, UiStrings.ProgramVersion);
            dialog.ShowDialog();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1036 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Shows or hides ProgressPanel and statusTextBox together, and acts only when the panel's
    /// visibility would actually change. Repeated calls therefore do nothing except the
    /// statusBarPanel refresh, which always runs.
    /// </summary>
    private void ShowProgressPanel(bool show)
    {
        try
        {
            if (!show)
            {
                if (ProgressPanel.Visible)
                {
                    ProgressPanel.Invoke(new MethodInvoker(() => { ProgressPanel.Visible = false; }));
                    statusTextBox.Invoke(new MethodInvoker(() => { statusTextBox.Visible = false; }));
                }
            }
            else if (!ProgressPanel.Visible)
            {
                ProgressPanel.Invoke(new MethodInvoker(() => { ProgressPanel.Visible = true; }));
                // Bringing the panel to the front keeps it above the tab contents it overlays.
                ProgressPanel.Invoke(new MethodInvoker(() => { ProgressPanel.BringToFront(); }));
                statusTextBox.Invoke(new MethodInvoker(() => { statusTextBox.Visible = true; }));
                this.Refresh();
            }
            statusBarPanel.Refresh();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Runs on the background thread that OnStopClick starts, so the UI thread stays free while the
    /// crawler winds down. Either way it ends, it hides the status label, closes the crawler's
    /// database connection and calls CompleteStop through the static instance.
    /// </summary>
    private void WaitForCrawlerStop()
    {
        try
        {
            int waited = 0;
            stopStarted = true;
            ShowProgressPanel(false);
            while (!StopRequested)
            {
                Thread.Sleep(100);
                waited += 100;
                // waited grows by 100 on each poll, so the limit is passed on the 901st poll,
                // about 90 seconds after the loop starts.
                if (waited > 90000)
                {
                    statusLabel.Invoke(new MethodInvoker(() => { statusLabel.Visible = false; }));
                    crawler.CloseDBConnection();
                    break;
                }
            }
            statusLabel.Invoke(new MethodInvoker(() => { statusLabel.Visible = false; }));
            crawler.CloseDBConnection();
            // CompleteStop runs on this background thread, not on the UI thread.
            instance.CompleteStop();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Final stage of a toolbar stop. Progress is saved once, guarded by IsFinished, before
    /// crawlThread is aborted. The panel is hidden, the counters and timer are reset, and each tab
    /// control is handed to a ControlEnablerOnStop whose EnableTarget runs on that control's
    /// thread.
    /// </summary>
    private void CompleteStop()
    {
        try
        {
            if (!IsFinished)
            {
                SaveProgress();
            }
            IsFinished = true;
            // Abort raises ThreadAbortException in the crawl thread. It comes after SaveProgress
            // so progress is written first.
            crawlThread.Abort();
            ProgressPanel.Invoke(new MethodInvoker(() => { ProgressPanel.Hide(); }));
            PageCounter = 0;
            elapsedTimer.Stop();
            IsRunning = false;
            foreach (Control control in mainTabs.Controls)
            {
                ControlEnablerOnStop enabler = new ControlEnablerOnStop();
                enabler.Target = control;
                enabler.Target.Invoke(new MethodInvoker(enabler.EnableTarget));
            }
        }
        catch
        {
        }
        // The three try blocks are separate, so a failure while resetting the tabs still lets the
        // busy state and the error writer be handled.
        try
        {
            SetBusyState(true);
        }
        catch
        {
        }
        try
        {
            if (resultsWriter == null)
            {
                return;
            }
            resultsWriter.Close();
            resultsWriter = null;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Asks for confirmation with text chosen by IsSimpleMode, and continues only on Yes. In batch
    /// mode it only resumes a suspended thread, sets batchStopRequested and returns without calling
    /// StopCrawler.
    /// </summary>
    private void OnStopClick(object sender, EventArgs e)
    {
        try
        {
            if (MessageBox.Show(UiStrings.StopSearchPromptPrefix + (!IsSimpleMode ? UiStrings.EmailSearchName : UiStrings.PhoneSearchName) + UiStrings.QuestionMark, !IsSimpleMode ? UiStrings.StopEmailSearchTitle : UiStrings.StopPhoneSearchTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            if (IsBatchMode)
            {
                try
                {
                    if ((crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Suspended)
                    {
                        crawlThread.Resume();
                    }
                    batchStopRequested = true;
                }
                catch
                {
                }
                return;
            }
            // The thread is resumed before the crawler is stopped, so it is not left suspended
            // during shutdown.
            try
            {
                if ((crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Suspended)
                {
                    crawlThread.Resume();
                }
            }
            catch
            {
            }
            try
            {
                // If the button text contains UiStrings.ResumeButtonText, the paused look is undone first: pause
                // caption and image, and isPaused cleared. The one-second sleep blocks the UI
                // thread before the stop goes on.
                if (pauseResumeButton.Text.Contains(UiStrings.ResumeButtonText))
                {
                    if ((crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Suspended)
                    {
                        crawlThread.Resume();
                    }
                    pauseResumeButton.Text = UiStrings.PauseButtonText;
                    isPaused = false;
                    pauseResumeButton.Image = Resources.pause;
                    Thread.Sleep(1000);
                }
            }
            catch
            {
            }
            try
            {
                // With stopCrawlCalls at 0 the status label is centred in its parent. For example,
                // a parent 800 wide and a label 200 wide gives Left = (800 − 200) / 2 = 300.
                if (stopCrawlCalls == 0)
                {
                    statusLabel.Invoke(new MethodInvoker(() =>
                    {
                        statusLabel.Left = (statusLabel.Parent.Width - statusLabel.Width) / 2;
                        statusLabel.Top = (statusLabel.Parent.Height - statusLabel.Height) / 2;
                        statusLabel.Text = UiStrings.StoppingStatus;
                        statusLabel.Visible = true;
                        statusLabel.BringToFront();
                    }));
                }
            }
            catch
            {
            }
            try
            {
                stopStarted = true;
                // After StopCrawler, the background WaitForCrawlerStop waits for StopRequested,
                // which FinishStop sets, and then runs CompleteStop.
                crawler.StopCrawler();
                new Thread(new ThreadStart(WaitForCrawlerStop)) { IsBackground = true }.Start();
                if (!ProgressPanel.Visible)
                {
                    SaveProgress();
                }
            }
            catch
            {
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1037 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Sets stoppedFromBrowser first, so FinishStop skips its first SaveProgress call. It then runs
    /// stopper.ShowStoppingStatus on the UI thread, hard-stops the crawler and runs FinishStop.
    /// stopper.FreeBrowserJob runs only when freeBrowserJob is true. The form and jobIndex are
    /// stored on the BrowserStopper before its delegates run, and all exceptions are swallowed.
    /// </summary>
    public void StopCrawlFromBrowser(int jobIndex, bool freeBrowserJob)
    {
        BrowserStopper stopper = new BrowserStopper();
        stopper.Owner = this;
        stopper.JobIndex = jobIndex;
        try
        {
            stoppedFromBrowser = true;
            this.Invoke(new MethodInvoker(stopper.ShowStoppingStatus));
            crawler.HardStop();
            FinishStop();
            if (freeBrowserJob)
            {
                this.Invoke(new MethodInvoker(stopper.FreeBrowserJob));
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Puts the browser id, the flag (false by default) and the form on a CaptchaNotifier, then
    /// runs its RecordCaptcha on the UI thread. Failures are ignored.
    /// </summary>
    public void NotifyCaptcha(int jobIndex, bool captchaAppeared = false)
    {
        CaptchaNotifier notifier = new CaptchaNotifier();
        notifier.Appeared = captchaAppeared;
        notifier.JobIndex = jobIndex;
        notifier.Owner = this;
        try
        {
            this.Invoke(new MethodInvoker(notifier.RecordCaptcha));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Thread.Suspend stops crawlThread wherever it is. The action button then gets the
    /// UiStrings.ResumeButtonText text and the resume image, and isPaused is set. OnPauseResumeClick picks its
    /// action by comparing the button text, so the text must stay in step with the thread state.
    /// Start is disabled, each tab control goes through a ControlEnablerOnPause on its own thread,
    /// and the toolbar is enabled while paused.
    /// </summary>
    private void PauseCrawl()
    {
        try
        {
            crawlThread.Suspend();
            pauseResumeButton.Text = UiStrings.ResumeButtonText;
            stopButton.Enabled = false;
            isPaused = true;
            pauseResumeButton.Image = Resources.resume;
            foreach (Control control in mainTabs.Controls)
            {
                ControlEnablerOnPause enabler = new ControlEnablerOnPause();
                enabler.Target = control;
                enabler.Target.Invoke(new MethodInvoker(enabler.EnableTarget));
            }
            SetToolbarEnabled(true);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1038 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Reverses PauseCrawl. The thread resumes, Start is enabled again, and every tab control and
    /// the toolbar are disabled while crawling. The tabs are changed directly, without Invoke, so
    /// this must be called on the UI thread, as the click handler does.
    /// </summary>
    private void ResumeCrawl()
    {
        try
        {
            crawlThread.Resume();
            pauseResumeButton.Text = UiStrings.PauseButtonText;
            isPaused = false;
            stopButton.Enabled = true;
            pauseResumeButton.Image = Resources.pause;
            foreach (Control control in mainTabs.Controls)
            {
                control.Enabled = false;
            }
            SetToolbarEnabled(false);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1039 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Applies one flag to a fixed set of buttons and menu items. The flag is true when omitted.
    /// </summary>
    private void SetToolbarEnabled(bool enabled = true)
    {
        try
        {
            relayoutMenuItem.Enabled = enabled;
            optionsToolButton.Enabled = enabled;
            refreshButton2.Enabled = enabled;
            exportToolButton.Enabled = enabled;
            clearToolButton.Enabled = enabled;
            filterToolButton.Enabled = enabled;
            loadResultsMenuItem.Enabled = enabled;
            resetMenuItem.Enabled = enabled;
            aboutBoxMenuItem.Enabled = enabled;
            aboutProgramMenuItem.Enabled = enabled;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1040 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Branches on the current button text. Resume happens only if the thread is Suspended, and
    /// pause only if it is Running or WaitSleepJoin. A click in any other thread state, for example
    /// after the thread has ended, does nothing.
    /// </summary>
    private void OnPauseResumeClick(object sender, EventArgs e)
    {
        try
        {
            string buttonText = pauseResumeButton.Text;
            if (buttonText == UiStrings.ResumeButtonText)
            {
                if ((crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Suspended)
                {
                    ResumeCrawl();
                }
            }
            else if (buttonText == UiStrings.PauseButtonText)
            {
                if ((crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Running || (crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.WaitSleepJoin)
                {
                    PauseCrawl();
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1041 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Returns a new PoliteWebCrawler. If construction throws, it shows the error and returns null,
    /// so callers must handle null.
    /// </summary>
    private static IWebCrawler CreateCrawler()
    {
        try
        {
            return new PoliteWebCrawler();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1042 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
        return null;
    }

    /// <summary>
    /// Returns null in three cases. A zero-length address shows a message. A whitespace-only
    /// address of length one or more throws ApplicationException, which the catch reports. An
    /// address the Uri constructor rejects also throws. For example, "" takes the message path, "
    /// " the exception path, and a null address fails on Length and is caught.
    /// </summary>
    private static Uri ParseSeedUri(string address)
    {
        try
        {
            if (address.Length >= 1)
            {
                if (string.IsNullOrWhiteSpace(address))
                {
                    throw new ApplicationException(UiStrings.BlankSeedUrlError);
                }
                return new Uri(address);
            }
            MessageBox.Show(UiStrings.EnterSeedUrlMessage, UiStrings.NoSeedUrlCaption);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1043 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
        return null;
    }

    /// <summary>
    /// The message travels on a StatusUpdater whose ShowMessage runs through statusTextBox.Invoke,
    /// so this can be called from crawler threads.
    /// </summary>
    private void ShowStatus(string message)
    {
        StatusUpdater updater = new StatusUpdater();
        updater.Owner = this;
        updater.Message = message;
        try
        {
            statusTextBox.Invoke(new MethodInvoker(updater.ShowMessage));
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1044 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// Does nothing unless CheckRunning(false) returns true. Otherwise it logs the URL and reads
    /// UrlInQueque(false) on the UI thread. Unlike FinishStop, it shows every value except -1 as it
    /// is, with no rounding below 100.
    /// </summary>
    private void ReportCrawling(string url)
    {
        try
        {
            if (!CheckRunning(false))
            {
                return;
            }
            ShowStatus(url);
            linksCountLabel.Invoke(new MethodInvoker(() =>
            {
                queuedUrlCount = crawler.UrlInQueque(false);
                if (queuedUrlCount != -1L)
                {
                    CaptureCount = queuedUrlCount;
                    linksCountLabel.Text = queuedUrlCount.ToString();
                }
            }));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Runs only when StopDomainAfterResults or SkipDomainAfterFailures is set. Every domain whose first counter has
    /// reached StopDomainResultCount is passed to DonotCrawlDomain. For example, with StopDomainResultCount = 50, an
    /// entry ("example.com", (50, 3)) is excluded and one with (49, 3) is not.
    /// </summary>
    private void SkipExhaustedDomains()
    {
        if (!options.StopDomainAfterResults && !options.SkipDomainAfterFailures)
        {
            return;
        }
        try
        {
            foreach (KeyValuePair<string, Tuple<int, int>> entry in domainStats.Where(k => k.Value.Item1 >= options.StopDomainResultCount))
            {
                crawler.DonotCrawlDomain(entry.Key);
                // DoEvents processes pending UI messages after each excluded domain.
                Application.DoEvents();
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Static handler for the crawler's page-starting event. It forwards the page's absolute URI to
    /// the form through the static instance.
    /// </summary>
    private static void OnPageCrawlStarting(object sender, PageCrawlStartingArgs e)
    {
        try
        {
            instance.ReportCrawling(e.PageToCrawl.Uri.AbsoluteUri);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ErrorCode1045 + ex.StackTrace + UiStrings.InnerError + ex.Source);
        }
    }

    /// <summary>
    /// XORs each character with enc, walking from the last character to the first. Applying it
    /// twice with the same enc gives back the input: 'A' (65) XOR 1 gives 64 ('@'), and 64 XOR 1
    /// gives 65. A null string gives "" through the catch.
    /// </summary>
    public string XorString(string str, int enc)
    {
        try
        {
            int index = str.Length;
            char[] chars = str.ToCharArray();
            while (--index >= 0)
            {
                chars[index] = (char)(chars[index] ^ enc);
            }
            return new string(chars);
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// Picks one of three patterns from the two flags and removes every match, ignoring case and
    /// letting '.' match newlines. A regex failure returns the html unchanged.
    /// </summary>
    public string RemoveStylesAndScripts(string html, bool removeCss, bool removeScripts)
    {
        try
        {
            string pattern = "";
            if (removeCss & removeScripts)
            {
                pattern = UiStrings.StyleAndScriptPattern;
            }
            else if (removeScripts)
            {
                pattern = UiStrings.ScriptPattern;
            }
            else if (removeCss)
            {
                pattern = UiStrings.StylePattern;
            }
            return Regex.Replace(html, pattern, "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
        catch (Exception)
        {
        }
        return html;
    }

    /// <summary>
    /// Removes matches of UiStrings.HtmlCommentPattern first, ignoring any failure, then parses the
    /// result with HtmlAgilityPack. With ReadHiddenValues set, the selected nodes that pass the
    /// cached predicate each add one attribute value and a separator to hrefs. Finally, styles and
    /// scripts are removed as options.PhoneRemoveCss and options.PhoneRemoveScripts direct, one
    /// more replacement runs, and the gathered values are appended after UiStrings.Space. Any
    /// failure returns the text as it stood at that point.
    /// </summary>
    public string CleanHtml(string htmlString)
    {
        try
        {
            try
            {
                Regex regex = new Regex(UiStrings.HtmlCommentPattern, RegexOptions.Compiled | RegexOptions.Singleline);
                htmlString = regex.Replace(htmlString, "");
            }
            catch
            {
            }
            string hrefs = "";
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(htmlString);
            if (options.ReadHiddenValues)
            {
                try
                {
                    // SelectNodes returns null when nothing matches. Where then throws, and the
                    // inner catch leaves hrefs empty.
                    IEnumerable<HtmlNode> nodes = document.DocumentNode.SelectNodes(UiStrings.AnchorXPath).Where(DelegateCache.FilterPredicates.HasHref);
                    if (nodes != null)
                    {
                        foreach (HtmlNode node in nodes)
                        {
                            // A node without this attribute makes Value throw, and the catch keeps
                            // the values gathered so far.
                            hrefs = hrefs + node.Attributes[UiStrings.HrefAttribute].Value + UiStrings.Space;
                        }
                    }
                }
                catch
                {
                }
            }
            return Regex.Replace(RemoveStylesAndScripts(htmlString, options.PhoneRemoveCss, options.PhoneRemoveScripts), UiStrings.HtmlTagPattern, UiStrings.Space) + UiStrings.Space + hrefs;
        }
        catch
        {
            return htmlString;
        }
    }

    /// <summary>
    /// Removes every match of UiStrings.HtmlTagPattern, or returns the text unchanged if the regex
    /// fails.
    /// </summary>
    private string StripHtmlTags(string text)
    {
        try
        {
            return Regex.Replace(text, UiStrings.HtmlTagPattern, "");
        }
        catch
        {
            return text;
        }
    }

    /// <summary>
    /// Same as StripHtmlTags, but with the UiStrings.HtmlCommentDotAllPattern pattern.
    /// </summary>
    private string StripHtmlComments(string text)
    {
        try
        {
            return Regex.Replace(text, UiStrings.HtmlCommentDotAllPattern, "");
        }
        catch
        {
            return text;
        }
    }

    /// <summary>
    /// Builds a ResultRow holding kind, value, source and page, with its Status preset to 1.
    /// Outside batch mode, with StopDomainAfterResults set and skipDomainCheck false, a page whose domain is
    /// exhausted returns 1 at once. A value already in foundValues also returns 1 without touching
    /// the grid. A new one runs AddToGrid on the grid's thread, and the method returns whatever
    /// Status holds afterwards. strippedValue is not stored.
    /// </summary>
    private short AddResult(int kind, string value, string strippedValue, string source, string pageUrl, bool skipDomainCheck = false)
    {
        ResultRow entry = new ResultRow();
        entry.Owner = this;
        entry.Kind = kind;
        entry.Value = value;
        entry.Source = source;
        entry.PageUrl = pageUrl;
        entry.Status = 1;
        try
        {
            if (!IsBatchMode && options.StopDomainAfterResults && !skipDomainCheck && IsDomainExhausted(entry.PageUrl, 0, true))
            {
                return 1;
            }
            // Kinds 1 and 3 are stored with UiStrings.NonDigitOrPlusPattern matches removed. Other kinds are
            // lowercased, so values differing only in case count as one. TryAdd fails for a key
            // already present, so the first occurrence wins.
            if (entry.Kind == 1 || entry.Kind == 3)
            {
                if (!foundValues.TryAdd(Regex.Replace(entry.Value, UiStrings.NonDigitOrPlusPattern, ""), null))
                {
                    return 1;
                }
            }
            else if (!foundValues.TryAdd(entry.Value.ToLower(), null))
            {
                return 1;
            }
            resultGrid.Invoke(new MethodInvoker(entry.AddToGrid));
        }
        catch (Exception)
        {
            return entry.Status;
        }
        return entry.Status;
    }

    /// <summary>
    /// Start is the first letter, digit, '+' or '(' (the last character is never checked), and end
    /// is the last letter or digit. For example, " (+1) 555-0100." gives start 1 and end on the
    /// final '0', returning "(+1) 555-0100". With no match, start stays 0 and end stays at the last
    /// index. A negative length makes Substring throw, and the text is returned as it is.
    /// </summary>
    private string TrimNonAlphanumeric(string text)
    {
        try
        {
            int start = 0;
            int end = 0;
            char[] chars = text.ToCharArray();
            for (int i = 0; i < text.Length - 1; i++)
            {
                if (char.IsLetterOrDigit(chars[i]) || chars[i] == '+' || chars[i] == '(')
                {
                    start = i;
                    break;
                }
            }
            end = text.Length - 1;
            for (int i = text.Length - 1; i >= 0; i--)
            {
                if (char.IsLetterOrDigit(chars[i]))
                {
                    end = i;
                    break;
                }
            }
            return text.Substring(start, end - start + 1);
        }
        catch
        {
            return text;
        }
    }

    /// <summary>
    /// Counts only digits and checks them against the limits in options. The
    /// MinLandlineDigits/MaxLandlineDigits limits apply to landlines when ExtractLandlines is set.
    /// The MinMobileDigits/MaxMobileDigits limits apply to mobiles when ExtractMobiles is set.
    /// extra widens the upper limit for numbers starting with "0". For example, MinLandlineDigits
    /// 9, MaxLandlineDigits 11 and AllowExtraDigit give a leading-zero landline range of 10 to 12
    /// digits.
    /// </summary>
    private bool IsValidPhoneLength(string number, bool isMobile, bool ignoreLeadingZero = false)
    {
        try
        {
            // With RequireLeadingZero set, and the leading zero not ignored, any number not starting with
            // "0" is rejected before its digits are counted.
            if (!ignoreLeadingZero && options.RequireLeadingZero && !number.StartsWith("0"))
            {
                return false;
            }
            int digits = number.Count(char.IsDigit);
            int extra = options.AllowExtraDigit ? 1 : 0;
            if (!ignoreLeadingZero && number.StartsWith("0"))
            {
                if (options.ExtractLandlines && !isMobile && digits >= options.MinLandlineDigits + 1 && digits <= options.MaxLandlineDigits + extra)
                {
                    return true;
                }
                if (options.ExtractMobiles & isMobile && digits >= options.MinMobileDigits + 1 && digits <= options.MaxMobileDigits + extra)
                {
                    return true;
                }
                return false;
            }
            // Without a leading zero, a landline takes MinLandlineDigits to MaxLandlineDigits
            // digits.
            if (!ignoreLeadingZero && !number.StartsWith("0"))
            {
                if (options.ExtractLandlines && !isMobile && digits >= options.MinLandlineDigits && digits <= options.MaxLandlineDigits)
                {
                    return true;
                }
                if (options.ExtractMobiles & isMobile && digits >= options.MinMobileDigits && digits <= options.MaxMobileDigits)
                {
                    return true;
                }
            }
            else if (ignoreLeadingZero && !number.StartsWith("0"))
            {
                if (options.ExtractLandlines && !isMobile && digits >= options.MinLandlineDigits && digits <= options.MaxLandlineDigits)
                {
                    return true;
                }
                if (options.ExtractMobiles & isMobile && digits >= options.MinMobileDigits && digits <= options.MaxMobileDigits)
                {
                    return true;
                }
            }
            else if (ignoreLeadingZero && number.StartsWith("0"))
            {
                if (options.ExtractLandlines && !isMobile && digits >= options.MinLandlineDigits && digits <= options.MaxLandlineDigits + extra)
                {
                    return true;
                }
                if (options.ExtractMobiles & isMobile && digits >= options.MinMobileDigits && digits <= options.MaxMobileDigits + extra)
                {
                    return true;
                }
            }
            else
            {
                if (!HasZeroLandlinePrefix && options.ExtractLandlines && !isMobile && digits >= options.MinLandlineDigits && digits <= options.MaxLandlineDigits)
                {
                    return true;
                }
                if ((!HasZeroMobilePrefix && options.ExtractMobiles) & isMobile && digits >= options.MinMobileDigits && digits <= options.MaxMobileDigits)
                {
                    return true;
                }
                if (options.ExtractLandlines && !isMobile && digits >= options.MinLandlineDigits && digits <= options.MaxLandlineDigits - 1)
                {
                    return true;
                }
                if (options.ExtractMobiles & isMobile && digits >= options.MinMobileDigits && digits <= options.MaxMobileDigits - 1)
                {
                    return true;
                }
            }
        }
        catch
        {
            return false;
        }
        return false;
    }

    private bool PassesUrlFilters(string url)
    {
        try
        {
            if (LandlinePrefixes.Count > 0)
            {
                switch (MatchMode)
                {
                    case 0:
                        if (LandlinePrefixes.Any(url.StartsWith))
                        {
                            return false;
                        }
                        break;
                    case 1:
                        if (LandlinePrefixes.Any(url.EndsWith))
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (LandlinePrefixes.Any(url.Contains))
                        {
                            return false;
                        }
                        break;
                }
            }
            if (MobilePrefixes.Count > 0)
            {
                switch (MatchMode)
                {
                    case 0:
                        if (MobilePrefixes.Any(url.StartsWith))
                        {
                            return true;
                        }
                        break;
                    case 1:
                        if (MobilePrefixes.Any(url.EndsWith))
                        {
                            return true;
                        }
                        break;
                    case 2:
                        if (MobilePrefixes.Any(url.Contains))
                        {
                            return true;
                        }
                        break;
                }
                // With a word list, a URL that matches none of its words fails.
                return false;
            }
        }
        catch
        {
        }
        return true;
    }
}
