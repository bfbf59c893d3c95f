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
			string text = "";
			WebLeadExtactor.ck = false;
			this.cm = false;
			int selectedIndex = eq.SelectedIndex;
			int num = selectedIndex;
			if (num != 0)
			{
				if (num == 1)
				{
					Func<ListViewItem, string> selector = nr;
					uriList.AddRange(Enumerable.Select(Enumerable.Cast<ListViewItem>(B30AA.Items), selector));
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
						List<string> list = uriList;
						IEnumerable<ListViewItem> source = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector2 = delegate (ListViewItem item)
						{
							// AddRange enumerates the query at once, so the template is read while
							// listViewItem still refers to this engine.
							var listItem = listViewItem;
							// The template gets the keyword with spaces turned into '+' and page
							// 0. For example, "red shoes" becomes "red+shoes". Null characters are
							// stripped from the result.
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list.AddRange(Enumerable.Select(source, selector2));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Google", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list2 = uriList;
						IEnumerable<ListViewItem> source2 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector3 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							// Google and Yahoo templates also take %linksnum%, fixed at 10
							// results.
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("%linksnum%", "10")
								.Replace("\0", string.Empty);
						};
						list2.AddRange(Enumerable.Select(source2, selector3));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Yahoo", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list3 = uriList;
						IEnumerable<ListViewItem> source3 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector4 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("%linksnum%", "10")
								.Replace("\0", string.Empty);
						};
						list3.AddRange(Enumerable.Select(source3, selector4));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("ASk", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list4 = uriList;
						IEnumerable<ListViewItem> source4 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector5 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list4.AddRange(Enumerable.Select(source4, selector5));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Baidu", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list5 = uriList;
						IEnumerable<ListViewItem> source5 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector6 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							// Baidu gets the trimmed keyword with spaces left as they are.
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Trim()).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list5.AddRange(Enumerable.Select(source5, selector6));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Mail", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list6 = uriList;
						IEnumerable<ListViewItem> source6 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector7 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list6.AddRange(Enumerable.Select(source6, selector7));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Yandex", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list7 = uriList;
						IEnumerable<ListViewItem> source7 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector8 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							// Yandex encodes spaces as %20 instead of '+'.
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(" ", "%20")).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list7.AddRange(Enumerable.Select(source7, selector8));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Rambler", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list8 = uriList;
						IEnumerable<ListViewItem> source8 = Enumerable.Cast<ListViewItem>(ey.Items);
						Func<ListViewItem, string> selector9 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list8.AddRange(Enumerable.Select(source8, selector9));
					}
				}
				for (int i = 0; i < ey.Items.Count; i++)
				{
					// The keywords are joined, each ended by a line break, into a key that is
					// compared with cc. For example, "a" and "b" give "a\nb\n", unlike the single
					// keyword "ab".
					text += ey.Items[i].SubItems[0].Text + "\n";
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
			char[] separator;
			if (this.am.OmitPhoneContainging != null)
			{
				// Phone exclusions are split on any whitespace, and the entries are lowercased so
				// they can be compared without regard to case. Empty pieces are dropped.
				string input = Regex.Replace(this.am.OmitPhoneContainging, "\\t|\\n|\\r", " ");
				char[] separator2 = new char[1]
				{
					' '
				};
				string[] array = input.Split(separator2);
				this.av = new List<string>();
				string[] array2 = array;
				Func<string, string> selector10 = (string item) => item.Trim();
				foreach (string s in Enumerable.Where(Enumerable.Select(array2, selector10), (string item) => item.Length > 0))
				{
					av.Add(s.ToLower());
				}
			}
			string[] array3 = Regex.Replace(this.am.RegExTxt, "\\t|\\n|\\r", "\r").Split('\r');
			if (this.bf != null && this.bf.Any())
			{
				this.bf.Clear();
			}
			string[] array4 = array3;
			Func<string, bool> predicate = (string item) => item.Trim().Length > 0;
			foreach (string item2 in Enumerable.Where(array4, predicate))
			{
				this.bf.Add(item2);
			}
			if (this.BFAAA != null && this.BFAAA.Any())
			{
				this.BFAAA.Clear();
			}
			separator = new char[1]
			{
				'\r'
			};
			// Code lists also treat spaces as separators, so a single code cannot contain a space.
			string[] array5 = Regex.Replace(this.am.CountryCodes, "\\t| |\\n|\\r", "\r").Split(separator);
			string[] array6 = array5;
			Func<string, bool> predicate2 = (string item) => item.Trim().Length > 0;
			foreach (string item3 in Enumerable.Where(array6, predicate2))
			{
				this.BFAAA.Add(item3.Trim());
			}
			if (this.CFAA1 != null && this.CFAA1.Any())
			{
				this.CFAA1.Clear();
			}
			separator = new char[1]
			{
				'\r'
			};
			string[] array7 = Regex.Replace(this.am.MobileCodes, "\\t| |\\n|\\r", "\r").Split(separator);
			string[] array8 = array7;
			Func<string, bool> predicate3 = (string item) => item.Trim().Length > 0;
			foreach (string item4 in Enumerable.Where(array8, predicate3))
			{
				this.CFAA1.Add(item4.Trim());
			}
			if (this.br != null && this.br.Any())
			{
				this.br.Clear();
			}
			separator = new char[1]
			{
				'\r'
			};
			string[] array9 = Regex.Replace(this.am.LandlineCodes, "\\t| |\\n|\\r", "\r").Split(separator);
			string[] array10 = array9;
			Func<string, bool> predicate4 = (string item) => item.Trim().Length > 0;
			foreach (string item5 in Enumerable.Where(array10, predicate4))
			{
				this.br.Add(item5.Trim());
			}
			if (this.am.OmitEamilsContainging != null)
			{
				// Email exclusions are split on spaces as well as line breaks.
				string input2 = Regex.Replace(this.am.OmitEamilsContainging, "\\t|\\n|\\r| ", "\r");
				char[] separator3 = new char[1]
				{
					'\r'
				};
				string[] array11 = input2.Split(separator3);
				this.aw = new List<string>();
				string[] array12 = array11;
				Func<string, string> selector11 = (string item) => item.Trim();
				foreach (string s2 in Enumerable.Where(Enumerable.Select(array12, selector11), (string item) => item.Length > 0))
				{
					aw.Add(s2.ToLower());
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
				string input3 = Regex.Replace(this.am.EmailMustHave.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator4 = new char[1]
				{
					'\r'
				};
				string[] array13 = input3.Split(separator4);
				string[] array14 = array13;
				Func<string, string> selector12 = (string item) => item.Trim();
				this.bx = Enumerable.Where(Enumerable.Select(array14, selector12), (string item) => item.Length > 0).ToList();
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
				string text2 = Regex.Replace(this.am.TextBoxParsePageonlyHaving.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator5 = new char[1]
				{
					'\r'
				};
				string[] array15 = text2.Split(separator5);
				string[] array16 = array15;
				Func<string, string> selector13 = (string item) => item.Trim();
				List<string> list9 = Enumerable.Where(Enumerable.Select(array16, selector13), (string item) => item.Length > 0).ToList();
				// An empty list is stored as null, which leaves no page-content filter set.
				this.bw = (list9.Any() ? list9 : null);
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
				string text3 = Regex.Replace(this.am.TextDotSymbol.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator6 = new char[1]
				{
					'\r'
				};
				string[] array17 = text3.Split(separator6);
				string[] array18 = array17;
				Func<string, string> selector14 = (string item) => item.Trim();
				List<string> list10 = Enumerable.Where(Enumerable.Select(array18, selector14), (string item) => item.Length > 0).ToList();
				// An empty list is stored as null, as with bw.
				this.BHAAA = (list10.Any() ? list10 : null);
			}
			if (this.am.TextAtRateOfSymbol != null)
			{
				string text4 = Regex.Replace(this.am.TextAtRateOfSymbol.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator7 = new char[1]
				{
					'\r'
				};
				string[] array19 = text4.Split(separator7);
				string[] array20 = array19;
				Func<string, string> selector15 = (string item) => item.Trim();
				List<string> list11 = Enumerable.Where(Enumerable.Select(array20, selector15), (string item) => item.Length > 0).ToList();
				this.CHAA1 = (list11.Any() ? list11 : null);
			}
			CDAA1 = true;
			// Tab 2 runs RunLocalFiles on its own thread, with no URL list, no iq crawler and no ProcessQueuedPages
			// workers. It is also the only tab exempt from the internet and empty-list checks.
			if (eq.SelectedIndex == 2)
			{
				ba = true;
				aq = new Thread(RunLocalFiles);
				aq.Start();
			}
			else
			{
				lp();
				lo();
				SaveData();
				ao = iq(isSearchEngineEmailCrawling);
				ba = false;
				int tabIndex = eq.SelectedIndex;
				if (fy.Checked)
				{
					IEnumerable<string> targetUris = Enumerable.Where(uriList, (string item) => item.Trim().Length > 0);
					foreach (string uri in targetUris)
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
							if (!(cc == text) && BGAAA != null && BGAAA.Count > 0)
							{
								if (MessageBox.Show("In the last search there were " + BGAAA.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									BGAAA = null;
								}
								cc = text;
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
				int num2 = Convert.ToInt32(ev.SelectedItem);
				if (!isSearchEngineEmailCrawling)
				{
					num2 = Convert.ToInt32(ev.SelectedItem);
				}
				// ProcessQueuedPages workers are started as half the selected count, rounded down, with at least
				// one. For example, 5 starts 2 threads and 1 starts 1. ThreadCount counts them
				// until they end.
				if (num2 >= 2)
				{
					for (int j = 0; j < num2 / 2; j++)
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
			foreach (Control control2 in eh.Controls)
			{
				control2.Enabled = false;
			}
			EnableCommands(false);
		}

		/// <summary>
		/// Maps a contact type index to its flag in bp. bAll enables every index. Any index above 8
		/// has no flag, so it is true only through bAll.
		/// </summary>
		private bool IsKindExported(int index)
		{
			if (this.bp.bAll)
			{
				return true;
			}
			if (index == 0 && this.bp.bEmail)
			{
				return true;
			}
			if (index == 1 && this.bp.bPhone)
			{
				return true;
			}
			if (index == 2 && this.bp.bSkype)
			{
				return true;
			}
			if (index == 3 && this.bp.bFax)
			{
				return true;
			}
			if (index == 4 && this.bp.bMSN)
			{
				return true;
			}
			if (index == 5 && this.bp.bAIM)
			{
				return true;
			}
			if (index == 6 && this.bp.bICQ)
			{
				return true;
			}
			if (index == 7 && this.bp.bYahoo)
			{
				return true;
			}
			if (index == 8 && this.bp.bGoogle)
			{
				return true;
			}
			return false;
		}
	}
}
