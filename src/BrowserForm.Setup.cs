/*
 * Runs the form's setup work and the handlers that edit its lists, around a COM crawler object
 * held in crawler2. Shared INI files fill the category combo box and the source list, with each
 * source's details read back through crawler2. Before LoadConfigList or the export handler runs,
 * CreateCrawler must have set crawler2. Other helpers check the Windows version and administrator
 * rights, relaunch the program elevated, add or remove a firewall rule, edit the excluded-URL and
 * output lists, time a crawl, test a proxy, and rebuild the duplicate caches from the result grid.
 * Most methods catch their own exceptions and show an error code with the stack trace and source
 * instead of rethrowing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using LinkProcessorLeadLib;
using NetFwTypeLib;

public partial class BrowserForm : Form, IRequestHandler
{
	private void LoadCategories()
	{
		try
		{
			// Added before the file check, so the combo box holds this entry even when the
			// categories file is missing.
			categoryComboBox.Items.Add(UiText.NoCategoryItem);
			string path = GetSharedFilePath(UiText.CategoriesIniPath);
			if (!File.Exists(path))
			{
				return;
			}
			// Lines come in file order and must pass all three predicates, chained one after
			// another.
			foreach (string line in Enumerable.Where<string>(Enumerable.Where<string>(Enumerable.Where<string>(File.ReadAllLines(path), CategoryLineHasText), CategoryLineOpensSection), CategoryLineClosesSection))
			{
				// Lines containing the hash-sign or semicolon text are skipped entirely rather
				// than stripped.
				if (!line.Contains(UiText.HashSign) && !line.Contains(UiText.Semicolon))
				{
					// Brackets become spaces and the ends are trimmed, so "[Dentists]" gives
					// "Dentists" while inner spaces stay.
					categoryComboBox.Items.Add(line.Replace(']', ' ').Replace('[', ' ').Trim());
				}
			}
		}
		catch (Exception ex)
		{
			// The exception message is not shown, only the stack trace and the source.
			MessageBox.Show(UiText.ErrorCode1016 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private bool IsVersion10OrLater()
	{
		// The version is asked of WMI, which only Windows has (Mono throws): elsewhere it is not
		// Windows 10.
		if (Environment.OSVersion.Platform != PlatformID.Win32NT)
		{
			return false;
		}
		try
		{
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(UiText.VersionQuery);
			if (searcher != null)
			{
				foreach (ManagementBaseObject managementObject in searcher.Get())
				{
					foreach (PropertyData property in ((ManagementObject)managementObject).Properties)
					{
						// A null Value makes ToString throw; the catch below reports it and the
						// method returns false.
						if (property.Name == UiText.VersionPropertyName && !string.IsNullOrEmpty(property.Value.ToString()))
						{
							string[] parts = property.Value.ToString().Split(new char[]
							{
								'.'
							});
							// Only the part before the first dot is compared: "10.0.19045" gives
							// 10 and true, "6.3.9600" gives 6 and false. A non-numeric part throws
							// and ends in the catch.
							if (parts.Length != 0 && Convert.ToInt32(parts[0]) >= 10)
							{
								return true;
							}
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1017 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
		return false;
	}

	private void SetupToolTips()
	{
		try
		{
			// One balloon tooltip serves all five controls: it appears after 1000 ms, stays up
			// 15000 ms, and takes 500 ms to move to another control.
			ToolTip toolTip = new ToolTip
			{
				ToolTipTitle = UiText.ToolTipTitle,
				UseFading = true,
				UseAnimation = true,
				IsBalloon = true,
				ShowAlways = true,
				AutoPopDelay = 15000,
				InitialDelay = 1000,
				ReshowDelay = 500
			};
			toolTip.SetToolTip(addTermsButton, UiText.AddTermsToolTip);
			toolTip.SetToolTip(importTermsButton, UiText.ImportTermsToolTip);
			toolTip.SetToolTip(wholeWebsiteCheck, UiText.WholeWebsiteToolTip);
			toolTip.SetToolTip(crawlDepthLabel, UiText.CrawlDepthLabelToolTip);
			toolTip.SetToolTip(crawlDepthCombo, UiText.CrawlDepthToolTip);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1018 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// The result is true only when skipIfExists finds a matching rule and nothing is changed. An
	/// add or a remove returns false, and so does any exception, which is swallowed.
	/// </summary>
	private bool ConfigureFirewallRule(string applicationPath, NET_FW_RULE_DIRECTION_ direction, NET_FW_ACTION_ action, string mode, bool skipIfExists = true)
	{
		try
		{
			INetFwRule firewallRule = (INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID(UiText.FirewallRuleProgId));
			firewallRule.Action = action;
			firewallRule.Enabled = true;
			firewallRule.InterfaceTypes = UiText.FirewallInterfaceTypes;
			firewallRule.ApplicationName = applicationPath;
			// The rule name is the file name alone, so "C:\tools\app.exe" gives "app.exe". Removal
			// goes by this name.
			firewallRule.Name = Path.GetFileName(applicationPath);
			INetFwPolicy2 netFwPolicy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID(UiText.FirewallPolicyProgId));
			// A rule counts as existing when either its application path or its name matches, so
			// another program with the same file name also matches.
			if (skipIfExists && Enumerable.Any<INetFwRule>(Enumerable.Cast<INetFwRule>(netFwPolicy.Rules), rule => rule.ApplicationName == firewallRule.ApplicationName || rule.Name == firewallRule.Name))
			{
				return true;
			}
			// Direction is set only after the existence check, because the early return leaves the
			// rule unused.
			firewallRule.Direction = direction;
			// Only the exact string "1" adds the rule; any other mode, including null, removes
			// rules with this name.
			if (mode == "1")
			{
				netFwPolicy.Rules.Add(firewallRule);
			}
			else
			{
				netFwPolicy.Rules.Remove(firewallRule.Name);
			}
		}
		catch (Exception)
		{
		}
		return false;
	}

	private void OnHelpRequested(object sender, HelpEventArgs e)
	{
		try
		{
			Help.ShowHelp(this, UiText.HelpUrl);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1019 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void LoadConfigList()
	{
		try
		{
			string filePath = GetSharedFilePath(UiText.SourcesIniPath);
			if (!File.Exists(filePath))
			{
				return;
			}
			// Each line that passes the three predicates becomes one row: name, then description
			// and URL as sub-items 1 and 2.
			foreach (string line in Enumerable.Where<string>(Enumerable.Where<string>(Enumerable.Where<string>(File.ReadAllLines(filePath), ConfigLineHasText), ConfigLineOpensSection), ConfigLineClosesSection))
			{
				string name = line.Replace(']', ' ').Replace('[', ' ').Trim();
				// The keywords are tried in this order and the first match wins, so a name holding
				// both the search and the maps keywords gets 5. A name with no keyword also gets
				// 5.
				int imageIndex = 5;
				if (name.IndexOf(UiText.SearchSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 5;
				}
				else if (name.IndexOf(UiText.MapsSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 9;
				}
				else if (name.IndexOf(UiText.DirectorySourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 3;
				}
				else if (name.IndexOf(UiText.SocialSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 10;
				}
				else if (name.IndexOf(UiText.NewsSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 0;
				}
				else if (name.IndexOf(UiText.JobsSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 2;
				}
				else if (name.IndexOf(UiText.ForumSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 6;
				}
				else if (name.IndexOf(UiText.ShopSourceKeyword, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					imageIndex = 7;
				}
				ListViewItem listViewItem = configListView.Items.Add(name, imageIndex);
				// These two reads come from the sources file, with a 1000-character limit and an
				// empty default.
				string data = crawler2.ReadConfig(name, UiText.SourceDescriptionKey, "", 1000, filePath);
				listViewItem.SubItems.Add(data);
				data = crawler2.ReadConfig(name, UiText.SourceUrlKey, "", 1000, filePath);
				listViewItem.SubItems.Add(data);
				// Visibility is read from the settings file, not the sources file, with the true
				// text as its default, so a source with no entry there starts checked.
				data = crawler2.ReadConfig(name, UiText.SourceVisibleKey, UiText.TrueText, 100, GetSharedFilePath(UiText.SettingsIniPath));
				if (data.Contains(UiText.TrueText))
				{
					listViewItem.Checked = true;
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1020 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private bool IsAdministrator()
	{
		try
		{
			WindowsIdentity current = WindowsIdentity.GetCurrent();
			// The role test checks the token of the running process, so an administrator account
			// running without elevation gets false.
			return current != null && new WindowsPrincipal(current).IsInRole(WindowsBuiltInRole.Administrator);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1021 + ex.StackTrace + UiText.InnerError + ex.Source);
			return false;
		}
	}

	private bool RestartAsAdministrator(string reason)
	{
		// Returns false when no relaunch was tried: the process is already elevated or the user
		// picks No.
		if (IsAdministrator())
		{
			return false;
		}
		if (MessageBox.Show(UiText.ElevationPrompt + Environment.NewLine + Environment.NewLine + UiText.ElevationQuestion, UiText.ElevationCaptionPrefix + reason + "]", MessageBoxButtons.YesNo) == DialogResult.No)
		{
			return false;
		}
		// The run-as verb needs UseShellExecute set to true. The new instance starts in the same
		// working directory, and this process is not closed here.
		ProcessStartInfo processStartInfo = new ProcessStartInfo
		{
			UseShellExecute = true,
			WorkingDirectory = Environment.CurrentDirectory,
			FileName = Application.ExecutablePath,
			Verb = UiText.RunAsVerb
		};
		try
		{
			Process.Start(processStartInfo);
			return true;
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1022 + ex.StackTrace + UiText.InnerError + ex.Source);
			// Returns true even when the start fails, for example when the elevation prompt is
			// cancelled, so true means a relaunch was attempted.
			return true;
		}
	}

	private void CreateCrawler(string libraryName)
	{
		try
		{
			// libraryName is used only in the fallback below, which runs when creating the object
			// fails.
			crawler2 = new Crawler();
		}
		catch (Exception)
		{
			// FileMode.Create overwrites any earlier script. The file holds a single line: the
			// prefix, the base directory with the library name, and the suffix.
			StreamWriter scriptWriter = new StreamWriter(File.Open(AppDomain.CurrentDomain.BaseDirectory + UiText.RegisterScriptFileName, FileMode.Create));
			StringBuilder script = new StringBuilder();
			string command = UiText.RegisterCommandPrefix + AppDomain.CurrentDomain.BaseDirectory + libraryName + UiText.RegisterCommandSuffix;
			script.Append(command);
			script.AppendLine("");
			scriptWriter.Write(script);
			script.Clear();
			scriptWriter.Close();
			// WaitForExit makes the retry below run only after the started process has finished.
			Process process = Process.Start(AppDomain.CurrentDomain.BaseDirectory + UiText.RegisterScriptRunName);
			if (process != null)
			{
				process.WaitForExit();
			}
			// The file checked and the file deleted come from two separate constants.
			if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + UiText.RegisterScriptCheckName))
			{
				File.Delete(AppDomain.CurrentDomain.BaseDirectory + UiText.RegisterScriptDeleteName);
			}
			try
			{
				// The second attempt goes through the class id instead of the constructor. If it
				// fails, the command is shown for a manual run and the process is killed.
				crawler2 = (Crawler)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(UiText.CrawlerClassIdRetry)));
			}
			catch (Exception)
			{
				MessageBox.Show(libraryName + UiText.RegisterFailedMessage + Environment.NewLine + UiText.RegisterManualHint + Environment.NewLine + command);
				Process.GetCurrentProcess().Kill();
			}
		}
	}

	private List<string> GetNewLinks(string content)
	{
		Regex linkRegex = new Regex(UiText.LinkPattern);
		List<string> links = new List<string>();
		try
		{
			// The filter is evaluated lazily while links fills, so repeats are dropped in
			// first-seen order: matches A, B, A give [A, B]. Each Contains check scans the whole
			// list.
			foreach (object match in Enumerable.Where<object>(Enumerable.Cast<object>(linkRegex.Matches(content)), candidate => linkRegex.IsMatch(candidate.ToString()) && !links.Contains(candidate.ToString())))
			{
				links.Add(match.ToString());
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1023 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
		// After an exception, the links gathered so far are still returned.
		return links;
	}

	private void AddExcludedButton_Click(object sender, EventArgs e)
	{
		try
		{
			string text = addTextBox.Text.Trim();
			if (text.Length <= 0)
			{
				return;
			}
			// Matches of the whitespace pattern collapse to single spaces, so each token on the
			// line is handled on its own.
			string[] tokens = Regex.Replace(text, UiText.WhitespacePattern, " ").Split(new char[]
			{
				' '
			});
			bool rejected = false;
			foreach (string token in Enumerable.Where<string>(tokens, AddTokenHasText))
			{
				// A token with neither scheme gets the http prefix, so "example.com" becomes that
				// prefix plus "example.com". The Contains test matches a scheme anywhere in the
				// token.
				string url = !token.Contains(UiText.HttpPrefix) && !token.Contains(UiText.HttpsPrefix) ? UiText.HttpPrefix + token : token;
				if (!Regex.Match(url.Trim(), UiText.UrlPattern).Success)
				{
					rejected = true;
				}
				else
				{
					ListViewItem existing = excludedListView.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == url.Trim());
					// An item counts as present only when its text is the URL itself.
					if (existing == null || !excludedListView.Items.Contains(existing))
					{
						excludedListView.Items.Add(new ListViewItem(url.Trim()));
					}
					else
					{
						rejected = true;
					}
				}
			}
			// Invalid and duplicate tokens share one message, shown once after all tokens are
			// processed. The valid ones are still added.
			if (rejected)
			{
				MessageBox.Show(UiText.InvalidOrDuplicateMessage);
			}
			// The box is cleared even when some tokens were rejected.
			addTextBox.Text = "";
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1024 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void ImportExcludedButton_Click(object sender, EventArgs e)
	{
		OpenFileDialog fileDialog = new OpenFileDialog
		{
			Filter = UiText.TextFileFilter,
			FilterIndex = 1,
			RestoreDirectory = true,
			CheckPathExists = true,
			CheckFileExists = true
		};
		if (fileDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		int count = 0;
		// No try block surrounds this handler, so a file read error is not turned into an
		// error-code message.
		foreach (string line in File.ReadAllLines(fileDialog.FileName))
		{
			if (line.Trim() == string.Empty)
			{
				continue;
			}
			string trimmed = line.Trim();
			if (trimmed.Length > 0)
			{
				string[] tokens = Regex.Replace(trimmed, UiText.WhitespacePattern, " ").Split(new char[]
				{
					' '
				});
				// The busy label is shown and centred over the result grid's parent for each
				// non-empty line of the file.
				busyLabel.Invoke(new MethodInvoker(() =>
				{
					busyLabel.Visible = true;
					busyLabel.Text = UiText.LoadingText;
				}));
				resultGrid.Invoke(new MethodInvoker(() =>
				{
					busyLabel.Left = (resultGrid.Parent.Width - busyLabel.Width) / 2;
					busyLabel.Top = (resultGrid.Parent.Height - busyLabel.Height) / 2;
				}));
				foreach (string token in Enumerable.Where<string>(tokens, ImportTokenHasText))
				{
					string url = !token.Contains(UiText.HttpPrefix) && !token.Contains(UiText.HttpsPrefix) ? UiText.HttpPrefix + token : token;
					// Import checks against a different URL pattern than the manual add does.
					if (Regex.Match(url.Trim(), UiText.ImportUrlPattern).Success)
					{
						// FindItemWithText finds the first item whose text starts with the search
						// text, so a URL counts as present when an existing entry begins with it,
						// unlike the exact match used in the manual add.
						ListViewItem existing = excludedListView.FindItemWithText(url.Trim());
						if (existing == null || !excludedListView.Items.Contains(existing))
						{
							try
							{
								// Only the Uri constructor matters here. Text it cannot parse
								// skips the token and hides the label, which appears again at the
								// next line or the next hundredth entry.
								new Uri(url).Host.ToLower();
							}
							catch (Exception)
							{
								busyLabel.Invoke(new MethodInvoker(() =>
								{
									busyLabel.Visible = false;
								}));
								Application.DoEvents();
								continue;
							}
							excludedListView.Items.Add(new ListViewItem(url.Trim()));
							count++;
							// The count runs across the whole file; each 100th added URL, for
							// example 200, shows the count and pumps messages so the window keeps
							// redrawing.
							if (count % 100 == 0)
							{
								busyLabel.Text = count.ToString() + UiText.ImportedCountSuffix;
								Application.DoEvents();
								busyLabel.Visible = true;
							}
						}
					}
				}
				busyLabel.Invoke(new MethodInvoker(() =>
				{
					busyLabel.Visible = false;
				}));
			}
		}
	}

	private void ExportExcludedButton_Click(object sender, EventArgs e)
	{
		try
		{
			if (excludedListView.Items.Count <= 0)
			{
				MessageBox.Show(UiText.NothingToExportMessage);
				return;
			}
			// When the crawler's value differs from activeSessionId, the handler returns without
			// any message.
			if (crawler2.CheckGridVals() != activeSessionId)
			{
				return;
			}
			if (pasteButton.Text != UiText.StartButtonText)
			{
				UpdateUiState(true, false, "");
			}
			SaveFileDialog fileDialog = new SaveFileDialog
			{
				Filter = UiText.TextFileFilter,
				FilterIndex = 1,
				RestoreDirectory = true
			};
			if (fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Each item's text is written on its own line, in list order.
			List<string> urls = Enumerable.ToList<string>(Enumerable.Select<ListViewItem, string>(Enumerable.Cast<ListViewItem>(excludedListView.Items), ItemTextSelector));
			File.WriteAllLines(fileDialog.FileName, urls);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ExportErrorText + ex.StackTrace + UiText.ExportErrorSource + ex.Source);
		}
	}

	private void RemoveSelectedButton_Click(object sender, EventArgs e)
	{
		try
		{
			// Runs backwards because each removal shrinks SelectedItems; a forward index would
			// skip every other selected item.
			for (int i = excludedListView.SelectedItems.Count - 1; i >= 0; i--)
			{
				ListViewItem item = excludedListView.SelectedItems[i];
				excludedListView.Items.Remove(item);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1026 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void ClearExcludedButton_Click(object sender, EventArgs e)
	{
		try
		{
			// The caption depends on environmentChecked; only the Yes answer clears the list.
			if (MessageBox.Show(UiText.ClearConfirmMessage, environmentChecked ? UiText.PhoneEditionClearCaption : UiText.ClearCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			for (int i = excludedListView.Items.Count - 1; i >= 0; i--)
			{
				ListViewItem item = excludedListView.Items[i];
				excludedListView.Items.Remove(item);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1027 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private bool ContainsOutputItem(ListViewItem candidate)
	{
		for (int i = 0; i < outputListView.Items.Count; i++)
		{
			// Two rows are equal when the texts of their first four columns match. The candidate
			// needs at least four sub-items, or indexing throws.
			if (outputListView.Items[i].SubItems[0].Text == candidate.SubItems[0].Text && outputListView.Items[i].SubItems[1].Text == candidate.SubItems[1].Text && outputListView.Items[i].SubItems[2].Text == candidate.SubItems[2].Text && outputListView.Items[i].SubItems[3].Text == candidate.SubItems[3].Text)
			{
				return true;
			}
		}
		return false;
	}

	private void AddPastedLines_Click(object sender, EventArgs e)
	{
		try
		{
			string text = pasteBox.Text.Trim();
			// The pasted text is ignored when it equals lastPasteText or still contains the
			// placeholder marker. This method never updates lastPasteText.
			if (lastPasteText == pasteBox.Text.Trim() || pasteBox.Text.Contains(UiText.SearchTermsPlaceholderMarker))
			{
				text = "";
			}
			if (text.Length <= 0)
			{
				return;
			}
			// The '\r' of CRLF text is dropped, so it does not become part of the row text.
			string[] lines = text.Replace("\r", "").Split(new char[]
			{
				'\n'
			});
			string categoryText = "";
			// selectedCategory changes only when a real category is chosen; otherwise the earlier
			// value is kept. A null SelectedItem throws and ends in the catch.
			if (categoryComboBox.SelectedItem.ToString() != "" && categoryComboBox.SelectedItem.ToString().Trim() != UiText.NoCategoryItem)
			{
				selectedCategory = categoryComboBox.SelectedItem.ToString();
			}
			if (locationTextBox.Text.Trim() != "")
			{
				categoryText = locationTextBox.Text.Trim();
			}
			foreach (string line in lines)
			{
				if (!string.IsNullOrEmpty(options.Keywords.Trim()))
				{
					// Each line yields one row for each '!'-separated keyword: lines "a" and "b"
					// with keywords "x!y" give four rows, (a,x), (a,y), (b,x) and (b,y).
					foreach (string keyword in options.Keywords.Trim().Split(new char[]
					{
						'!'
					}))
					{
						ListViewItem row = new ListViewItem(line);
						row.SubItems.Add(keyword.Trim());
						row.SubItems.Add(selectedCategory.Trim());
						row.SubItems.Add(categoryText.Trim());
						// Rows whose four columns equal an existing output row are not added
						// again.
						if (row == null || !ContainsOutputItem(row))
						{
							outputListView.Items.Add(row);
						}
					}
				}
				else
				{
					ListViewItem row = new ListViewItem(line);
					row.SubItems.Add("");
					row.SubItems.Add(selectedCategory.Trim());
					row.SubItems.Add(categoryText.Trim());
					if (row == null || !ContainsOutputItem(row))
					{
						outputListView.Items.Add(row);
					}
				}
			}
			pasteBox.Text = "";
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1028 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void WatchProgress()
	{
		try
		{
			// Each call makes a new stopwatch, so the elapsed time counts from this call.
			crawlTimer = new Stopwatch();
			crawlTimer.Start();
			// The loop blocks the calling thread for the whole crawl, polling once per second.
			while (IsCrawling(false))
			{
				UpdateElapsedTime();
				Thread.Sleep(1000);
			}
			crawlTimer.Stop();
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1029 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private bool IsProxyReachable(IWebProxy proxy)
	{
		try
		{
			// The test sends a request through the given proxy and gives up after 2000 ms.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(options.ProxyTestUrl);
			request.Proxy = proxy;
			request.UserAgent = UiText.ProxyTestUserAgent;
			request.Accept = UiText.ProxyTestAccept;
			request.Timeout = 2000;
			try
			{
				request.GetResponse().Close();
			}
			catch (Exception)
			{
				// Any failure to get or close the response means the proxy is unreachable.
				return false;
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1030 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
		// Also reached after the outer catch reports an error, for example when the test URL
		// cannot make a request, so that case returns true.
		return true;
	}

	private void InitializeCrawlCaches()
	{
		try
		{
			// New dictionaries replace the old ones, and linkCount resets, so only rows now in the
			// grid seed them.
			cache = new ConcurrentDictionary<string, object>();
			domainHits = new ConcurrentDictionary<string, Tuple<int, int>>();
			linkCount = 0;
			if (resultGrid.RowCount > 0)
			{
				for (int i = 0; i < resultGrid.Rows.Count; i++)
				{
					try
					{
						// The && binds first: a row is skipped when column 1 is null, or when both
						// columns 1 and 3 are empty. If column 1 is empty and column 3 is null,
						// Equals throws and the empty catch skips the row.
						if (resultGrid.Rows[i].Cells[1].Value == null || resultGrid.Rows[i].Cells[1].Value.Equals("") && resultGrid.Rows[i].Cells[3].Value.Equals(""))
						{
							continue;
						}
						// A row of type other than 1, or every row when environmentChecked is set,
						// is stored with the email local-part pattern removed from column 1. A
						// non-numeric column 0 throws and skips the row.
						if (environmentChecked || (resultGrid.Rows[i].Cells[0].Value != null && !resultGrid.Rows[i].Cells[0].Value.Equals("") && Convert.ToInt32(resultGrid.Rows[i].Cells[0].Value.ToString()) != 1))
						{
							cache.TryAdd(Regex.Replace(resultGrid.Rows[i].Cells[1].Value.ToString(), UiText.EmailLocalPartPattern, ""), null);
						}
						else
						{
							cache.TryAdd(resultGrid.Rows[i].Cells[1].Value.ToString(), null);
						}
						// The raw column 1 value is added as well, so both forms are present.
						// TryAdd ignores a key that is already there.
						cache.TryAdd(resultGrid.Rows[i].Cells[1].Value.ToString(), null);
						if (resultGrid.Rows[i].Cells[3].Value == null || resultGrid.Rows[i].Cells[3].Value.Equals(""))
						{
							continue;
						}
						string address = resultGrid.Rows[i].Cells[3].Value.ToString();
						// An address without a scheme gets the http prefix so Uri can parse it.
						// The host passes through GetHostName before it becomes a key.
						string host = GetHostName(new Uri(address.Contains(UiText.HttpPrefix) || address.Contains(UiText.HttpsPrefix) ? address : (UiText.HttpPrefix + address)).Host);
						// A host already present keeps its counts; a new host starts at (0, 0).
						domainHits.TryAdd(host, Tuple.Create<int, int>(0, 0));
					}
					catch
					{
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1031 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}
}
