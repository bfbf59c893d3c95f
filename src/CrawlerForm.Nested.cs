using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlAgilityPack;

/// <summary>
/// The small state objects the crawler window hands to Invoke, LINQ and its threads (each holds
/// what one call site needs), and the cached line filters of DelegateCache.
/// </summary>
public partial class CrawlerForm : Form
{
	/// <summary>
	/// The blank image of a result row's first cell; a row with a null first cell is not saved.
	/// </summary>
	private static readonly Bitmap RowImage = new Bitmap(16, 16);

	private sealed class LogEntryWriter
	{
		public CrawlerForm Owner;

		public MessageKind Level;

		public string Title;

		public string Message;

		/// <summary>
		/// Adds the entry to the log list, coloured by its kind, and appends it to the log file.
		/// </summary>
		internal void AppendLogEntry()
		{
			ListViewItem item = new ListViewItem(Title);
			item.SubItems.Add(Message);
			item.ForeColor = Level == MessageKind.HAPPYMESSAGE ? Color.Green : Level == MessageKind.WARNING ? Color.DarkOrange : Level == MessageKind.ERRORMESSAGE ? Color.Red : SystemColors.WindowText;
			Owner.logList.Items.Add(item);
			item.EnsureVisible();
			Owner.WriteLogLine(Title, Message);
		}
	}

	private sealed class ElapsedUpdater
	{
		public CrawlerForm Owner;

		public string Title;

		internal void SetTitleText()
		{
			Owner.elapsedTimeLabel.Text = Title;
		}
	}

	private sealed class KeywordState
	{
		public CrawlerForm Owner;

		public List<string> Keywords;

		/// <summary>
		/// Shows the page keywords of the run in the status box; with none it shows nothing.
		/// </summary>
		internal void ShowKeywords()
		{
			if (Keywords != null)
			{
				Owner.statusTextBox.Text = string.Join(", ", Keywords);
			}
		}
	}

	private sealed class BrowserKeywordState
	{
		public CrawlerForm Owner;

		public List<string> Keywords;

		internal void ShowKeywords()
		{
			if (Keywords != null)
			{
				Owner.statusTextBox.Text = string.Join(", ", Keywords);
			}
		}
	}

	/// <summary>
	/// A browser run: the job index, the search entries, whether it is a search and the tab
	/// it was started from.
	/// </summary>
	private sealed class BrowserWorkItem
	{
		public CrawlerForm Owner;

		public int JobIndex;

		public List<string> Keywords;

		public bool IsSearch;

		public int TabIndex;

		internal void RunBrowserWork()
		{
			Owner.DoWorkOnBrowser(Keywords, IsSearch, Owner.crawler, TabIndex, JobIndex);
		}
	}

	/// <summary>
	/// A plain run: its start entries and whether it is a tab 0 search.
	/// </summary>
	private sealed class SearchJob
	{
		public CrawlerForm Owner;

		public List<string> Keywords;

		public bool IsSearch;
	}

	private sealed class RequestRunner
	{
		public SearchJob Request;

		public int TabIndex;

		internal void RunRequest()
		{
			Request.Owner.DoWork(Request.Keywords, Request.IsSearch, Request.Owner.crawler, TabIndex);
		}
	}

	/// <summary>
	/// Builds the start addresses of one checked source (Source, a line of the source list) from the
	/// keyword rows: the source's address followed by the row's readable text, escaped.
	/// </summary>
	private sealed class SourceUrlBuilder
	{
		public SearchJob Request;

		public ListViewItem Source;

		internal string BuildQueryUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildPagedUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildRegionUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildLocalUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildDetailUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildListUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildSortedUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}

		internal string BuildFilteredUrl(ListViewItem item)
		{
			return Source.SubItems[1].Text + Uri.EscapeDataString(Request.Owner.FormatItemText(item));
		}
	}

	private sealed class ControlEnablerOnStop
	{
		public Control Target;

		internal void EnableTarget()
		{
			Target.Enabled = true;
		}
	}

	private sealed class ControlEnablerOnPause
	{
		public Control Target;

		internal void EnableTarget()
		{
			Target.Enabled = true;
		}
	}

	private sealed class BrowserStopper
	{
		public CrawlerForm Owner;

		public int JobIndex;

		/// <summary>
		/// Shows the stopping status in the middle of the results.
		/// </summary>
		internal void ShowStoppingStatus()
		{
			Owner.statusLabel.Left = (Owner.statusLabel.Parent.Width - Owner.statusLabel.Width) / 2;
			Owner.statusLabel.Top = (Owner.statusLabel.Parent.Height - Owner.statusLabel.Height) / 2;
			Owner.statusLabel.Text = UiStrings.StoppingStatus;
			Owner.statusLabel.Visible = true;
			Owner.statusLabel.BringToFront();
		}

		/// <summary>
		/// Frees the browser job that asked for the stop.
		/// </summary>
		internal void FreeBrowserJob()
		{
			if (JobIndex >= 0 && JobIndex < Owner.CrawlJobs.Count)
			{
				Owner.CrawlJobs[JobIndex].CheckUsable(true, true);
			}
		}
	}

	/// <summary>
	/// Records which browser job shows a captcha (or that none does), for the form and the crawler.
	/// </summary>
	private sealed class CaptchaNotifier
	{
		public bool Appeared;

		public int JobIndex;

		public CrawlerForm Owner;

		internal void RecordCaptcha()
		{
			Owner.CaptchaAppeared = Appeared;
			Owner.CaptchaIndex = Appeared ? JobIndex : -1;
			Owner.crawler?.SetCaptchaAppreared(Appeared);
		}
	}

	private sealed class StatusUpdater
	{
		public CrawlerForm Owner;

		public string Message;

		internal void ShowMessage()
		{
			Owner.statusTextBox.Text = Message;
		}
	}

	/// <summary>
	/// One result row: its kind, value, second cell (Source) and page; Status becomes 0 once added.
	/// </summary>
	private sealed class ResultRow
	{
		public CrawlerForm Owner;

		public int Kind;

		public string Value;

		public string Source;

		public string PageUrl;

		public short Status;

		/// <summary>
		/// Adds the row above the grid's new-row line and counts it for its page's domain.
		/// </summary>
		internal void AddToGrid()
		{
			int row = Owner.resultGrid.Rows.Add(RowImage, Value, Source, PageUrl, Kind);
			Owner.resultGrid.FirstDisplayedScrollingRowIndex = row;
			Status = 0;
			if (!string.IsNullOrEmpty(PageUrl))
			{
				Owner.IsDomainExhausted(PageUrl, 1, false);
			}
		}
	}

	/// <summary>
	/// A saved result row read back: kind, value, second cell and page.
	/// </summary>
	private sealed class SavedRow
	{
		public CrawlerForm Owner;

		public int Kind;

		public string Value;

		public string Source;

		public string PageUrl;

		internal void AddRowToGrid()
		{
			Owner.resultGrid.Rows.Add(RowImage, Value, Source, PageUrl, Kind);
		}
	}

	private sealed class NumberScan
	{
		public List<Match> Matches;

		public int Index;

		internal bool ContainsMatch(string word)
		{
			return Matches[Index].Groups[0].Value.Contains(word);
		}
	}

	/// <summary>
	/// The address matches of a page and the one being checked; only the match is lower-cased.
	/// </summary>
	private sealed class LinkScan
	{
		public MatchCollection Matches;

		public int Index;

		internal bool MatchBeginsWith(string keyword)
		{
			return Matches[Index].Groups[0].Value.ToLower().StartsWith(keyword);
		}

		internal bool MatchEndsWith(string keyword)
		{
			return Matches[Index].Groups[0].Value.ToLower().EndsWith(keyword);
		}

		internal bool MatchStartsWith(string domain)
		{
			return Matches[Index].Groups[0].Value.ToLower().StartsWith(domain);
		}

		internal bool MatchSuffix(string domain)
		{
			return Matches[Index].Groups[0].Value.ToLower().EndsWith(domain);
		}
	}

	private sealed class ScanCandidate
	{
		public string Text;

		internal bool ContainsRequiredTerm(string item)
		{
			return Text.Contains(item);
		}

		internal bool ContainsRequiredTermWhole(string item)
		{
			return Text.Contains(item);
		}
	}

	private sealed class SplitPart
	{
		public string Text;

		internal bool ContainsRequiredTerm(string item)
		{
			return Text.Contains(item);
		}
	}

	private sealed class WordMatcher
	{
		public string Text;

		internal bool ContainsWord(string word)
		{
			return Text.Contains(word);
		}
	}

	/// <summary>
	/// The busy flag for the start button and the toolbar: IsIdle true means no run is on (Start
	/// shown, toolbar usable), false means a run is on (Stop shown, toolbar locked).
	/// </summary>
	private sealed class ControlStateUpdater
	{
		public CrawlerForm Owner;

		public bool IsIdle;

		internal void UpdateSearchButton()
		{
			Owner.startToolButton.Text = IsIdle ? "Start" : UiStrings.StopButtonText;
			Owner.startToolButton.Image = IsIdle ? LorbeRen.Properties.Resources.search : LorbeRen.Properties.Resources.stop;
		}

		internal void SetControlsEnabled()
		{
			Owner.SetToolbarEnabled(IsIdle);
			Owner.checkDomainsToolButton.Enabled = IsIdle;
		}
	}

	/// <summary>
	/// Only the cell text is lower-cased, so the filter strings must already be lower-case. A null
	/// cell throws.
	/// </summary>
	private sealed class RowCellFilter
	{
		public CrawlerForm Owner;

		public int RowIndex;

		internal bool Column1StartsWith(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[1].Value.ToString().ToLower().StartsWith(f);
		}

		internal bool Column1EndsWith(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[1].Value.ToString().ToLower().EndsWith(f);
		}

		internal bool Column1Contains(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[1].Value.ToString().ToLower().Contains(f);
		}

		internal bool Column2StartsWith(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[2].Value.ToString().ToLower().StartsWith(f);
		}

		internal bool Column2EndsWith(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[2].Value.ToString().ToLower().EndsWith(f);
		}

		internal bool Column2Contains(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[2].Value.ToString().ToLower().Contains(f);
		}

		internal bool Column3StartsWith(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[3].Value.ToString().ToLower().StartsWith(f);
		}

		internal bool Column3EndsWith(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[3].Value.ToString().ToLower().EndsWith(f);
		}

		internal bool Column3Contains(string f)
		{
			return Owner.resultGrid.Rows[RowIndex].Cells[3].Value.ToString().ToLower().Contains(f);
		}
	}

	private sealed class CellValueContext
	{
		public string Value;

		internal bool TextStartsWith(string f)
		{
			return Value.ToLower().StartsWith(f);
		}

		internal bool TextEndsWith(string f)
		{
			return Value.ToLower().EndsWith(f);
		}

		internal bool TextContains(string f)
		{
			return Value.ToLower().Contains(f);
		}
	}

	private sealed class FileLoopState
	{
		public CrawlerForm Owner;

		public string ItemText;

		public int RowIndex;

		internal void ReadItemText()
		{
			ItemText = Owner.fileList.Items[RowIndex].Text;
		}
	}

	private sealed class FileProcessState
	{
		public CrawlerForm Owner;

		public string Value;

		internal void ApplyText()
		{
			Owner.statusTextBox.Text = Value;
		}
	}

	private sealed class CountUpdater
	{
		public CrawlerForm Owner;

		public MatchCollection Matches;

		internal void ShowRowCount()
		{
			Owner.pagesCountLabel.Text = (Owner.resultGrid.RowCount - 1).ToString();
		}

		internal void ShowDomainCount()
		{
			Owner.domainsCountLabel.Text = Owner.domainStats.Count.ToString();
		}
	}

	private sealed class MatchLoopState
	{
		public CountUpdater State;

		public int Index;

		/// <summary>
		/// Adds one link row: the anchor's address, its text, and kind 2.
		/// </summary>
		internal void InsertRow()
		{
			Match match = State.Matches[Index];
			int row = State.Owner.resultGrid.Rows.Add(RowImage, match.Groups["url"].Value, match.Groups["text"].Value, "", 2);
			State.Owner.resultGrid.FirstDisplayedScrollingRowIndex = row;
		}
	}

	private sealed class FilterState
	{
		public string Source;

		public CrawlerForm Owner;

		internal bool ContainsDotTerm(string term)
		{
			return Source.Contains(term);
		}

		internal bool ContainsAtTerm(string term)
		{
			return Source.Contains(term);
		}

		internal void UpdateRowCount()
		{
			Owner.pagesCountLabel.Text = (Owner.resultGrid.RowCount - 1).ToString();
		}

		internal void UpdateDomainCount()
		{
			Owner.domainsCountLabel.Text = Owner.domainStats.Count.ToString();
		}
	}

	/// <summary>
	/// The cached lambdas of the list builders: lines are trimmed, word lists keep lines of two or
	/// more characters, the other lists any non-empty line.
	/// </summary>
	private static class DelegateCache
	{
		internal static class FilterPredicates
		{
			internal static readonly Func<string, string> NormalizePatternFilterTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepPatternFilterTerm = line => line.Length > 0 && line.IndexOf(UiStrings.RegexSeparator) > 0;

			internal static readonly Func<string, string> NormalizeExcludedWord = word => word.Trim();

			internal static readonly Func<string, bool> KeepExcludedWord = word => word.Length > 1;

			internal static readonly Func<string, bool> KeepRequiredNumberTerm = line => line.Length > 0;

			internal static readonly Func<string, bool> KeepNumberPrefix = line => line.Trim().Length > 1;

			internal static readonly Func<string, bool> KeepLandlinePrefix = line => line.Trim().Length > 1;

			internal static readonly Func<string, bool> KeepMobilePrefix = line => line.Trim().Length > 1;

			internal static readonly Func<string, string> NormalizeExcludedMailTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepExcludedMailTerm = line => line.Length > 1;

			internal static readonly Func<string, string> NormalizeMailKeyword = line => line.Trim();

			internal static readonly Func<string, bool> KeepMailKeyword = line => line.Length > 0;

			internal static readonly Func<string, string> NormalizeRequiredMailTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepRequiredMailTerm = line => line.Length > 0;

			internal static readonly Func<string, string> NormalizeRequiredPageTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepRequiredPageTerm = line => line.Length > 0;

			internal static readonly Func<string, bool> KeepReplacementLine = line => line.Trim().Length > 0;

			internal static readonly Func<string, string> NormalizeRemovedTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepRemovedTerm = line => line.Length > 0;

			internal static readonly Func<string, string> NormalizeDotTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepDotTerm = line => line.Length > 0;

			internal static readonly Func<string, string> NormalizeAtTerm = line => line.Trim();

			internal static readonly Func<string, bool> KeepAtTerm = line => line.Length > 0;

			internal static readonly Func<string, string> NormalizeTermLine = line => line.Trim();

			internal static readonly Func<string, bool> KeepTermLine = line => line.Length > 0;

			internal static readonly Func<string, string> NormalizeExcludeLine = line => line.Trim();

			internal static readonly Func<string, bool> KeepExcludeLine = line => line.Length > 0;

			internal static readonly Func<string, string, string> RemoveTerm = (current, term) => current.Replace(term, "");

			/// <summary>
			/// Anchors that carry an href.
			/// </summary>
			internal static readonly Func<HtmlNode, bool> HasHref = node => node.GetAttributeValue(UiStrings.HrefAttribute, "").Length > 0;
		}
	}
}
