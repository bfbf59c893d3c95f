using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Abot.Crawler;
using CefSharp;

/// <summary>
/// The line filters, the licence gate and UI state, the search query, the toolbar and loading
/// state, the search-engine link loading, local-file mode and the browser's event handlers.
/// </summary>
public partial class BrowserForm : Form, IRequestHandler
{
	/// <summary>
	/// The phone-number edition flag; this build is the e-mail edition, so it stays false.
	/// </summary>
	private static bool environmentChecked;

	private int runningProcessCount;

	private List<string> forbiddenNews;

	private List<string> blockedPageTerms;

	private bool CategoryLineHasText(string line)
	{
		return line.Trim().Length > 0;
	}

	private bool CategoryLineOpensSection(string line)
	{
		return line.Trim().StartsWith("[");
	}

	private bool CategoryLineClosesSection(string line)
	{
		return line.Trim().EndsWith("]");
	}

	private bool ConfigLineHasText(string line)
	{
		return line.Trim().Length > 0;
	}

	private bool ConfigLineOpensSection(string line)
	{
		return line.Trim().StartsWith("[");
	}

	private bool ConfigLineClosesSection(string line)
	{
		return line.Trim().EndsWith("]");
	}

	private bool AddTokenHasText(string token)
	{
		return token.Trim().Length > 0;
	}

	private bool ImportTokenHasText(string token)
	{
		return token.Trim().Length > 0;
	}

	private string ItemTextSelector(ListViewItem item)
	{
		return item.Text;
	}

	/// <summary>
	/// The result area (grid and statistics column) takes the height left between the tabs and
	/// the bottom bar.
	/// </summary>
	private void PrepareLayout()
	{
		splitPanel.Top = menuStrip.Height + 1 + topLayout.Height;
		splitPanel.Width = ClientRectangle.Width;
		splitPanel.Height = ClientRectangle.Height - splitPanel.Top - statusBar.Height;
	}

	/// <summary>
	/// Writes one line to the log list, newest first, coloured by its kind. Runs on the UI thread
	/// (ReportMessage marshals to it).
	/// </summary>
	private void ShowMessage(string ID, string Msg, MessageKind kind = MessageKind.NORMALMESSAGE)
	{
		try
		{
			ListViewItem item = new ListViewItem(DateTime.Now.ToLongTimeString());
			item.SubItems.Add(ID + " " + Msg);
			item.ForeColor = kind == MessageKind.ERRORMESSAGE ? Color.Red : kind == MessageKind.WARNING ? Color.DarkOrange : kind == MessageKind.HAPPYMESSAGE ? Color.Green : SystemColors.WindowText;
			logList.Items.Insert(0, item);
		}
		catch
		{
		}
	}

	/// <summary>
	/// The licence gate of starts, exports, page processing and autosave: true, so closed, while
	/// the licence object does not answer with this session's value, as for every copy that is not
	/// registered. Mode 0, the one its callers use, only asks.
	/// </summary>
	private bool IsTrialExpired(int mode)
	{
		try
		{
			return crawler2.CheckGridVals() != activeSessionId;
		}
		catch
		{
			return true;
		}
	}

	/// <summary>
	/// Asked when no activation id is known: true only for a copy the licence object reports
	/// activated; otherwise the licence-key dialog is offered and the answer asked again.
	/// </summary>
	private bool SelectTotals()
	{
		try
		{
			if (AppInfo.IsLicensed)
			{
				return true;
			}
			new AppInfo(runningProcessCount, true).ShowDialog(this);
			return AppInfo.IsLicensed;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Shows what the licence object says of this copy: the register button offers an upgrade only
	/// to a copy it reports activated, and enable false locks the search button. A given message is
	/// shown when showMessage is set.
	/// </summary>
	private void UpdateUiState(bool enable, bool showMessage, string message)
	{
		try
		{
			pasteButton.Text = crawler2.Activate() == activeSessionId ? UiText.CSETTING : UiText.cREGUSER;
			saveToolButton.Enabled = enable;
			if (showMessage && message != "")
			{
				MessageBox.Show(this, message);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The search text of an input row: its term, then its keyword; with appendDetails also its
	/// extra text. A row with fewer than four columns gives "".
	/// </summary>
	private string BuildSearchQuery(ListViewItem item, bool appendDetails = true)
	{
		try
		{
			string text = item.SubItems[0].Text.Trim();
			if (item.SubItems[1].Text.Trim().Length > 0)
			{
				text = text + " " + item.SubItems[1].Text.Trim();
			}
			if (appendDetails && item.SubItems[3].Text.Trim().Length > 0)
			{
				text = text + " " + item.SubItems[3].Text.Trim();
			}
			return text.Trim();
		}
		catch
		{
		}
		return "";
	}

	/// <summary>
	/// Applies one flag to the toolbar buttons and menu items of a run.
	/// </summary>
	private void SetToolbarEnabled(bool enabled = true)
	{
		try
		{
			loadSessionButton.Enabled = enabled;
			clearResultsButton.Enabled = enabled;
			removeRowsButton.Enabled = enabled;
			importButton.Enabled = enabled;
			exportToolButton.Enabled = enabled;
			saveToolButton.Enabled = enabled;
			optionsMenu.Enabled = enabled;
			exportDatabaseMenu.Enabled = enabled;
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// While the browser loads, its go button is locked.
	/// </summary>
	private void SetLoading(bool isLoading)
	{
		goButton.Enabled = !isLoading;
	}

	private int GetPageSize(int connection)
	{
		return connection;
	}

	private void SetRunState(int state)
	{
		startLevel = state;
	}

	private string SplittedContent(string content, string term)
	{
		return content.Replace(term, "");
	}

	/// <summary>
	/// How long a search page may take in the browser, in milliseconds: the search-engine delay
	/// set in the options, at least one second.
	/// </summary>
	private int WaitForNavigationTime()
	{
		return (int)Math.Max(1000, options.SearchEngineMaxDelay);
	}

	private static void OnPageCrawlDisallowed(object sender, PageCrawlDisallowedArgs e)
	{
	}

	/// <summary>
	/// Counts a search-engine link queued for the browser and logs it.
	/// </summary>
	private void IncreaseCrawledLinks(string message)
	{
		Interlocked.Increment(ref searchLinkCount);
		ReportMessage(message, searchLinkCount.ToString());
	}

	/// <summary>
	/// Loads each search-engine link the crawler hands over (sizeCache: address and link row id)
	/// into the browser, one at a time, while the crawl runs and then until every link handed over
	/// is loaded, unless the run is stopped; the loaded page reaches HandleSearchEnginePage through
	/// the browser's loading event.
	/// </summary>
	private void LoadSiteSizes()
	{
		try
		{
			List<string> loaded = new List<string>();
			while (!isStopping && (IsCrawling(false) || sizeCache.Keys.Any(k => !loaded.Contains(k))))
			{
				foreach (string url in sizeCache.Keys.Where(k => !loaded.Contains(k)).ToList())
				{
					if (isStopping)
					{
						break;
					}
					loaded.Add(url);
					lastId = sizeCache[url];
					Invoke(new MethodInvoker(() => browser.Load(url)));
					// The browser shows one page at a time: each gets the navigation time before the
					// next is loaded.
					Thread.Sleep(WaitForNavigationTime());
				}
				Thread.Sleep(500);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The Local Files tab's button: Yes picks a folder, No picks files; each picked path not yet
	/// listed joins localFilesList, which RunLocalMode reads.
	/// </summary>
	private void AddLocalFilesButton_Click(object sender, EventArgs e)
	{
		List<string> paths = new List<string>();
		DialogResult choice = MessageBox.Show(this, UiText.AddFolderQuestion, UiText.AddLocalFilesTitle, MessageBoxButtons.YesNoCancel);
		if (choice == DialogResult.Yes)
		{
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			if (folderDialog.ShowDialog(this) == DialogResult.OK)
			{
				paths.Add(folderDialog.SelectedPath);
			}
		}
		else if (choice == DialogResult.No)
		{
			OpenFileDialog fileDialog = new OpenFileDialog { Filter = UiText.LocalFilesFilter, Multiselect = true, RestoreDirectory = true };
			if (fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				paths.AddRange(fileDialog.FileNames);
			}
		}
		foreach (string path in paths.Where(p => !localFilesList.Items.Cast<ListViewItem>().Any(item => item.Text == p)))
		{
			localFilesList.Items.Add(path);
		}
	}

	/// <summary>
	/// Local mode: reads every file of the local list, folders with their subfolders, from the
	/// last row up, and extracts from its text. StopButton_Click sets stopLocalMode to stop it.
	/// </summary>
	private void RunLocalMode()
	{
		ListItemReader reader = new ListItemReader();
		reader.Owner = this;
		reader.Index = localFilesList.Items.Count - 1;
		while (reader.Index >= 0 && !stopLocalMode)
		{
			localFilesList.Invoke(new MethodInvoker(reader.ReadItemText));
			try
			{
				if (Directory.Exists(reader.ItemText))
				{
					foreach (string file in Directory.GetFiles(reader.ItemText, "*", SearchOption.AllDirectories))
					{
						if (stopLocalMode)
						{
							break;
						}
						ProcessLocalFile(file);
					}
				}
				else
				{
					ProcessLocalFile(reader.ItemText);
				}
			}
			catch (Exception)
			{
			}
			reader.Index--;
		}
		IsCrawling(true);
		FinishCrawl();
	}

	private void ProcessLocalFile(string path)
	{
		LocalFileLabelSetter setter = new LocalFileLabelSetter();
		setter.Owner = this;
		setter.Text = path;
		try
		{
			localFileLabel.Invoke(new MethodInvoker(setter.SetText));
			if (!File.Exists(path))
			{
				return;
			}
			byte[] bytes = File.ReadAllBytes(path);
			string extension = Path.GetExtension(path).ToLower();
			List<Uri> links = new List<Uri>();
			string text = extension == ".pdf" ? LorbeRen.UtilFunctions.ReadPDF(bytes, ref links)
				: extension == ".docx" ? LorbeRen.UtilFunctions.ReadWordProcessing(bytes)
				: extension == ".xlsx" ? LorbeRen.UtilFunctions.ReadExcelFileSAX(bytes, path, this)
				: File.ReadAllText(path);
			if (!string.IsNullOrEmpty(text))
			{
				ProcessRequest(text, path, true);
			}
		}
		catch (Exception)
		{
		}
	}

	private void OnBrowserLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
	{
		LoadingContext context = new LoadingContext();
		context.Owner = this;
		context.Browser = sender;
		context.EventArgs = e;
		Invoke(new MethodInvoker(context.UpdateReloadState));
		if (e.IsLoading)
		{
			return;
		}
		DeferredNavigation navigation = new DeferredNavigation();
		navigation.Handler = context;
		browser.GetMainFrame().GetSourceAsync().ContinueWith(t =>
		{
			navigation.Url = t.Result ?? "";
			BeginInvoke(new MethodInvoker(navigation.Navigate));
		});
	}

	private void OnBrowserStatusMessage(object sender, StatusMessageEventArgs e)
	{
		StatusMessageHandler handler = new StatusMessageHandler();
		handler.Owner = this;
		handler.EventArgs = e;
		Invoke(new MethodInvoker(handler.SetStatus));
	}

	private void OnBrowserTitleChanged(object sender, TitleChangedEventArgs e)
	{
		TitleChangeHandler handler = new TitleChangeHandler();
		handler.Owner = this;
		handler.EventArgs = e;
		Invoke(new MethodInvoker(handler.SetTitle));
	}

	private void OnBrowserAddressChanged(object sender, AddressChangedEventArgs e)
	{
		AddressChangeHandler handler = new AddressChangeHandler();
		handler.Owner = this;
		handler.EventArgs = e;
		Invoke(new MethodInvoker(handler.SetAddress));
	}
}
