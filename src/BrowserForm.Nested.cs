/*
 * Carries state from BrowserForm into small methods that take no argument or one argument, so the
 * owning form and a few values can travel into delegates and threads. Most helpers read or write
 * the form's controls, such as the result grid, the count labels, the toolbar and the browser
 * navigation controls. Search URLs are built from a list row's template, and retry state picks the
 * next page size. DomainCheckJob makes two passes over the grid's email rows and collects invalid
 * domains in blockedDomains, using DomainWorker threads that share one PendingCounter. It then
 * deletes the rows whose domain is blocked. UpdateApplier asks the user, writes the updater
 * config, copies the updater files and starts the updater before the process exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using CefSharp;
using CefSharp.WinForms;

public partial class BrowserForm : Form, IRequestHandler
{
    private sealed class EmptyArgFilter
    {
        public string[] Arguments;

        /// <summary>
        /// Returns true only when Arguments[0] is exactly the empty string. A null first entry
        /// gives false, and a null or empty Arguments array throws. The result depends on Arguments
        /// alone.
        /// </summary>
        internal bool IsArgumentEmpty(ManagementObject mo)
        {
            return Arguments[0] == "";
        }
    }

    private sealed class ManagementFilter
    {
        public string[] Arguments;

        public Func<ManagementBaseObject, bool> Predicate;

        /// <summary>
        /// Gives the same answer as EmptyArgFilter.IsArgumentEmpty: true only for a non-null, empty
        /// Arguments[0]. The passed object plays no part in it.
        /// </summary>
        internal bool IsFirstArgumentBlank(ManagementBaseObject mo)
        {
            return Arguments[0] != null && Arguments[0] == "";
        }
    }

    /// <summary>
    /// Each RotateConnection call counts one more retry on the owner and sets the owner's pageSize
    /// for the next attempt. Index is matched against the owner's delayMs, maxDepth and minDepth
    /// values.
    /// </summary>
    private sealed class ConnectionRetry
    {
        public BrowserForm Owner;

        public int Index;

        internal void RotateConnection()
        {
            // Every call, whatever the count, raises retryCount and hands connectionId to
            // crawler2.setConnection before any threshold is checked.
            Owner.retryCount = Owner.retryCount + 1;
            Owner.crawler2.setConnection(Owner.connectionId);
            // From the third call on, the retry message is stored if no message is set yet, and
            // pageSize falls back to firstPriority. On the third call the branch below still runs
            // and can overwrite that pageSize.
            if (Owner.retryCount > 2)
            {
                if (Owner.errorMessage == "")
                {
                    Owner.errorMessage = UiText.RetryErrorMessage;
                }
                Owner.pageSize = Owner.firstPriority;
            }
            // Below four retries the page size cycles through GetPageSize: an Index equal to
            // delayMs moves to maxDepth, maxDepth moves to minDepth, and minDepth moves back to
            // delayMs. An Index matching none of them leaves pageSize as it is. Trace: retry 3
            // with Index == delayMs first sets firstPriority and then overwrites it with
            // GetPageSize(maxDepth).
            if (Owner.retryCount < 4)
            {
                if (Index == Owner.delayMs)
                {
                    Owner.pageSize = Owner.GetPageSize(Owner.maxDepth);
                    return;
                }
                if (Index == Owner.maxDepth)
                {
                    Owner.pageSize = Owner.GetPageSize(Owner.minDepth);
                    return;
                }
                if (Index == Owner.minDepth)
                {
                    Owner.pageSize = Owner.GetPageSize(Owner.delayMs);
                    return;
                }
            }
            else if (Owner.errorMessage == "")
            {
                Owner.errorMessage = UiText.ConnectionErrorMessage;
            }
        }
    }

    /// <summary>
    /// Shared input for one search: the item list, the retry flag and the owning form. ThreadWorker
    /// and ItemSearch both reach the form through it.
    /// </summary>
    private sealed class SearchContext
    {
        public List<string> Items;

        public bool ShouldRetry;

        public BrowserForm Owner;
    }

    /// <summary>
    /// Every builder takes its URL template from column 2 of Row, but the query from
    /// BuildSearchQuery of the item argument, so the two can come from different rows. The encoded
    /// query goes in first, so the later Replace calls also act on the inserted text. Then the page
    /// token is set and ExtraToken is removed.
    /// </summary>
    private sealed class ItemSearch
    {
        public ListViewItem Row;

        public SearchContext Context;

        /// <summary>
        /// Only this builder passes false to BuildSearchQuery and starts at page "1"; every other
        /// builder passes true and uses page "0".
        /// </summary>
        internal string BuildBasicUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, false))).Replace(UiText.PageToken, "1").Replace(UiText.ExtraToken, string.Empty);
        }

        /// <summary>
        /// Besides the page, OptionToken is replaced with OptionAllValue. BuildAltDetailedUrl
        /// builds the same string from the same inputs.
        /// </summary>
        internal string BuildDetailedUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(UiText.PageToken, "0").Replace(UiText.OptionToken, UiText.OptionAllValue).Replace(UiText.ExtraToken, string.Empty);
        }

        internal string BuildAltDetailedUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(UiText.PageToken, "0").Replace(UiText.OptionToken, UiText.OptionAllValue).Replace(UiText.ExtraToken, string.Empty);
        }

        internal string BuildShortUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(UiText.PageToken, "0").Replace(UiText.ExtraToken, string.Empty);
        }

        internal string BuildRegionUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(UiText.PageToken, "0").Replace(UiText.ExtraToken, string.Empty);
        }

        internal string BuildLocaleUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(UiText.PageToken, "0").Replace(UiText.ExtraToken, string.Empty);
        }

        /// <summary>
        /// HttpUtility.UrlEncode has already turned spaces in the query into '+', so the space
        /// replacement reaches only spaces left in the template text.
        /// </summary>
        internal string BuildSpacedUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(" ", UiText.EncodedSpace).Replace(UiText.PageToken, "0").Replace(UiText.ExtraToken, string.Empty);
        }

        internal string BuildPagedUrl(ListViewItem item)
        {
            return Row.SubItems[2].Text.Replace(UiText.QueryToken, HttpUtility.UrlEncode(Context.Owner.BuildSearchQuery(item, true))).Replace(UiText.PageToken, "0").Replace(UiText.ExtraToken, string.Empty);
        }
    }

    /// <summary>
    /// Run takes no arguments, so it fits a ThreadStart. It passes Work's items and retry flag, the
    /// owner's crawler and Round to DoWork on whichever thread calls it.
    /// </summary>
    private sealed class ThreadWorker
    {
        public int Round;

        public SearchContext Work;

        internal void Run()
        {
            Work.Owner.DoWork(Work.Items, Work.ShouldRetry, Work.Owner.crawler, Round);
        }
    }

    private sealed class BusyStateHelper
    {
        public BrowserForm Owner;

        public bool IsSearching;

        /// <summary>
        /// When IsSearching is true the button shows the search image and text and the tabs and
        /// settings panel are enabled. When it is false the button shows stop and both are
        /// disabled.
        /// </summary>
        internal void SetSearchButtonState()
        {
            Owner.saveToolButton.Image = IsSearching ? LorbeRen.Properties.Resources.search : LorbeRen.Properties.Resources.stop;
            Owner.saveToolButton.Text = IsSearching ? UiText.SearchButtonText : UiText.StopButtonText;
            // The inner assignment sets crawlSettingsPanel first, and its value is then given to
            // mainTabs, so the two always match.
            Owner.mainTabs.Enabled = Owner.crawlSettingsPanel.Enabled = IsSearching;
        }

        internal void SetControlsEnabled()
        {
            Owner.loadSessionButton.Enabled = IsSearching;
            Owner.clearResultsButton.Enabled = IsSearching;
            Owner.aboutButton.Enabled = IsSearching;
            Owner.pasteButton.Enabled = IsSearching;
            Owner.exportToolButton.Enabled = IsSearching;
            Owner.verifyDomainsButton.Enabled = IsSearching;
            Owner.dataFolderButton.Enabled = IsSearching;
            Owner.removeRowsButton.Enabled = IsSearching;
            Owner.importButton.Enabled = IsSearching;
            Owner.aboutMenu.Enabled = IsSearching;
            Owner.onlineHelpMenu.Enabled = IsSearching;
            Owner.optionsMenu.Enabled = IsSearching;
            Owner.resetSettingsMenu.Enabled = IsSearching;
            Owner.exportDatabaseMenu.Enabled = IsSearching;
            Owner.viewMenu.Enabled = IsSearching;
            Owner.helpMenu.Enabled = IsSearching;
            // stopSearchMenuItem is the only control with the opposite state, so it is usable only while
            // a search runs.
            Owner.stopSearchMenuItem.Enabled = !IsSearching;
            Owner.helpButton.Enabled = IsSearching;
        }
    }

    private sealed class FilterRowHelper
    {
        public BrowserForm Owner;

        public int RowIndex;

        /// <summary>
        /// The nine delegate fields have the same string-to-bool shape as the nine test methods
        /// below, one for each column and match kind.
        /// </summary>
        public Func<string, bool> ColumnOneStartsFilter;

        public Func<string, bool> ColumnOneEndsFilter;

        public Func<string, bool> ColumnOneContainsFilter;

        public Func<string, bool> ColumnTwoStartsFilter;

        public Func<string, bool> ColumnTwoEndsFilter;

        public Func<string, bool> ColumnTwoContainsFilter;

        public Func<string, bool> ColumnThreeStartsFilter;

        public Func<string, bool> ColumnThreeEndsFilter;

        public Func<string, bool> ColumnThreeContainsFilter;

        internal bool ColumnOneStartsWith(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[1].Value.ToString().ToLower().StartsWith(f);
        }

        internal bool ColumnOneEndsWith(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[1].Value.ToString().ToLower().EndsWith(f);
        }

        internal bool ColumnOneContains(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[1].Value.ToString().ToLower().Contains(f);
        }

        internal bool ColumnTwoStartsWith(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[2].Value.ToString().ToLower().StartsWith(f);
        }

        internal bool ColumnTwoEndsWith(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[2].Value.ToString().ToLower().EndsWith(f);
        }

        internal bool ColumnTwoContains(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[2].Value.ToString().ToLower().Contains(f);
        }

        internal bool ColumnThreeStartsWith(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[3].Value.ToString().ToLower().StartsWith(f);
        }

        internal bool ColumnThreeEndsWith(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[3].Value.ToString().ToLower().EndsWith(f);
        }

        internal bool ColumnThreeContains(string f)
        {
            return Owner.resultGrid.Rows[RowIndex].Cells[3].Value.ToString().ToLower().Contains(f);
        }
    }

    /// <summary>
    /// Follows the same rule as FilterRowHelper, where only the tested text is lowercased, but on a
    /// fixed Text instead of a grid cell. Text must not be null.
    /// </summary>
    private sealed class ReplaceValueHelper
    {
        public string Text;

        internal bool TextStartsWith(string f)
        {
            return Text.ToLower().StartsWith(f);
        }

        internal bool TextEndsWith(string f)
        {
            return Text.ToLower().EndsWith(f);
        }

        internal bool TextContains(string f)
        {
            return Text.ToLower().Contains(f);
        }
    }

    /// <summary>
    /// Holds the values for one result row. AddRow writes them into columns 1, 3 and 4, next to the
    /// row number and the icon index.
    /// </summary>
    private sealed class DomainInsertContext
    {
        public BrowserForm Owner;

        public int ImageIndex;

        public string LinkValue;

        public string TitleValue;

        public string DomainValue;

        internal void AddRow()
        {
            // RowCount - 1 is the index of the last row, so the new row goes in just before it and
            // linkCount becomes that index. Example: with RowCount 5, linkCount is 4, the row is
            // inserted at 4 and the old row 4 moves to 5.
            Owner.linkCount = Owner.resultGrid.RowCount - 1;
            Owner.resultGrid.Rows.Insert(Owner.linkCount);
            // Column 0 holds the row number, as AddPageIfNew writes it.
            Owner.resultGrid[0, Owner.linkCount].Value = Owner.linkCount;
            Owner.resultGrid[1, Owner.linkCount].Value = LinkValue;
            // Column 2 keeps the icon index as a number, as AddPageIfNew puts the kind there, so
            // it can be read back later.
            Owner.resultGrid[2, Owner.linkCount].Value = ImageIndex;
            Owner.resultGrid[3, Owner.linkCount].Value = TitleValue;
            Owner.resultGrid[4, Owner.linkCount].Value = DomainValue;
            // ShouldSkipDomain is called only for a non-empty domain, after the row is filled, and
            // its result is not used here.
            if (DomainValue != "")
            {
                Owner.ShouldSkipDomain(DomainValue, 1, false);
            }
        }
    }

    /// <summary>
    /// The setters read Values at indexes 0, 2, 3 and 4, so the array needs at least five entries.
    /// Each setter writes one label, so it must run on the UI thread.
    /// </summary>
    private sealed class RowDisplayContext
    {
        public string[] Values;

        public BrowserForm Owner;

        internal void SetQueueCount()
        {
            Owner.queueCountLabel.Text = Values[0];
        }

        internal void SetCrawledCount()
        {
            Owner.crawledCountLabel.Text = Values[2];
        }

        internal void SetResultCount()
        {
            Owner.resultCountLabel.Text = Values[3];
        }

        internal void SetDomainCount()
        {
            Owner.domainCountLabel.Text = Values[4];
        }
    }

    /// <summary>
    /// ProcessedCount and MatchedCount are fields so the busy text can show them. CheckDomains
    /// zeroes both when it switches to the second pass.
    /// </summary>
    private sealed class DomainCheckJob
    {
        public BrowserForm Owner;

        public int ProcessedCount;

        public int MatchedCount;

        internal void CheckDomains()
        {
            // counter is shared with every DomainWorker thread started below. Its Pending field
            // counts the checks still running and is changed through Interlocked and by reference
            // inside CheckDomain.
            PendingCounter counter = new PendingCounter();
            counter.Job = this;
            bool online = true;
            counter.Pending = 0;
            // rowCount leaves out the grid's last row. total keeps the starting count for the
            // closing summary, because rowCount shrinks while rows are removed.
            int rowCount = Owner.resultGrid.Rows.Count - 1;
            int total = rowCount;
            // A null SelectedItem converts to 0 and takes the default. Example: "25" allows up to
            // 25 pending checks, while "0" or no selection gives 10. A non-numeric item makes
            // Convert throw.
            int maxThreads = Convert.ToInt32(Owner.threadsCombo.SelectedItem);
            if (maxThreads < 1)
            {
                maxThreads = 10;
            }
            bool secondPass = false;
            string email = "";
            string domainText = "";
            for (int i = 0; i < rowCount; i++)
            {
                // stopVerifying is the stop flag. Setting it ends the job with the controls
                // restored and no summary box.
                if (Owner.stopVerifying)
                {
                    Owner.SetBusyState(true);
                    Owner.SetToolbarEnabled(true);
                    return;
                }
                // The post-increment tests the old value, so network access is checked at counts
                // 0, 100, 200 and so on in each pass. Rows without an email count too.
                if (ProcessedCount++ % 100 == 0)
                {
                    online = Owner.HasNetworkAccess();
                }
                // Rows without an '@' in column 1 are skipped. The finally block below runs only
                // for email rows, so this branch makes the pass switch itself when the last row
                // has no email.
                if (Owner.resultGrid.Rows[i].Cells[1].Value == null || !Owner.resultGrid.Rows[i].Cells[1].Value.ToString().Contains("@"))
                {
                    if (!secondPass && i + 1 == rowCount)
                    {
                        // Counters and Pending are zeroed so the second pass reports its own
                        // progress. The loop increment that follows restarts it at row 0.
                        MatchedCount = 0;
                        ProcessedCount = 0;
                        counter.Pending = 0;
                        secondPass = true;
                        i = -1;
                    }
                }
                else
                {
                    email = Owner.resultGrid.Rows[i].Cells[1].Value.ToString();
                    domainText = Owner.resultGrid.Rows[i].Cells[3].Value == null ? "" : Owner.resultGrid.Rows[i].Cells[3].Value.ToString();
                    // This break, unlike the return at the top of the loop, still runs the removal
                    // below. Rows matched so far are therefore removed before the method ends
                    // without a summary.
                    if (Owner.stopVerifying)
                    {
                        break;
                    }
                    // Either check failing stops the whole job with stopVerifying set, so the closing
                    // summary is not shown.
                    if (Owner.crawler2.IsInternetAvailable() == 0 || !online)
                    {
                        MessageBox.Show(Owner.Parent, UiText.NoInternetText, UiText.NoInternetCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Owner.stopVerifying = true;
                        return;
                    }
                    // DoEvents handles the calling thread's pending window messages between rows,
                    // so the form keeps responding during the loop.
                    Application.DoEvents();
                    try
                    {
                        try
                        {
                            // In the first pass, an invalid domain goes straight to blockedDomains
                            // and a domain that IsSameHost matches with the column 3 text goes to
                            // knownDomains. Only the remaining domains get a DomainWorker thread.
                            // TryAdd leaves an existing key alone, so a domain found on many rows
                            // is stored once.
                            if (!secondPass)
                            {
                                DomainWorker worker = new DomainWorker();
                                worker.Counter = counter;
                                Owner.busyLabel.Text = UiText.VerifyingEmailLabel + email + Environment.NewLine
                                    + UiText.CheckedCountLabel + ProcessedCount.ToString() + Environment.NewLine
                                    + UiText.InvalidDomainsLabel + Owner.blockedDomains.Count.ToString() + Environment.NewLine
                                    + UiText.PleaseWait;
                                worker.Parts = email.ToLower().Trim().Split('@');
                                if (worker.Parts.Length < 2)
                                {
                                    continue;
                                }
                                worker.Parts[1] = worker.Parts[1].ToLower();
                                if (!Owner.IsValidUrl(worker.Parts[1]))
                                {
                                    Owner.blockedDomains.TryAdd(worker.Parts[1], true);
                                    continue;
                                }
                                if (Owner.IsSameHost(worker.Parts[1], domainText))
                                {
                                    Owner.knownDomains.TryAdd(worker.Parts[1], true);
                                    continue;
                                }
                                // Pending is raised before Start, so the wait in the finally block
                                // already counts this check. With maxThreads 10, an eleventh
                                // running check makes Pending 11, and the loop waits until it
                                // drops back to 10.
                                Interlocked.Increment(ref counter.Pending);
                                new Thread(worker.Run).Start();
                            }
                            else
                            {
                                Owner.busyLabel.Text = UiText.RecheckingEmailLabel + email + Environment.NewLine
                                    + UiText.RecheckedCountLabel + ProcessedCount.ToString() + Environment.NewLine
                                    + UiText.InvalidDomainsLabel + Owner.blockedDomains.Count.ToString() + Environment.NewLine
                                    + UiText.PleaseWait;
                                // The second pass applies the same filters but calls CheckDomain
                                // directly on this thread, one domain at a time, with no new
                                // threads.
                                string[] parts = email.ToLower().Trim().Split('@');
                                if (parts.Length < 2)
                                {
                                    continue;
                                }
                                parts[1] = parts[1].ToLower();
                                if (!Owner.IsValidUrl(parts[1]))
                                {
                                    Owner.blockedDomains.TryAdd(parts[1], true);
                                    continue;
                                }
                                if (Owner.IsSameHost(parts[1], domainText))
                                {
                                    Owner.knownDomains.TryAdd(parts[1], true);
                                    continue;
                                }
                                Owner.CheckDomain(parts[1], ref counter.Pending);
                            }
                        }
                        catch
                        {
                            // An exception inside the row lowers Pending by one. The outer catch
                            // swallows anything thrown from this catch or the finally block, so
                            // one bad row does not end the loop.
                            Interlocked.Decrement(ref counter.Pending);
                        }
                        finally
                        {
                            // First pass only: wait while more than maxThreads checks are running,
                            // and on the last row wait until every check has finished. That way
                            // blockedDomains is complete before the second pass and the removal.
                            // It runs after a row skipped by a continue above as well.
                            while (!secondPass && (counter.Pending > maxThreads || i + 1 == rowCount))
                            {
                                Thread.Sleep(1);
                                Application.DoEvents();
                                if (counter.Pending == 0)
                                {
                                    break;
                                }
                            }
                            // This is the same switch as for a last row without an email, made
                            // here after every first-pass check has finished.
                            if (!secondPass && i + 1 == rowCount)
                            {
                                MatchedCount = 0;
                                ProcessedCount = 0;
                                counter.Pending = 0;
                                secondPass = true;
                                i = -1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Each email row whose trimmed, lowercased domain is a key in blockedDomains is
            // deleted. After RemoveAt the next row slides into index j, so j and rowCount both
            // drop by one and that index is read again. Example: rows 0 to 4 with row 2 removed:
            // old row 3 is checked next at index 2, and rowCount falls from 5 to 4.
            if (Owner.blockedDomains.Count > 0)
            {
                for (int j = 0; j < rowCount; j++)
                {
                    if (Owner.resultGrid.Rows[j].Cells[1].Value != null && Owner.resultGrid.Rows[j].Cells[1].Value.ToString().Contains("@"))
                    {
                        Application.DoEvents();
                        string[] parts = Owner.resultGrid.Rows[j].Cells[1].Value.ToString().Trim().Split('@');
                        if (parts.Length > 1)
                        {
                            parts[1] = parts[1].ToLower().Trim();
                            if (Owner.blockedDomains.ContainsKey(parts[1]))
                            {
                                MatchedCount++;
                                Owner.busyLabel.Text = UiText.RemovingEmailLabel + Owner.resultGrid.Rows[j].Cells[1].Value?.ToString() + Environment.NewLine
                                    + UiText.CheckedCountLabel + (ProcessedCount + 1).ToString() + Environment.NewLine
                                    + UiText.RemovedCountLabel + MatchedCount.ToString() + Environment.NewLine
                                    + UiText.PleaseWait;
                                // resultCountLabel is set before RemoveAt, so during removal it shows the
                                // count including the row being removed.
                                Owner.resultCountLabel.Text = Owner.resultGrid.Rows.Count.ToString();
                                Owner.resultGrid.Rows.RemoveAt(j);
                                rowCount--;
                                j--;
                            }
                        }
                    }
                }
            }
            // The controls are restored whether or not the stop flag was set by the break above.
            // Only the summary box depends on that flag.
            Owner.verifyDomainsButton.Text = UiText.VerifyDomainsButtonText;
            Owner.resultCountLabel.Text = (Owner.resultGrid.Rows.Count - 1).ToString();
            Owner.busyLabel.Visible = false;
            Owner.busyLabel.Font = new Font(UiText.SansSerifFontName, 12f, FontStyle.Bold);
            Owner.busyLabel.Text = UiText.PleaseWait;
            foreach (Control control in Owner.mainTabs.Controls)
            {
                control.Enabled = true;
            }
            Owner.domainCountLabel.Text = Owner.knownDomains.Count.ToString();
            Owner.SetBusyState(true);
            Owner.SetToolbarEnabled(true);
            if (Owner.stopVerifying)
            {
                return;
            }
            // The summary shows MatchedCount removed out of total, the row count taken before the
            // passes began, for example 3 of 120.
            MessageBox.Show(Owner.Parent, MatchedCount.ToString() + UiText.RemovedOfText + total.ToString(), UiText.VerificationDoneCaption, MessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Holds the pending count on the heap, so the DomainWorker threads and the loop can pass the
    /// same int by reference. Job leads each worker back to the form.
    /// </summary>
    private sealed class PendingCounter
    {
        public int Pending;

        public DomainCheckJob Job;
    }

    private sealed class DomainWorker
    {
        public string[] Parts;

        public PendingCounter Counter;

        /// <summary>
        /// Runs on its own thread, so CheckDomain for Parts[1] executes off the loop's thread and
        /// gets Pending by reference to update the shared count.
        /// </summary>
        internal void Run()
        {
            Counter.Job.Owner.CheckDomain(Parts[1], ref Counter.Pending);
        }
    }

    /// <summary>
    /// ShowMessage and UpdateApplier read Values at index 0 as the version text, index 1 as the
    /// update URL and index 3 as the message, so the array needs at least four entries.
    /// </summary>
    private sealed class AboutMessage
    {
        public string[] Values;

        public BrowserForm Owner;

        internal void ShowMessage()
        {
            // After NewLineToken is replaced with NewLineFormat, the text becomes a format string
            // whose one argument is Environment.NewLine. A placeholder above {0} or a stray brace
            // in Values[3] makes string.Format throw FormatException.
            string text = Values[3].Replace(UiText.NewLineToken, UiText.NewLineFormat);
            MessageBox.Show(BrowserForm.activeForm, string.Format(text, Environment.NewLine), UiText.AboutCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private sealed class UpdateApplier
    {
        public string Template;

        public AboutMessage About;

        internal void Apply()
        {
            // Template goes through string.Format with the newline as argument 0, in the same way
            // as the about message. The noun in the prompt depends on environmentChecked.
            string prompt = UiText.UpdatePromptPrefix
                + (BrowserForm.environmentChecked ? UiText.EditionNoun : UiText.ProgramNoun)
                + UiText.UpdateVersionPrefix + About.Values[0] + UiText.UpdateVersionSuffix
                + Environment.NewLine + Environment.NewLine
                + string.Format(Template, Environment.NewLine);
            // Any answer other than Yes leaves the config and the files untouched.
            if (MessageBox.Show(BrowserForm.activeForm, prompt, UiText.UpdateCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return;
            }
            // An empty update URL is not written, so an earlier value under UpdateUrlKey stays.
            // The pending flag is written on every confirmed update.
            if (!string.IsNullOrEmpty(About.Values[1]))
            {
                About.Owner.crawler2.WriteConfig(UiText.UpdateSection, UiText.UpdateUrlKey, About.Values[1], AppDomain.CurrentDomain.BaseDirectory + UiText.UpdaterIniFile);
            }
            About.Owner.crawler2.WriteConfig(UiText.UpdateSection, UiText.UpdatePendingKey, UiText.One, AppDomain.CurrentDomain.BaseDirectory + UiText.UpdaterIniFile);
            // When the updater source exists, a fresh updater folder is made and three files are
            // copied. File.Copy without the overwrite flag throws if a target already exists. When
            // the source is missing, the copy step is skipped and the program already at
            // UpdaterExePath is started.
            if (File.Exists(UiText.UpdaterExeSource))
            {
                try
                {
                    if (Directory.Exists(UiText.UpdaterFolderName))
                    {
                        Directory.Delete(Application.StartupPath + UiText.UpdaterFolderPath, true);
                        Thread.Sleep(200);
                    }
                    Directory.CreateDirectory(UiText.UpdaterFolderName);
                    File.Copy(UiText.UpdaterExeSource, UiText.UpdaterExeTarget);
                    File.Copy(UiText.UpdaterLibrarySource, UiText.UpdaterLibraryTarget);
                    File.Copy(UiText.UpdaterConfigSource, UiText.UpdaterConfigTarget);
                }
                catch (Exception ex)
                {
                    // A failure shows its message through the form's Invoke and returns before the
                    // updater starts or the process ends.
                    ErrorMessage error = new ErrorMessage();
                    error.Error = ex;
                    About.Owner.Invoke(new Action(error.ShowError));
                    return;
                }
            }
            // Environment.Exit ends the process at once with exit code 1, right after the updater
            // is launched.
            Thread.Sleep(100);
            Process.Start(Application.StartupPath + UiText.UpdaterExePath);
            Environment.Exit(1);
        }
    }

    private sealed class ErrorMessage
    {
        public Exception Error;

        internal void ShowError()
        {
            // Shows only the exception's Message text, in a box owned by activeForm.
            MessageBox.Show(BrowserForm.activeForm, Error.Message, UiText.UpdateErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// Browser is stored as object and cast in Navigate, so it must hold a ChromiumWebBrowser or
    /// the cast throws. Its Address is read when Navigate runs, not when the request is built.
    /// </summary>
    private sealed class NavigationRequest
    {
        public BrowserForm Owner;

        public object Browser;

        public string Url;

        internal void Navigate()
        {
            Owner.HandleSearchEnginePage(Url, ((ChromiumWebBrowser)Browser).Address);
        }
    }

    private sealed class LoadingContext
    {
        public BrowserForm Owner;

        public object Browser;

        public LoadingStateChangedEventArgs EventArgs;

        internal void UpdateReloadState()
        {
            // SetLoading gets true exactly when CefSharp reports that the browser cannot reload.
            Owner.SetLoading(!EventArgs.CanReload);
        }
    }

    /// <summary>
    /// Reaches the form and the browser through Handler. Like NavigationRequest, it reads the
    /// browser's address only when Navigate runs.
    /// </summary>
    private sealed class DeferredNavigation
    {
        public string Url;

        public LoadingContext Handler;

        internal void Navigate()
        {
            Handler.Owner.HandleSearchEnginePage(Url, ((ChromiumWebBrowser)Handler.Browser).Address);
        }
    }

    /// <summary>
    /// CefSharp raises its status, title, address and loading events off the UI thread. These
    /// setters write WinForms controls, so when they are called from such an event they must go
    /// through the form's Invoke or BeginInvoke.
    /// </summary>
    private sealed class StatusMessageHandler
    {
        public BrowserForm Owner;

        public StatusMessageEventArgs EventArgs;

        internal void SetStatus()
        {
            Owner.browserStatusLabel.Text = EventArgs.Value;
        }
    }

    private sealed class TitleChangeHandler
    {
        public BrowserForm Owner;

        public TitleChangedEventArgs EventArgs;

        internal void SetTitle()
        {
            Owner.Text = EventArgs.Title;
        }
    }

    private sealed class ButtonEnabler
    {
        public BrowserForm Owner;

        public bool IsEnabled;

        /// <summary>
        /// Sets only backButton; ActionEnabler below does the same for forwardButton.
        /// </summary>
        internal void SetEnabled()
        {
            Owner.backButton.Enabled = IsEnabled;
        }
    }

    private sealed class ActionEnabler
    {
        public BrowserForm Owner;

        public bool IsEnabled;

        internal void SetEnabled()
        {
            Owner.forwardButton.Enabled = IsEnabled;
        }
    }

    private sealed class AddressChangeHandler
    {
        public BrowserForm Owner;

        public AddressChangedEventArgs EventArgs;

        internal void ClearAddress()
        {
            // ClearAddress ignores EventArgs; only SetAddress reads the event's address.
            Owner.addressBox.Text = UiText.Empty;
        }

        internal void SetAddress()
        {
            Owner.addressBox.Text = EventArgs.Address;
        }
    }

    private sealed class LocalFileLabelSetter
    {
        public BrowserForm Owner;

        public string Text;

        internal void SetText()
        {
            Owner.localFileLabel.Text = Text;
        }
    }

    private sealed class ListItemReader
    {
        public string ItemText;

        public BrowserForm Owner;

        public int Index;

        public MethodInvoker Callback;

        /// <summary>
        /// The method returns nothing. It stores the first subitem's text, which is the item's own
        /// text, in ItemText for the caller to read afterwards. Index must be within
        /// localFilesList.Items.
        /// </summary>
        internal void ReadItemText()
        {
            ItemText = Owner.localFilesList.Items[Index].SubItems[0].Text;
        }
    }

    private sealed class PageAddressSetter
    {
        public BrowserForm Owner;

        public string Text;

        internal void SetResultText()
        {
            Owner.urlTextBox.Text = Text;
        }
    }

    private sealed class CountLabelUpdater
    {
        public BrowserForm Owner;

        public MatchCollection Matches;

        internal void SetRowCountText()
        {
            // One is subtracted from RowCount here, as for the other count labels. Matches is held
            // for MatchRowAdder, which reads it through Counter.
            Owner.resultCountLabel.Text = (Owner.resultGrid.RowCount - 1).ToString();
        }

        internal void SetDomainCountText()
        {
            Owner.domainCountLabel.Text = Owner.domainHits.Count.ToString();
        }
    }

    private sealed class MatchRowAdder
    {
        public int Index;

        public CountLabelUpdater Counter;

        /// <summary>
        /// Inserts one row at linkCount: icon 0 in column 0, blanks in columns 1 and 2, and the
        /// whole match lowercased in column 3. linkCount is raised in the statement that writes
        /// column 3, after the index is used, so the next match lands below it. Example: linkCount
        /// 7 inserts at 7 and leaves 8. Index must be below Matches.Count.
        /// </summary>
        internal void AddMatchRow()
        {
            BrowserForm owner = Counter.Owner;
            owner.resultGrid.Rows.Insert(owner.linkCount);
            owner.resultGrid[0, owner.linkCount].Value = owner.iconList.Images[0];
            owner.resultGrid[1, owner.linkCount].Value = "";
            owner.resultGrid[2, owner.linkCount].Value = "";
            owner.resultGrid[3, owner.linkCount++].Value = Counter.Matches[Index].Groups[0].Value.ToLower();
            // Scrolls so that the grid's last row is the first one shown.
            owner.resultGrid.FirstDisplayedScrollingRowIndex = owner.resultGrid.RowCount - 1;
        }
    }

    private sealed class ContainsFilter
    {
        public string Text;

        public BrowserForm Owner;

        public Func<string, bool> ContainsPredicate;

        public Func<string, bool> ContainsPredicateAlt;

        /// <summary>
        /// Unlike the helpers above, ContainsSymbol and ContainsSymbolAlt do not lowercase the
        /// text, so the match is case-sensitive. Both give the same answer for the same symbol.
        /// </summary>
        internal bool ContainsSymbol(string symb)
        {
            return Text.Contains(symb);
        }

        internal bool ContainsSymbolAlt(string symb)
        {
            return Text.Contains(symb);
        }

        internal void ShowRowCount()
        {
            // Subtracts one from RowCount, as CountLabelUpdater does. The domain count below comes
            // from domainHits, not knownDomains.
            Owner.resultCountLabel.Text = (Owner.resultGrid.RowCount - 1).ToString();
        }

        internal void ShowDomainCount()
        {
            Owner.domainCountLabel.Text = Owner.domainHits.Count.ToString();
        }
    }
}
