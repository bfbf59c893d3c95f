/*
 * Starts a contact search from the form. StartSearch checks the input for the selected tab and
 * turns either the keywords with each checked search engine's URL template, or the website list,
 * into start URLs. It then rebuilds the phone, email, page and messenger filters from autoSettings
 * into form fields, all before any thread starts. Tab 2 runs RunLocalFiles alone, while the other
 * tabs save state, build a crawler with CreateCrawler, may hand it the kept pendingPages and
 * visitedUrls, and start RunCrawl and ProcessQueuedPages threads. IsKindExported maps a numeric
 * contact kind to its flag in options.
 */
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
		/// the settings in autoSettings, then starts the crawl, worker and TrackElapsedTime
		/// threads. Each early return happens before any thread starts, so a rejected start leaves
		/// no work running.
		/// </summary>
		private void StartSearch(object sender, EventArgs e)
		{
			// Start URLs gathered here are handed to RunCrawl; only tabs 0 and 1 add to this list,
			// so on any other tab it stays empty.
			List<string> uriList = new List<string>();
			// Set to true only on the keyword tab, and passed both to CreateCrawler and to
			// RunCrawl.
			bool isSearchEngineEmailCrawling = false;
			// When kj(0) returns true, a message is shown and the method returns before any field
			// below is changed.
			if (kj(0))
			{
				MessageBox.Show((IWin32Window)base.Parent, string.Concat("Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly.", Environment.NewLine, "Please contact support@vendor.example with your purchase information."), "Registeraton Cancelled");
				return;
			}
			// These two fields are set before the connection check, so they stay set even when
			// that check returns early.
			this.ca = true;
			this.bb = false;
			if (bo.IsInternetAvailable() == 0 && tabSources.SelectedIndex != 2)
			{
				MessageBox.Show("Internet connection is not available. Please check your internet connection.", "Internet Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Settings are reloaded first so the phone lengths and filter texts read below reflect
			// the stored values.
			this.autoSettings.LoadSettings();
			this.minDigits = this.autoSettings.PhoneMinLen;
			this.maxDigits = this.autoSettings.PhoneMaxLen;
			string keywords = "";
			// The static completion flag is cleared before any thread starts, so a previous run's
			// true value cannot be seen by the new run.
			WebLeadExtactor.searchCompleted = false;
			this.dataSaved = false;
			int selectedIndex = tabSources.SelectedIndex;
			// Tab 1 takes each website list row through GetListItemText; tab 0 builds search URLs
			// instead.
			if (selectedIndex != 0)
			{
				if (selectedIndex == 1)
				{
					uriList.AddRange(lvWebSites.Items.Cast<ListViewItem>().Select(GetListItemText));
				}
			}
			else
			{
				// Both checks run before any URL is built, so a rejected start changes no queue or
				// filter.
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
				// For each checked engine the first name match in this order picks how its
				// template at SubItems[2] is filled. Matching is a case-insensitive substring
				// test, so a name containing both "Google" and "Bing" is treated as Bing, and an
				// engine matching no name adds no URLs.
				foreach (ListViewItem listViewItem in lvSearchEngines.CheckedItems)
				{
					if (listViewItem.SubItems[0].Text.IndexOf("Bing", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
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
						// Google and Yahoo also fill %linksnum% with 10. For example, a template
						// "q=%search%&start=%page%&num=%linksnum%" with "red shoes" becomes
						// "q=red+shoes&start=0&num=10".
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("%linksnum%", "10")
								.Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Yahoo", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("%linksnum%", "10")
								.Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("ASk", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Baidu", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							// Baidu only trims the keyword, so inner spaces are kept as they are
							// rather than turned into '+'.
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Trim()).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Mail", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Yandex", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							// Yandex turns spaces into "%20", so "red shoes" becomes
							// "red%20shoes".
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(" ", "%20")).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
					else if (listViewItem.SubItems[0].Text.IndexOf("Rambler", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						uriList.AddRange(lvKeywords.Items.Cast<ListViewItem>().Select(delegate (ListViewItem item)
						{
							return listViewItem.SubItems[2].Text.Replace("%search%", item.SubItems[0].Text.Replace(' ', '+')).Replace("%page%", "0").Replace("\0", string.Empty);
						}));
					}
				}
				for (int i = 0; i < lvKeywords.Items.Count; i++)
				{
					// The keywords are joined, each ended by a line break, into a key that is
					// compared with lastKeywords. For example, "a" and "b" give "a\nb\n", unlike
					// the single keyword "ab".
					keywords += lvKeywords.Items[i].SubItems[0].Text + "\n";
				}
				isSearchEngineEmailCrawling = true;
			}
			// Both queues are emptied before the crawl and worker threads start, so no content
			// from an earlier run is processed.
			this.queuedContents.Clear();
			this.queuedAddresses.Clear();
			if (this.autoSettings.bFax || this.autoSettings.bPhone)
			{
				// The prompt appears only when all three code lists are blank; answering No
				// continues the start with no phone code filters.
				if (this.autoSettings.CountryCodes.Trim().Length == 0 && this.autoSettings.MobileCodes.Trim().Length == 0 && this.autoSettings.LandlineCodes.Trim().Length == 0 && MessageBox.Show("You have not added(selected) phone filters like country code or area code to optimize your search results. To get best results please add country code and area codes" + Environment.NewLine + "Would you like to add these filters?", "Configurations", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					this.autoSettings.SelectTab(1);
					this.autoSettings.ShowDialog();
				}
			}
			// Read again after the optional settings dialog, so values edited there are the ones
			// used.
			this.minDigits = this.autoSettings.PhoneMinLen;
			this.maxDigits = this.autoSettings.PhoneMaxLen;
			this.phoneFilterMatchSide = this.autoSettings.PhoneFilterMatchSide;
			// This also catches tab 0 when no checked engine name matched any branch above.
			if (tabSources.SelectedIndex != 2 && uriList.Count == 0)
			{
				MessageBox.Show("URL List is empty.");
				return;
			}
			// This pattern accepts text with at least minDigits digits and any non-digits between
			// them. With minDigits = 7, "(555) 123-4567" matches and "12-34" does not.
			this.REGEX_PHONE = "^\\D*(?:\\d\\D*){" + this.minDigits + ",}$";
			if (!pbBusy.Visible)
			{
				ShowBusy(visible: true);
			}
			// Tabs and line breaks become spaces, then the text is split on spaces and lowercased,
			// so "Fax 000\nTel" gives "fax", "000" and "tel". When the setting is null the
			// previous list is left unchanged.
			if (this.autoSettings.OmitPhoneContainging != null)
			{
				string[] omittedPhones = Regex.Replace(this.autoSettings.OmitPhoneContainging, "\\t|\\n|\\r", " ").Split(' ');
				this.omitPhoneWords = new List<string>();
				foreach (string entry in omittedPhones.Select(item => item.Trim()).Where(item => item.Length > 0))
				{
					omitPhoneWords.Add(entry.ToLower());
				}
			}
			// Each non-blank line of RegExTxt becomes a required phone start, stored as written
			// and not trimmed, unlike the code lists below.
			string[] prefixes = Regex.Replace(this.autoSettings.RegExTxt, "\\t|\\n|\\r", "\r").Split('\r');
			if (this.requiredPhoneStarts != null && this.requiredPhoneStarts.Any())
			{
				this.requiredPhoneStarts.Clear();
			}
			foreach (string prefix in prefixes.Where(item => item.Trim().Length > 0))
			{
				this.requiredPhoneStarts.Add(prefix);
			}
			if (this.countryCodes != null && this.countryCodes.Any())
			{
				this.countryCodes.Clear();
			}
			// Spaces are treated as separators here too, so a country code line "44 1" yields the
			// two codes "44" and "1".
			string[] countryCodeEntries = Regex.Replace(this.autoSettings.CountryCodes, "\\t| |\\n|\\r", "\r").Split('\r');
			foreach (string code in countryCodeEntries.Where(item => item.Trim().Length > 0))
			{
				this.countryCodes.Add(code.Trim());
			}
			if (this.mobileCodes != null && this.mobileCodes.Any())
			{
				this.mobileCodes.Clear();
			}
			string[] mobileCodeEntries = Regex.Replace(this.autoSettings.MobileCodes, "\\t| |\\n|\\r", "\r").Split('\r');
			foreach (string code in mobileCodeEntries.Where(item => item.Trim().Length > 0))
			{
				this.mobileCodes.Add(code.Trim());
			}
			if (this.landlineCodes != null && this.landlineCodes.Any())
			{
				this.landlineCodes.Clear();
			}
			string[] landlineCodeEntries = Regex.Replace(this.autoSettings.LandlineCodes, "\\t| |\\n|\\r", "\r").Split('\r');
			foreach (string code in landlineCodeEntries.Where(item => item.Trim().Length > 0))
			{
				this.landlineCodes.Add(code.Trim());
			}
			if (this.autoSettings.OmitEamilsContainging != null)
			{
				// Spaces split entries as well as line breaks, so each word becomes its own
				// lowercased omit term.
				string[] omittedEmails = Regex.Replace(this.autoSettings.OmitEamilsContainging, "\\t|\\n|\\r| ", "\r").Split('\r');
				this.omitEmailWords = new List<string>();
				foreach (string entry in omittedEmails.Select(item => item.Trim()).Where(item => item.Length > 0))
				{
					omitEmailWords.Add(entry.ToLower());
				}
			}
			// The old list is cleared even when EmailMustHave is null, and a non-null setting with
			// no lines gives an empty list rather than null.
			if (this.requiredEmailEndings != null && this.requiredEmailEndings.Any())
			{
				this.requiredEmailEndings.Clear();
			}
			if (this.autoSettings.EmailMustHave != null)
			{
				string[] requiredParts = Regex.Replace(this.autoSettings.EmailMustHave.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				this.requiredEmailEndings = requiredParts.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
			}
			// Each pattern list is cleared before its pattern is added, so repeated starts do not
			// pile up duplicates.
			this.skypePatterns.Clear();
			// The value is taken after "Skype", "Skype id" or "Skype name" followed by one or more
			// of the strSepSkype characters, an optional '-' and spaces. The value is a run of
			// word characters joined by '_', ',', '-', '.' or ':'.
			this.skypePatterns.Add("((?<=(?i)Skype\\s*[" + this.autoSettings.strSepSkype + "]+[-]?\\s*)|(?<=(?i)Skype id\\s*[" + this.autoSettings.strSepSkype + "]+[-]?\\s*)|(?<=(?i)Skype name\\s*[" + this.autoSettings.strSepSkype + "]+[-*]?\\s*))([_,-.:]?\\w*)+");
			// The lookbehind accepts "Fax No", "Fax Number" or "fax" followed by one or more of
			// the strSepFax characters.
			this.faxPatterns.Clear();
			// Fax digits start with a digit or '+' and may continue with digits, parentheses,
			// spaces, '.' and '-'.
			this.faxPatterns.Add("((?<=(?i)Fax No[" + this.autoSettings.strSepFax + "]+\\s*)|(?<=(?i)Fax Number[" + this.autoSettings.strSepFax + "]+\\s*)|(?<=(?i)fax[" + this.autoSettings.strSepFax + "]+\\s*))([0-9+][0-9() .-]*)");
			this.aimPatterns.Clear();
			// AIM names are read from a "?screenname=" query value and ICQ numbers from "?uin=",
			// or after "QQ" or "ICQ" with one of the strSepICQ separators.
			this.aimPatterns.Add("(?<=(?i)[?]+screenname=)(\\w*)+");
			this.icqPatterns.Clear();
			this.icqPatterns.Add("(?<=(?i)[?]+uin=)(\\d*)+");
			this.icqPatterns.Add("((?<=(?i)QQ\\s*[" + this.autoSettings.strSepICQ + "]+\\s*)|(?<=(?i)ICQ\\s*[" + this.autoSettings.strSepICQ + "]+\\s*))(\\d*)+");
			// The static page counter is reset so the new run counts from zero.
			WebLeadExtactor.pagesProcessed = 0;
			if (this.autoSettings.ChkClearLogs)
			{
				try
				{
					// A failure to empty log.txt is ignored and the start goes on.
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
				// Lines are lowercased, trimmed and blank ones dropped, and the list is stored as
				// null when nothing remains.
				string[] words = Regex.Replace(this.autoSettings.TextBoxParsePageonlyHaving.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				List<string> requiredWords = words.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
				this.pageMustContain = (requiredWords.Any() ? requiredWords : null);
			}
			// Both word lists are cleared first, and then replaced only when their setting text is
			// not null.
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
				string[] words = Regex.Replace(this.autoSettings.TextDotSymbol.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				List<string> enteredDotWords = words.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
				// An empty list is stored as null, as with pageMustContain.
				this.dotWords = (enteredDotWords.Any() ? enteredDotWords : null);
			}
			if (this.autoSettings.TextAtRateOfSymbol != null)
			{
				string[] words = Regex.Replace(this.autoSettings.TextAtRateOfSymbol.ToLower(), "\\t|\\n|\\r", "\r").Split('\r');
				List<string> enteredAtWords = words.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
				this.atWords = (enteredAtWords.Any() ? enteredAtWords : null);
			}
			crawlRunning = true;
			// Tab 2 runs RunLocalFiles on its own thread, with no URL list, no CreateCrawler crawler
			// and no ProcessQueuedPages workers. It is also the only tab exempt from the internet and
			// empty-list checks.
			if (tabSources.SelectedIndex == 2)
			{
				localFilesMode = true;
				crawlThread = new Thread(RunLocalFiles);
				crawlThread.Start();
			}
			else
			{
				// These three calls run in this order before the crawler is created, and are
				// skipped on tab 2.
				SaveSearchSettings();
				ClearAutoSaveFiles();
				SaveData();
				objCrawler = CreateCrawler(isSearchEngineEmailCrawling);
				localFilesMode = false;
				int tabIndex = tabSources.SelectedIndex;
				// With the keep option off, pendingPages and visitedUrls are not passed to the
				// crawler by this method.
				if (chkKeepLastQueue.Checked)
				{
					foreach (string uri in uriList.Where(item => item.Trim().Length > 0))
					{
						object removed;
						// The start URLs are taken out of visitedUrls so that a resumed history
						// does not skip the pages the user asked for.
						visitedUrls.TryRemove(uri, out removed);
					}
					// The previous queue pendingPages is offered for reuse only when the same tab
					// runs again. On tab 0 the user is asked only when the keyword string differs
					// from the last run. For crawlScope value 3 the queue is always dropped.
					if (lastTabIndex == tabIndex)
					{
						switch (tabSources.SelectedIndex)
						{
						case 0:
							// On tab 0 the question is asked only when the keywords changed and
							// the queue is not empty, and the queue is kept without asking when
							// they are unchanged. lastKeywords is updated only inside this branch,
							// so with an empty queue the old key stays.
							if (!(lastKeywords == keywords) && pendingPages != null && pendingPages.Count > 0)
							{
								if (MessageBox.Show("In the last search there were " + pendingPages.Count + " pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									pendingPages = null;
								}
								lastKeywords = keywords;
							}
							break;
						case 1:
							// Scopes 1 and 2 ask before dropping the queue, scope 3 drops it at
							// once, and any other value keeps it.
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
					// History is passed only when there is a queue or visited set to resume from;
					// an answer of No above leaves only visitedUrls.
					if ((pendingPages != null && pendingPages.Count > 0) || (visitedUrls != null && visitedUrls.Count > 0))
					{
						objCrawler.PreviousCrawledPagesHistory(pendingPages, visitedUrls);
					}
				}
				// tabIndex is a local copied before the thread starts, so RunCrawl gets the tab as
				// it was at start even if the user switches tabs later.
				crawlThread = new Thread(() => { RunCrawl(uriList, isSearchEngineEmailCrawling, objCrawler, tabIndex); });
				crawlThread.Start();
				// Recorded after the crawl thread starts; the next start compares its tab against
				// this value.
				lastTabIndex = tabSources.SelectedIndex;
				// Convert.ToInt32 gives 0 for a null selection, which falls to the else branch and
				// starts one worker.
				int threads = Convert.ToInt32(cb_TaskThreads.SelectedItem);
				if (!isSearchEngineEmailCrawling)
				{
					threads = Convert.ToInt32(cb_TaskThreads.SelectedItem);
				}
				// ProcessQueuedPages workers are started as half the selected count, rounded down,
				// with at least one. For example, 5 starts 2 threads and 1 starts 1. workerThreadCount
				// counts them until they end.
				if (threads >= 2)
				{
					for (int j = 0; j < threads / 2; j++)
					{
						Interlocked.Increment(ref workerThreadCount);
						new Thread(ProcessQueuedPages).Start();
					}
				}
				else
				{
					Interlocked.Increment(ref workerThreadCount);
					new Thread(ProcessQueuedPages).Start();
				}
			}
			// The elapsed time thread starts in every case, including tab 2.
			statusThread = new Thread(TrackElapsedTime);
			statusThread.Start();
			// Input controls are disabled only after all threads start, so an early return leaves
			// them enabled.
			foreach (Control control in tabSources.Controls)
			{
				control.Enabled = false;
			}
			foreach (Control control in pnlSearchOptions.Controls)
			{
				control.Enabled = false;
			}
			EnableCommands(false);
		}

		/// <summary>
		/// Maps a contact kind to its flag in options. bAll enables every kind. Any kind above 8
		/// has no flag, so it is true only through bAll.
		/// </summary>
		private bool IsKindExported(int kind)
		{
			// bAll is checked first, so it overrides each single flag. Kind 3 with bFax false and
			// bAll false returns false, as does any negative kind.
			if (this.options.bAll)
			{
				return true;
			}
			if (kind == 0 && this.options.bEmail)
			{
				return true;
			}
			if (kind == 1 && this.options.bPhone)
			{
				return true;
			}
			if (kind == 2 && this.options.bSkype)
			{
				return true;
			}
			if (kind == 3 && this.options.bFax)
			{
				return true;
			}
			if (kind == 4 && this.options.bMSN)
			{
				return true;
			}
			if (kind == 5 && this.options.bAIM)
			{
				return true;
			}
			if (kind == 6 && this.options.bICQ)
			{
				return true;
			}
			if (kind == 7 && this.options.bYahoo)
			{
				return true;
			}
			if (kind == 8 && this.options.bGoogle)
			{
				return true;
			}
			return false;
		}
	}
}
