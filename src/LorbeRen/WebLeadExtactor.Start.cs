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
		/// the settings in autoSettings, then starts the crawl, worker and TrackElapsedTime threads. Each early return
		/// happens before any thread starts, so a rejected start leaves no work running.
		/// </summary>
		private void kx(object sender, EventArgs e)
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
			if (bo.IsInternetAvailable() == 0 && tabSources.SelectedIndex != 2)
			{
				MessageBox.Show("Internet connection is not available. Please check your internet connection.", "Internet Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			this.autoSettings.LoadSettings();
			this.minDigits = this.autoSettings.PhoneMinLen;
			this.maxDigits = this.autoSettings.PhoneMaxLen;
			string text = "";
			WebLeadExtactor.searchCompleted = false;
			this.dataSaved = false;
			int selectedIndex = tabSources.SelectedIndex;
			int num = selectedIndex;
			if (num != 0)
			{
				if (num == 1)
				{
					Func<ListViewItem, string> selector = nr;
					uriList.AddRange(Enumerable.Select(Enumerable.Cast<ListViewItem>(lvWebSites.Items), selector));
				}
			}
			else
			{
				if (lvKeywords.Items.Count < 1)
				{
					MessageBox.Show("Please add Keywords to search Contacts.");
					return;
				}
				if (lvSearchEngines.CheckedItems.Count == 0)
				{
					MessageBox.Show("Please select one or more search engines from search engine list.");
					return;
				}
				// Engines are matched by a substring of their name, case-insensitively, and the
				// first branch that fits wins. A name containing both "Yahoo" and "Mail" goes to
				// the Yahoo branch.
				foreach (ListViewItem listViewItem in lvSearchEngines.CheckedItems)
				{
					if (listViewItem.SubItems[0].Text.IndexOf("Bing", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						List<string> list = uriList;
						IEnumerable<ListViewItem> source = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source2 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source3 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source4 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source5 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source6 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source7 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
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
						IEnumerable<ListViewItem> source8 = Enumerable.Cast<ListViewItem>(lvKeywords.Items);
						Func<ListViewItem, string> selector9 = delegate (ListViewItem item)
						{
							var listItem = listViewItem;
							return listItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						};
						list8.AddRange(Enumerable.Select(source8, selector9));
					}
				}
				for (int i = 0; i < lvKeywords.Items.Count; i++)
				{
					// The keywords are joined, each ended by a line break, into a key that is
					// compared with lastKeywords. For example, "a" and "b" give "a\nb\n", unlike the single
					// keyword "ab".
					text += lvKeywords.Items[i].SubItems[0].Text + "\n";
				}
				isSearchEngineEmailCrawling = true;
			}
			this.queuedContents.Clear();
			this.queuedAddresses.Clear();
			if (this.autoSettings.bFax || this.autoSettings.bPhone)
			{
				if (this.autoSettings.CountryCodes.Trim().Length == 0 && this.autoSettings.MobileCodes.Trim().Length == 0 && this.autoSettings.LandlineCodes.Trim().Length == 0 && MessageBox.Show("You have not added(selected) phone filters like country code or area code to optimize your search results. To get best results please add country code and area codes" + Environment.NewLine + "Would you like to add these filters?", "Configurations", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					this.autoSettings.SelectTab(1);
					this.autoSettings.ShowDialog();
				}
			}
			// The limits are read again because the filter dialog above may have changed them.
			this.minDigits = this.autoSettings.PhoneMinLen;
			this.maxDigits = this.autoSettings.PhoneMaxLen;
			this.phoneFilterMatchSide = this.autoSettings.PhoneFilterMatchSide;
			if (tabSources.SelectedIndex != 2 && uriList.Count == 0)
			{
				MessageBox.Show("URL List is empty.");
				return;
			}
			// This pattern accepts text with at least minDigits digits and any non-digits between them.
			// With minDigits = 7, "(555) 123-4567" matches and "12-34" does not.
			this.REGEX_PHONE = "^\\D*(?:\\d\\D*){" + this.minDigits + ",}$";
			if (!pbBusy.Visible)
			{
				ShowBusy(visible: true);
			}
			char[] separator;
			if (this.autoSettings.OmitPhoneContainging != null)
			{
				// Phone exclusions are split on any whitespace, and the entries are lowercased so
				// they can be compared without regard to case. Empty pieces are dropped.
				string input = Regex.Replace(this.autoSettings.OmitPhoneContainging, "\\t|\\n|\\r", " ");
				char[] separator2 = new char[1]
				{
					' '
				};
				string[] array = input.Split(separator2);
				this.omitPhoneWords = new List<string>();
				string[] array2 = array;
				Func<string, string> selector10 = (string item) => item.Trim();
				foreach (string s in Enumerable.Where(Enumerable.Select(array2, selector10), (string item) => item.Length > 0))
				{
					omitPhoneWords.Add(s.ToLower());
				}
			}
			string[] array3 = Regex.Replace(this.autoSettings.RegExTxt, "\\t|\\n|\\r", "\r").Split('\r');
			if (this.requiredPhoneStarts != null && this.requiredPhoneStarts.Any())
			{
				this.requiredPhoneStarts.Clear();
			}
			string[] array4 = array3;
			Func<string, bool> predicate = (string item) => item.Trim().Length > 0;
			foreach (string item2 in Enumerable.Where(array4, predicate))
			{
				this.requiredPhoneStarts.Add(item2);
			}
			if (this.countryCodes != null && this.countryCodes.Any())
			{
				this.countryCodes.Clear();
			}
			separator = new char[1]
			{
				'\r'
			};
			// Code lists also treat spaces as separators, so a single code cannot contain a space.
			string[] array5 = Regex.Replace(this.autoSettings.CountryCodes, "\\t| |\\n|\\r", "\r").Split(separator);
			string[] array6 = array5;
			Func<string, bool> predicate2 = (string item) => item.Trim().Length > 0;
			foreach (string item3 in Enumerable.Where(array6, predicate2))
			{
				this.countryCodes.Add(item3.Trim());
			}
			if (this.mobileCodes != null && this.mobileCodes.Any())
			{
				this.mobileCodes.Clear();
			}
			separator = new char[1]
			{
				'\r'
			};
			string[] array7 = Regex.Replace(this.autoSettings.MobileCodes, "\\t| |\\n|\\r", "\r").Split(separator);
			string[] array8 = array7;
			Func<string, bool> predicate3 = (string item) => item.Trim().Length > 0;
			foreach (string item4 in Enumerable.Where(array8, predicate3))
			{
				this.mobileCodes.Add(item4.Trim());
			}
			if (this.landlineCodes != null && this.landlineCodes.Any())
			{
				this.landlineCodes.Clear();
			}
			separator = new char[1]
			{
				'\r'
			};
			string[] array9 = Regex.Replace(this.autoSettings.LandlineCodes, "\\t| |\\n|\\r", "\r").Split(separator);
			string[] array10 = array9;
			Func<string, bool> predicate4 = (string item) => item.Trim().Length > 0;
			foreach (string item5 in Enumerable.Where(array10, predicate4))
			{
				this.landlineCodes.Add(item5.Trim());
			}
			if (this.autoSettings.OmitEamilsContainging != null)
			{
				// Email exclusions are split on spaces as well as line breaks.
				string input2 = Regex.Replace(this.autoSettings.OmitEamilsContainging, "\\t|\\n|\\r| ", "\r");
				char[] separator3 = new char[1]
				{
					'\r'
				};
				string[] array11 = input2.Split(separator3);
				this.omitEmailWords = new List<string>();
				string[] array12 = array11;
				Func<string, string> selector11 = (string item) => item.Trim();
				foreach (string s2 in Enumerable.Where(Enumerable.Select(array12, selector11), (string item) => item.Length > 0))
				{
					omitEmailWords.Add(s2.ToLower());
				}
			}
			if (this.requiredEmailEndings != null && this.requiredEmailEndings.Any())
			{
				this.requiredEmailEndings.Clear();
			}
			if (this.autoSettings.EmailMustHave != null)
			{
				// Required email parts are split only on tabs and line breaks, so an entry may
				// contain spaces.
				string input3 = Regex.Replace(this.autoSettings.EmailMustHave.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator4 = new char[1]
				{
					'\r'
				};
				string[] array13 = input3.Split(separator4);
				string[] array14 = array13;
				Func<string, string> selector12 = (string item) => item.Trim();
				this.requiredEmailEndings = Enumerable.Where(Enumerable.Select(array14, selector12), (string item) => item.Length > 0).ToList();
			}
			this.skypePatterns.Clear();
			// The separator characters from the settings are placed inside a character class. Each
			// character is a single alternative, and characters such as ']' or '^' change the
			// meaning of the class.
			this.skypePatterns.Add("((?<=(?i)Skype\\s*[" + this.autoSettings.strSepSkype + "]+[-]?\\s*)|(?<=(?i)Skype id\\s*[" + this.autoSettings.strSepSkype + "]+[-]?\\s*)|(?<=(?i)Skype name\\s*[" + this.autoSettings.strSepSkype + "]+[-*]?\\s*))([_,-.:]?\\w*)+");
			this.faxPatterns.Clear();
			// Fax digits start with a digit or '+' and may continue with digits, parentheses,
			// spaces, '.' and '-'.
			this.faxPatterns.Add("((?<=(?i)Fax No[" + this.autoSettings.strSepFax + "]+\\s*)|(?<=(?i)Fax Number[" + this.autoSettings.strSepFax + "]+\\s*)|(?<=(?i)fax[" + this.autoSettings.strSepFax + "]+\\s*))([0-9+][0-9() .-]*)");
			this.aimPatterns.Clear();
			// AIM names are taken from a "screenname=" query parameter.
			this.aimPatterns.Add("(?<=(?i)[?]+screenname=)(\\w*)+");
			this.icqPatterns.Clear();
			// ICQ numbers come either from a "uin=" query parameter or from text after "QQ" or
			// "ICQ" and a separator.
			this.icqPatterns.Add("(?<=(?i)[?]+uin=)(\\d*)+");
			this.icqPatterns.Add("((?<=(?i)QQ\\s*[" + this.autoSettings.strSepICQ + "]+\\s*)|(?<=(?i)ICQ\\s*[" + this.autoSettings.strSepICQ + "]+\\s*))(\\d*)+");
			WebLeadExtactor.pagesProcessed = 0;
			if (this.autoSettings.ChkClearLogs)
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
			if (this.pageMustContain != null && this.pageMustContain.Any())
			{
				this.pageMustContain.Clear();
			}
			if (this.autoSettings.TextBoxParsePageonlyHaving != null)
			{
				string text2 = Regex.Replace(this.autoSettings.TextBoxParsePageonlyHaving.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator5 = new char[1]
				{
					'\r'
				};
				string[] array15 = text2.Split(separator5);
				string[] array16 = array15;
				Func<string, string> selector13 = (string item) => item.Trim();
				List<string> list9 = Enumerable.Where(Enumerable.Select(array16, selector13), (string item) => item.Length > 0).ToList();
				// An empty list is stored as null, which leaves no page-content filter set.
				this.pageMustContain = (list9.Any() ? list9 : null);
			}
			if (this.dotWords != null && this.dotWords.Any())
			{
				this.dotWords.Clear();
			}
			if (this.atWords != null && this.atWords.Any())
			{
				this.atWords.Clear();
			}
			if (this.autoSettings.TextDotSymbol != null)
			{
				string text3 = Regex.Replace(this.autoSettings.TextDotSymbol.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator6 = new char[1]
				{
					'\r'
				};
				string[] array17 = text3.Split(separator6);
				string[] array18 = array17;
				Func<string, string> selector14 = (string item) => item.Trim();
				List<string> list10 = Enumerable.Where(Enumerable.Select(array18, selector14), (string item) => item.Length > 0).ToList();
				// An empty list is stored as null, as with pageMustContain.
				this.dotWords = (list10.Any() ? list10 : null);
			}
			if (this.autoSettings.TextAtRateOfSymbol != null)
			{
				string text4 = Regex.Replace(this.autoSettings.TextAtRateOfSymbol.ToLower(), "\\t|\\n|\\r", "\r");
				char[] separator7 = new char[1]
				{
					'\r'
				};
				string[] array19 = text4.Split(separator7);
				string[] array20 = array19;
				Func<string, string> selector15 = (string item) => item.Trim();
				List<string> list11 = Enumerable.Where(Enumerable.Select(array20, selector15), (string item) => item.Length > 0).ToList();
				this.atWords = (list11.Any() ? list11 : null);
			}
			crawlRunning = true;
			// Tab 2 runs C6AA1 on its own thread, with no URL list, no CreateCrawler crawler and no jo
			// workers. It is also the only tab exempt from the internet and empty-list checks.
			if (tabSources.SelectedIndex == 2)
			{
				localFilesMode = true;
				crawlThread = new Thread(C6AA1);
				crawlThread.Start();
			}
			else
			{
				lp();
				lo();
				lm();
				objCrawler = CreateCrawler(isSearchEngineEmailCrawling);
				localFilesMode = false;
				int tabIndex = tabSources.SelectedIndex;
				if (chkKeepLastQueue.Checked)
				{
					IEnumerable<string> targetUris = Enumerable.Where(uriList, (string item) => item.Trim().Length > 0);
					foreach (string uri in targetUris)
					{
						object removed;
						// The start URLs are taken out of visitedUrls so that a resumed history does not
						// skip the pages the user asked for.
						visitedUrls.TryRemove(uri, out removed);
					}
					// The previous queue pendingPages is offered for reuse only when the same tab runs
					// again. On tab 0 the user is asked only when the keyword string differs from
					// the last run. For crawlScope value 3 the queue is always dropped.
					if (lastTabIndex == tabIndex)
					{
						switch (tabSources.SelectedIndex)
						{
						case 0:
							if (!(lastKeywords == text) && pendingPages != null && pendingPages.Count > 0)
							{
								if (MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									pendingPages = null;
								}
								lastKeywords = text;
							}
							break;
						case 1:
							switch (crawlScope)
							{
							case 1:
								if (pendingPages != null && pendingPages.Count > 0 && MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									pendingPages = null;
								}
								break;
							case 2:
								if (pendingPages != null && pendingPages.Count > 0 && MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									pendingPages = null;
								}
								break;
							case 3:
								pendingPages = null;
								break;
							}
							break;
						case 2:
							break;
						case 3:
							switch (crawlScope)
							{
							case 1:
								if (pendingPages != null && pendingPages.Count > 0 && MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									pendingPages = null;
								}
								break;
							case 2:
								if (pendingPages != null && pendingPages.Count > 0 && MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									pendingPages = null;
								}
								break;
							case 3:
								pendingPages = null;
								break;
							}
							break;
						}
					}
					else if (pendingPages != null && pendingPages.Count > 0 && MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						pendingPages = null;
					}
					// History is passed to the crawler only when the kept queue or the page set
					// still holds entries.
					if ((pendingPages != null && pendingPages.Count > 0) || (visitedUrls != null && visitedUrls.Count > 0))
					{
						objCrawler.PreviousCrawledPagesHistory(pendingPages, visitedUrls);
					}
				}
				// tabIndex is a local copied before the thread starts, so DoWork gets the tab as
				// it was at start even if the user switches tabs later.
				crawlThread = new Thread(() => { DoWork(uriList, isSearchEngineEmailCrawling, objCrawler, tabIndex); });
				crawlThread.Start();
				lastTabIndex = tabSources.SelectedIndex;
				int num2 = Convert.ToInt32(cb_TaskThreads.SelectedItem);
				if (!isSearchEngineEmailCrawling)
				{
					num2 = Convert.ToInt32(cb_TaskThreads.SelectedItem);
				}
				// jo workers are started as half the selected count, rounded down, with at least
				// one. For example, 5 starts 2 threads and 1 starts 1. ThreadCount counts them
				// until they end.
				if (num2 >= 2)
				{
					for (int j = 0; j < num2 / 2; j++)
					{
						Interlocked.Increment(ref ThreadCount);
						new Thread(jo).Start();
					}
				}
				else
				{
					Interlocked.Increment(ref ThreadCount);
					new Thread(jo).Start();
				}
			}
			statusThread = new Thread(TrackElapsedTime);
			statusThread.Start();
			// The input controls stay disabled while a run is active.
			foreach (Control control in tabSources.Controls)
			{
				control.Enabled = false;
			}
			foreach (Control control2 in pnlSearchOptions.Controls)
			{
				control2.Enabled = false;
			}
			la(false);
		}

		/// <summary>
		/// Maps a contact type index to its flag in options. bAll enables every index. Any index above 8
		/// has no flag, so it is true only through bAll.
		/// </summary>
		private bool ky(int index)
		{
			if (this.options.bAll)
			{
				return true;
			}
			if (index == 0 && this.options.bEmail)
			{
				return true;
			}
			if (index == 1 && this.options.bPhone)
			{
				return true;
			}
			if (index == 2 && this.options.bSkype)
			{
				return true;
			}
			if (index == 3 && this.options.bFax)
			{
				return true;
			}
			if (index == 4 && this.options.bMSN)
			{
				return true;
			}
			if (index == 5 && this.options.bAIM)
			{
				return true;
			}
			if (index == 6 && this.options.bICQ)
			{
				return true;
			}
			if (index == 7 && this.options.bYahoo)
			{
				return true;
			}
			if (index == 8 && this.options.bGoogle)
			{
				return true;
			}
			return false;
		}
	}
}
