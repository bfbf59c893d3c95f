using Abot.Crawler;
using Abot.Poco;
using log4net;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LeadProcessorLib;
using System.Runtime.CompilerServices;

namespace LorbeRen
{
	public partial class WebLeadExtactor : Form
	{
		/// <summary>
		/// Start handler. It checks the input for the selected tab, rebuilds every filter list from
		/// the settings in am, then starts the crawl, worker and ip threads. Each early return
		/// happens before any thread starts, so a rejected start leaves no work running.
		/// </summary>
		private void StartSearch(object sender, EventArgs e)
		{
			List<string> uriList = new List<string>();
			bool isSearchEngineEmailCrawling = false;
			if (kj(0))
			{
				MessageBox.Show((IWin32Window)base.Parent, string.Concat("Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly.", Environment.NewLine, "Please contact support@vendor.example with your purchase information."), "Registeraton Cancelled");
				return;
			}
			this.ca = true;
			this.bb = false;
			// Tab 2 is allowed to start without an internet connection.
			if (bo.IsInternetAvailable() == 0 && eq.SelectedIndex != 2)
			{
				MessageBox.Show("Internet connection is not available. Please check your internet connection.", "Internet Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			this.am.LoadSettings();
			this.bd = this.am.PhoneMinLen;
			this.be = this.am.PhoneMaxLen;
			string keywords = "";
			WebLeadExtactor.ck = false;
			this.cm = false;
			int selectedIndex = eq.SelectedIndex;
			if (selectedIndex != 0)
			{
				if (selectedIndex == 1)
				{
					uriList.AddRange(B30AA.Items.Cast<ListViewItem>().Select(GetListItemText));
				}
			}
			else
			{
				if (ey.Items.Count < 1)
				{
					MessageBox.Show("Please add Keywords to search Contacts.");
					return;
				}
				if (C40A1.CheckedItems.Count == 0)
				{
					MessageBox.Show("Please select one or more search engines from search engine list.");
					return;
				}
				// Engines are matched by a substring of their name, case-insensitively, and the
				// first branch that fits wins. A name containing both "Yahoo" and "Mail" goes to
				// the Yahoo branch.
				foreach (ListViewItem listViewItem in C40A1.CheckedItems)
				{
					if (listViewItem.SubItems[0].Text.IndexOf("Bing", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							// AddRange enumerates the query at once, so the template is read while
							// listViewItem still refers to this engine.
							// The template gets the keyword with spaces turned into '+' and page
							// 0. For example, "red shoes" becomes "red+shoes". Null characters are
							// stripped from the result.
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Google", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							// Google and Yahoo templates also take %linksnum%, fixed at 10
							// results.
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("%linksnum%", "10")
								.Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Yahoo", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("%linksnum%", "10")
								.Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("ASk", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Baidu", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							// Baidu gets the trimmed keyword with spaces left as they are.
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Trim()).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Mail", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Yandex", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							// Yandex encodes spaces as %20 instead of '+'.
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(" ", "%20")).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Rambler", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(ey.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
				}
				for (int i = 0; i < ey.Items.Count; i++)
				{
					// The keywords are joined, each ended by a line break, into a key that is
					// compared with cc. For example, "a" and "b" give "a\nb\n", unlike the single
					// keyword "ab".
					keywords += ey.Items[i].SubItems[0].Text + "\n";
				}
				isSearchEngineEmailCrawling = true;
			}
			this.bk.Clear();
			this.bl.Clear();
			if (this.am.bFax || this.am.bPhone)
			{
				if (this.am.CountryCodes.Trim().Length == 0 && this.am.MobileCodes.Trim().Length == 0 && this.am.LandlineCodes.Trim().Length == 0 && MessageBox.Show("You have not added(selected) phone filters like country code or area code to optimize your search results. To get best results please add country code and area codes" + Environment.NewLine + "Would you like to add these filters?", "Configurations", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					this.am.SelectTab(1);
					this.am.ShowDialog();
				}
			}
			// The limits are read again because the filter dialog above may have changed them.
			this.bd = this.am.PhoneMinLen;
			this.be = this.am.PhoneMaxLen;
			this.bs = this.am.PhoneFilterMatchSide;
			if (eq.SelectedIndex != 2 && uriList.Count == 0)
			{
				MessageBox.Show("URL List is empty.");
				return;
			}
			// This pattern accepts text with at least bd digits and any non-digits between them.
			// With bd = 7, "(555) 123-4567" matches and "12-34" does not.
			this.co = "^\\D*(?:\\d\\D*){" + this.bd + ",}$";
			if (!cs.Visible)
			{
				C3AA1(visibleAnyHowness: true);
			}
			if (this.am.OmitPhoneContainging != null)
			{
				// Phone exclusions are split on any whitespace, and the entries are lowercased so
				// they can be compared without regard to case. Empty pieces are dropped.
				string[] omittedPhones = Regex.Replace(this.am.OmitPhoneContainging, "\\t|\\n|\\r", " ").Split(' ');
				this.av = new List<string>();
				foreach (string entry in omittedPhones.Select(item => item.Trim()).Where(item => item.Length > 0))
				{
					av.Add(entry.ToLower());
				}
			}
			string[] prefixes = Regex.Replace(this.am.RegExTxt, "\\t|\\n|\\r", "\r").Split('\r');
			if (this.bf != null && this.bf.Any())
			{
				this.bf.Clear();
			}
			foreach (string prefix in prefixes.Where(item => item.Trim().Length > 0))
			{
				this.bf.Add(prefix);
			}
			if (this.BFAAA != null && this.BFAAA.Any())
			{
				this.BFAAA.Clear();
			}
			// Code lists also treat spaces as separators, so a single code cannot contain a space.
			string[] countryCodes = Regex.Replace(this.am.CountryCodes, "\\t| |\\n|\\r", "\r").Split('\r');
			foreach (string code in countryCodes.Where(item => item.Trim().Length > 0))
			{
				this.BFAAA.Add(code.Trim());
			}
			if (this.CFAA1 != null && this.CFAA1.Any())
			{
				this.CFAA1.Clear();
			}
			string[] mobileCodes = Regex.Replace(this.am.MobileCodes, "\\t| |\\n|\\r", "\r").Split('\r');
			foreach (string code in mobileCodes.Where(item => item.Trim().Length > 0))
			{
				this.CFAA1.Add(code.Trim());
			}
			if (this.br != null && this.br.Any())
			{
				this.br.Clear();
			}
			string[] landlineCodes = Regex.Replace(this.am.LandlineCodes, "\\t| |\\n|\\r", "\r").Split('\r');
			foreach (string code in landlineCodes.Where(item => item.Trim().Length > 0))
			{
				this.br.Add(code.Trim());
			}
			if (this.am.OmitEamilsContainging != null)
			{
				// Email exclusions are split on spaces as well as line breaks.
				string[] omittedEmails = Regex.Replace(this.am.OmitEamilsContainging, "\\t|\\n|\\r| ", "\r").Split('\r');
				this.aw = new List<string>();
				foreach (string entry in omittedEmails.Select(item => item.Trim()).Where(item => item.Length > 0))
				{
					aw.Add(entry.ToLower());
				}
			}
			if (this.bx != null && this.bx.Any())
			{
				this.bx.Clear();
			}
			if (this.am.EmailMustHave != null)
			{
				// Required email parts are split only on tabs and line breaks, so an entry may
				// contain spaces.
				string[] requiredParts = Regex.Replace(this.am.EmailMustHave.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				this.bx = requiredParts.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
			}
			this.CEAA1.Clear();
			// The separator characters from the settings are placed inside a character class. Each
			// character is a single alternative, and characters such as ']' or '^' change the
			// meaning of the class.
			this.CEAA1.Add("((?<=(?i)Skype\\s*[" + this.am.strSepSkype + "]+[-]?\\s*)|(?<=(?i)Skype id\\s*[" + this.am.strSepSkype + "]+[-]?\\s*)|(?<=(?i)Skype name\\s*[" + this.am.strSepSkype + "]+[-*]?\\s*))([_,-.:]?\\w*)+");
			this.bj.Clear();
			// Fax digits start with a digit or '+' and may continue with digits, parentheses,
			// spaces, '.' and '-'.
			this.bj.Add("((?<=(?i)Fax No[" + this.am.strSepFax + "]+\\s*)|(?<=(?i)Fax Number[" + this.am.strSepFax + "]+\\s*)|(?<=(?i)fax[" + this.am.strSepFax + "]+\\s*))([0-9+][0-9() .-]*)");
			this.bh.Clear();
			// AIM names are taken from a "screenname=" query parameter.
			this.bh.Add("(?<=(?i)[?]+screenname=)(\\w*)+");
			this.BEAAA.Clear();
			// ICQ numbers come either from a "uin=" query parameter or from text after "QQ" or
			// "ICQ" and a separator.
			this.BEAAA.Add("(?<=(?i)[?]+uin=)(\\d*)+");
			this.BEAAA.Add("((?<=(?i)QQ\\s*[" + this.am.strSepICQ + "]+\\s*)|(?<=(?i)ICQ\\s*[" + this.am.strSepICQ + "]+\\s*))(\\d*)+");
			WebLeadExtactor.ap = 0;
			if (this.am.ChkClearLogs)
			{
				try
				{
					// A failure to clear the log is ignored, so the start goes ahead anyway.
					File.WriteAllText("log.txt", string.Empty);
				}
				catch (Exception)
				{
				}
			}
			if (this.bw != null && this.bw.Any())
			{
				this.bw.Clear();
			}
			if (this.am.TextBoxParsePageonlyHaving != null)
			{
				string[] words = Regex.Replace(this.am.TextBoxParsePageonlyHaving.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				List<string> requiredWords = words.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
				// An empty list is stored as null, which leaves no page-content filter set.
				this.bw = (requiredWords.Any() ? requiredWords : null);
			}
			if (this.BHAAA != null && this.BHAAA.Any())
			{
				this.BHAAA.Clear();
			}
			if (this.CHAA1 != null && this.CHAA1.Any())
			{
				this.CHAA1.Clear();
			}
			if (this.am.TextDotSymbol != null)
			{
				string[] words = Regex.Replace(this.am.TextDotSymbol.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				List<string> dotWords = words.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
				// An empty list is stored as null, as with bw.
				this.BHAAA = (dotWords.Any() ? dotWords : null);
			}
			if (this.am.TextAtRateOfSymbol != null)
			{
				string[] words = Regex.Replace(this.am.TextAtRateOfSymbol.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				List<string> atWords = words.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
				this.CHAA1 = (atWords.Any() ? atWords : null);
			}
			CDAA1 = true;
			// Tab 2 runs RunLocalFiles on its own thread, with no URL list, no iq crawler and no
			// ProcessQueuedPages workers. It is also the only tab exempt from the internet and
			// empty-list checks.
			if (eq.SelectedIndex == 2)
			{
				ba = true;
				aq = new Thread(RunLocalFiles);
				aq.Start();
			}
			else
			{
				SaveSearchSettings();
				ClearAutoSaveFiles();
				SaveData();
				ao = iq(isSearchEngineEmailCrawling);
				ba = false;
				int tabIndex = eq.SelectedIndex;
				if (fy.Checked)
				{
					foreach (string uri in uriList.Where(item => item.Trim().Length > 0))
					{
						object removed;
						// The start URLs are taken out of CGAA1 so that a resumed history does not
						// skip the pages the user asked for.
						CGAA1.TryRemove(uri, out removed);
					}
					// The previous queue BGAAA is offered for reuse only when the same tab runs
					// again. On tab 0 the user is asked only when the keyword string differs from
					// the last run. For bc value 3 the queue is always dropped.
					if (cd == tabIndex)
					{
						switch (eq.SelectedIndex)
						{
						case 0:
							if (!(cc == keywords) && BGAAA != null && BGAAA.Count > 0)
							{
								if (MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									BGAAA = null;
								}
								cc = keywords;
							}
							break;
						case 1:
							switch (bc)
							{
							case 1:
								if (BGAAA != null && BGAAA.Count > 0 && MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									BGAAA = null;
								}
								break;
							case 2:
								if (BGAAA != null && BGAAA.Count > 0 && MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									BGAAA = null;
								}
								break;
							case 3:
								BGAAA = null;
								break;
							}
							break;
						case 2:
							break;
						case 3:
							switch (bc)
							{
							case 1:
								if (BGAAA != null && BGAAA.Count > 0 && MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									BGAAA = null;
								}
								break;
							case 2:
								if (BGAAA != null && BGAAA.Count > 0 && MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									BGAAA = null;
								}
								break;
							case 3:
								BGAAA = null;
								break;
							}
							break;
						}
					}
					else if (BGAAA != null && BGAAA.Count > 0 && MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						BGAAA = null;
					}
					// History is passed to the crawler only when the kept queue or the page set
					// still holds entries.
					if ((BGAAA != null && BGAAA.Count > 0) || (CGAA1 != null && CGAA1.Count > 0))
					{
						ao.PreviousCrawledPagesHistory(BGAAA, CGAA1);
					}
				}
				// tabIndex is a local copied before the thread starts, so DoWork gets the tab as
				// it was at start even if the user switches tabs later.
				aq = new Thread(() => { DoWork(uriList, isSearchEngineEmailCrawling, ao, tabIndex); });
				aq.Start();
				cd = eq.SelectedIndex;
				int threads = Convert.ToInt32(ev.SelectedItem);
				if (!isSearchEngineEmailCrawling)
				{
					threads = Convert.ToInt32(ev.SelectedItem);
				}
				// ProcessQueuedPages workers are started as half the selected count, rounded down, with at least
				// one. For example, 5 starts 2 threads and 1 starts 1. ThreadCount counts them
				// until they end.
				if (threads >= 2)
				{
					for (int j = 0; j < threads / 2; j++)
					{
						Interlocked.Increment(ref ThreadCount);
						new Thread(ProcessQueuedPages).Start();
					}
				}
				else
				{
					Interlocked.Increment(ref ThreadCount);
					new Thread(ProcessQueuedPages).Start();
				}
			}
			ar = new Thread(ip);
			ar.Start();
			// The input controls stay disabled while a run is active.
			foreach (Control control in eq.Controls)
			{
				control.Enabled = false;
			}
			foreach (Control control in eh.Controls)
			{
				control.Enabled = false;
			}
			EnableCommands(false);
		}

		/// <summary>
		/// Maps a contact kind to its flag in bp. bAll enables every kind. Any kind above 8 has no
		/// flag, so it is true only through bAll.
		/// </summary>
		private bool IsKindExported(int kind)
		{
			if (this.bp.bAll)
			{
				return true;
			}
			if (kind == 0 && this.bp.bEmail)
			{
				return true;
			}
			if (kind == 1 && this.bp.bPhone)
			{
				return true;
			}
			if (kind == 2 && this.bp.bSkype)
			{
				return true;
			}
			if (kind == 3 && this.bp.bFax)
			{
				return true;
			}
			if (kind == 4 && this.bp.bMSN)
			{
				return true;
			}
			if (kind == 5 && this.bp.bAIM)
			{
				return true;
			}
			if (kind == 6 && this.bp.bICQ)
			{
				return true;
			}
			if (kind == 7 && this.bp.bYahoo)
			{
				return true;
			}
			if (kind == 8 && this.bp.bGoogle)
			{
				return true;
			}
			return false;
		}
	}
}
