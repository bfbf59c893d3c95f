/*
 * Stops a running crawl once the user confirms, builds one readable line from a found contact row,
 * and pulls the decoded search terms out of a job's search-engine address. StopCrawl resumes a
 * crawl thread suspended by a lost connection (not a paused one) before it asks, so the worker
 * does not stay frozen while the dialog waits. After confirmation it stops the crawler and hands
 * the follow-up work to a background thread. FormatItemText and GetSearchQuery swallow every
 * exception and return an empty string instead.
 */
#pragma warning disable CS1702, CS0169, CS0168, CS0067, CS0414, IDE1006, IDE0060, IDE0051, IDE0052, SYSLIB0014, CS0162

using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Abot.Crawler;
using LorbeRen.Properties;

public partial class CrawlerForm : Form
{
    private void StopCrawl()
    {
        try
        {
            SaveProgress();
            // stopCrawlCalls goes up by one on each call here, and once it is above one the extra reset steps
            // below run before the prompt.
            stopCrawlCalls++;
            if (stopCrawlCalls > 1)
            {
                CheckRunning(true);
                CompleteStop();
                SetBusyState(true);
            }
            try
            {
                if (!contentPanel.Visible)
                {
                    contentPanel.Visible = true;
                    browserPanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(UiStrings.UnexpectedErrorPrefix + ex.Message);
            }
            // A thread suspended while the connection was down is resumed before the modal prompt,
            // so the crawl keeps working while the question is open; a paused one stays paused.
            if (!isPaused && (crawlThread.ThreadState & ~ThreadState.Background) == ThreadState.Suspended)
            {
                crawlThread.Resume();
            }
            // Any answer other than Yes returns here and leaves the crawl as it was.
            if (MessageBox.Show(UiStrings.StopCrawlPrompt, UiStrings.StopPromptCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // When the button text holds UiStrings.ResumeButtonText, the thread is resumed, the button is reset
            // to UiStrings.PauseButtonText with the pause image, isPaused is cleared, and a one-second sleep
            // follows before stopping.
            if (pauseResumeButton.Text.Contains(UiStrings.ResumeButtonText))
            {
                if ((crawlThread.ThreadState & ~ThreadState.Background) == ThreadState.Suspended)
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
            // A failure in the prompt stage still sets the busy state and falls through to the
            // stop below.
            SetBusyState(true);
        }
        try
        {
            if (!IsBatchMode)
            {
                // Invoke runs the centring on the label's UI thread; for example, a 400-wide
                // parent and a 100-wide label give Left = 150.
                statusLabel.Invoke(new MethodInvoker(delegate
                {
                    statusLabel.Left = (statusLabel.Parent.Width - statusLabel.Width) / 2;
                    statusLabel.Top = (statusLabel.Parent.Height - statusLabel.Height) / 2;
                    statusLabel.Text = UiStrings.StoppingStatus;
                }));
            }
            stopStarted = true;
            crawler.StopCrawler();
            // A background thread will not keep the process alive if the form closes before
            // WaitForCrawlerStop finishes.
            new Thread(WaitForCrawlerStop)
            {
                IsBackground = true
            }.Start();
        }
        catch
        {
            SetBusyState(true);
        }
    }

    /// <summary>
    /// Appends each non-blank, trimmed sub-item in a fixed order. Column 1 comes first after the
    /// empty prefix, then column 0, separated by a space only if column 1 was non-blank; for example,
    /// "Jane" and "Doe" give "Jane Doe". A row with fewer than six sub-items throws, and the
    /// catch turns that into an empty string.
    /// </summary>
    private string FormatItemText(ListViewItem item, bool appendDetails = true)
    {
        try
        {
            string text = "";
            if (item.SubItems[1].Text != null && item.SubItems[1].Text.Trim().Length > 0)
            {
                text = UiStrings.Empty + item.SubItems[1].Text.Trim();
            }
            if (item.SubItems[0].Text != null && item.SubItems[0].Text.Trim().Length > 0)
            {
                if (item.SubItems[1].Text.Trim().Length > 0)
                {
                    text = text + " " + item.SubItems[0].Text.Trim();
                }
                else
                {
                    text += item.SubItems[0].Text.Trim();
                }
            }
            if (item.SubItems[2].Text != null && item.SubItems[2].Text.Trim().Length > 0)
            {
                text = text + UiStrings.CommaSpace + item.SubItems[2].Text.Trim();
            }
            if (item.SubItems[3].Text != null && item.SubItems[3].Text.Trim().Length > 0)
            {
                // For columns 3 to 5, the prefix depends on whether the text built so far already
                // contains a given marker string.
                if (item.SubItems[3].Text.Trim().Length > 0 && text.Contains(UiStrings.Comma))
                {
                    text = text + UiStrings.CommaSpace + item.SubItems[3].Text.Trim();
                }
                else
                {
                    text = text + UiStrings.CommaSpace + item.SubItems[3].Text.Trim();
                }
            }
            if (item.SubItems[4].Text != null && item.SubItems[4].Text.Trim().Length > 0)
            {
                if (item.SubItems[4].Text.Trim().Length > 0 && text.Contains(UiStrings.Comma))
                {
                    text = text + UiStrings.CommaSpace + item.SubItems[4].Text.Trim();
                }
                else
                {
                    text = text + UiStrings.CommaSpace + item.SubItems[4].Text.Trim();
                }
            }
            if (item.SubItems[0].Text != null && item.SubItems[5].Text.Trim().Length > 0)
            {
                if (item.SubItems[5].Text.Trim().Length > 0 && text.Contains(UiStrings.Comma))
                {
                    text = text + UiStrings.CommaSpace + item.SubItems[5].Text.Trim();
                }
                else
                {
                    text = text + UiStrings.CommaSpace + item.SubItems[5].Text.Trim();
                }
            }
            return text;
        }
        catch
        {
        }
        return "";
    }

    private string GetSearchQuery(int index)
    {
        try
        {
            // Group 1 of each match is a parameter name and group 2 is its value.
            string url = CrawlJobs[index].GetCurrentAddress();
            foreach (Match match in Regex.Matches(url, UiStrings.QueryParameterPattern))
            {
                string key = match.Groups[1].Value;
                string value = match.Groups[2].Value;
                bool hostMatches;
                // A name counts only when the address also contains the host text paired with it;
                // "q" accepts any of three.
                if (key == "p")
                {
                    hostMatches = url.Contains(UiStrings.YahooHost);
                }
                else if (key == "q")
                {
                    hostMatches = url.Contains(UiStrings.GoogleHost) || url.Contains(UiStrings.BingHost) || url.Contains(UiStrings.DuckDuckGoHost);
                }
                else if (key == UiStrings.YandexQueryKey)
                {
                    hostMatches = url.Contains(UiStrings.YandexHost);
                }
                else if (key == UiStrings.BaiduQueryKey)
                {
                    hostMatches = url.Contains(UiStrings.BaiduHost);
                }
                else if (key == UiStrings.AskQueryKey)
                {
                    hostMatches = url.Contains(UiStrings.AskHost);
                }
                else
                {
                    // Parameter names outside this list are skipped.
                    continue;
                }
                if (!hostMatches)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(value))
                {
                    // The first accepted match decides the result, so an empty value returns here
                    // without trying later matches.
                    return "";
                }
                // UrlDecode turns plus signs into spaces and %xx escapes into characters, so
                // "web+design" becomes "web design".
                return HttpUtility.UrlDecode(value);
            }
        }
        catch
        {
            // An index out of range, or any other exception, gives the same empty result as
            // finding no accepted match.
            return "";
        }
        return "";
    }
}
