using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The crawler window's constructor: it creates the controls, the licence object, the option and
/// location dialogs and the export options, and fills the lists and combos the code reads before
/// any handler runs.
/// </summary>
public partial class CrawlerForm : Form
{
	public CrawlerForm()
	{
		try
		{
			InitializeComponent();
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
		}
		try
		{
			instance = this;
			InitializeCrawler("Stubs.dll");
			// The session value the licence object's answers are compared with (see GetOrSetRunning).
			currentDepth = crawler2.GridPrinting;
			CountRunningInstances();
			options = new SettingsForm(this);
			selectionDialog = new SelectionForm(this);
			exportOptions = new ExportDialog();
			rowNumberBrush = new SolidBrush(Color.SteelBlue);
			for (int i = 0; i <= 50; i++)
			{
				if (i > 0)
				{
					depthBox.Items.Add(i.ToString());
					crawlThreadsBox.Items.Add(i.ToString());
					workerCountBox.Items.Add(i.ToString());
				}
				externalDepthBox.Items.Add(i.ToString());
			}
			depthBox.SelectedIndex = depthBox.Items.IndexOf("2");
			externalDepthBox.SelectedIndex = externalDepthBox.Items.IndexOf("1");
			crawlThreadsBox.SelectedIndex = crawlThreadsBox.Items.IndexOf("10");
			workerCountBox.SelectedIndex = workerCountBox.Items.IndexOf("4");
			// Column 0 holds the row image; cells 1 to 3 the contact, its source and its page;
			// cell 4 the hidden type code that the export and the results file read.
			resultGrid.Columns.Add(new DataGridViewImageColumn { HeaderText = "", Width = 20, DefaultCellStyle = { NullValue = null } });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Contact" });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Source" });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Page" });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Type", Visible = false });
			resultGrid.RowHeadersWidth = 60;
			SetupLogList();
			LoadProfiles();
			LoadStopWords();
			PrepareJobs();
			elapsedTick.Start();
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
		}
	}

	/// <summary>
	/// The licence gate of starts, exports and autosave (BrowserForm's IsExportBlocked and
	/// IsTrialExpired): true, so closed, while the licence object does not answer with this
	/// session's value, as for every copy that is not registered. Mode 0, the one its callers use,
	/// only asks.
	/// </summary>
	private bool GetOrSetRunning(int mode)
	{
		try
		{
			return crawler2.CheckGridVals() != currentDepth;
		}
		catch
		{
			return true;
		}
	}

	/// <summary>
	/// Shows what the licence object says of this copy: the register button offers an upgrade only
	/// to a copy it reports activated, and enable false locks the start button. A given message is
	/// shown when showMessage is set.
	/// </summary>
	private void UpdateLicense(bool enable, bool showMessage, string message)
	{
		try
		{
			refreshButton2.Text = crawler2.Activate() == currentDepth ? "Upgrade" : "Register";
			startToolButton.Enabled = enable;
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
	/// Takes a key entered in the registration dialog. Only the licence object decides: unless it
	/// reports this copy activated, the user is told so and the copy stays unregistered.
	/// </summary>
	private bool ProcessRemoteNotices(int attempt, string key)
	{
		if (crawler2.Activate() != currentDepth)
		{
			MessageBox.Show(this, "The key was not accepted.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}
		UpdateLicense(true, false, "");
		return true;
	}

	/// <summary>
	/// Stores the registration details in the registration file; the reset stores them empty.
	/// </summary>
	private void SaveRegistration(string user, string email, string key, string path)
	{
		crawler2.WriteConfig("Registration", "User", user, path);
		crawler2.WriteConfig("Registration", "Email", email, path);
		crawler2.WriteConfig("Registration", "Key", key, path);
	}

	/// <summary>
	/// An INI read for SettingsForm (and the category lookup), done by the licence object's INI call.
	/// </summary>
	public static string ReadIniValue(string section, string key, string defaultValue, int size, string path)
	{
		return new LinkProcessorLeadLib.Crawler().ReadConfig(section, key, defaultValue, size, path);
	}

	public static void WriteIniValue(string section, string key, string value, string path)
	{
		new LinkProcessorLeadLib.Crawler().WriteConfig(section, key, value, path);
	}

	/// <summary>
	/// Logs an error line.
	/// </summary>
	private void ReportError(string message)
	{
		ShowLogMessage(message, "", MessageKind.ERRORMESSAGE);
	}

	/// <summary>
	/// Locks (or unlocks) the page-limit and thread inputs, which a page-limit option sets itself.
	/// </summary>
	private void EnableInputs(bool enabled)
	{
		crawlThreadsBox.Enabled = enabled;
		workerCountBox.Enabled = enabled;
	}

	/// <summary>
	/// Widens the last column of the keyword, source and URL lists to fill their width; no column
	/// gets narrower than it is.
	/// </summary>
	private void ResizeColumns()
	{
		foreach (ListView list in new ListView[] { keywordRowsList, sourceList, urlListView })
		{
			if (list.Columns.Count > 0)
			{
				int rest = list.Columns.Cast<ColumnHeader>().Take(list.Columns.Count - 1).Sum(column => column.Width);
				ColumnHeader last = list == sourceList ? list.Columns[0] : list.Columns[list.Columns.Count - 1];
				last.Width = Math.Max(last.Width, list.ClientSize.Width - (list == sourceList ? 0 : rest) - 4);
			}
		}
	}

	private static Point GetScreenLocation(Control control)
	{
		return control.PointToScreen(Point.Empty);
	}

	/// <summary>
	/// Whether the number, once a number prefix is taken off, begins with one of the mobile
	/// prefixes (the mobile kind of number in IsValidPhoneLength).
	/// </summary>
	private bool HasMobilePrefix(string value)
	{
		return MobilePrefixes.Any(value.StartsWith);
	}

	// A keyword row suits a source when the column that source's search needs is filled: the
	// keyword for query, paged, sorted and filtered searches, the city or state for a region, the
	// postcode for a local search and the category for detail and list pages.
	private bool IsQueryRow(ListViewItem row)
	{
		return row.Text.Trim().Length > 0;
	}

	private bool IsPagedRow(ListViewItem row)
	{
		return row.Text.Trim().Length > 0;
	}

	private bool IsRegionRow(ListViewItem row)
	{
		return (row.SubItems.Count > 2 && row.SubItems[2].Text.Trim().Length > 0) || (row.SubItems.Count > 4 && row.SubItems[4].Text.Trim().Length > 0);
	}

	private bool IsLocalRow(ListViewItem row)
	{
		return row.SubItems.Count > 3 && row.SubItems[3].Text.Trim().Length > 0;
	}

	private bool IsDetailRow(ListViewItem row)
	{
		return row.SubItems.Count > 1 && row.SubItems[1].Text.Trim().Length > 0;
	}

	private bool IsListRow(ListViewItem row)
	{
		return row.SubItems.Count > 1 && row.SubItems[1].Text.Trim().Length > 0;
	}

	private bool IsSortedRow(ListViewItem row)
	{
		return row.Text.Trim().Length > 0;
	}

	private bool IsFilteredRow(ListViewItem row)
	{
		return row.Text.Trim().Length > 0;
	}

	/// <summary>
	/// Makes sure there is a browser job for each of the options.Limit pages LoadPageInBrowser
	/// loads at once, and for the selected site. Job i takes the address of source i of the source
	/// list (empty when there is none) and is a search when that source is a search source. The
	/// browsers sit in the (hidden) browser panel.
	/// </summary>
	private void PrepareJobs()
	{
		for (int i = CrawlJobs.Count; i < Math.Max(options.Limit, SelectedSiteIndex + 1); i++)
		{
			bool hasSource = i < sourceList.Items.Count;
			string address = hasSource && sourceList.Items[i].SubItems.Count > 1 ? sourceList.Items[i].SubItems[1].Text : "";
			bool search = hasSource && sourceList.Items[i].Text.IndexOf(UiStrings.SearchProfileMarker, StringComparison.OrdinalIgnoreCase) >= 0;
			CrawlJob job = new CrawlJob(address, search ? 1 : 0, patternFilterInput.GetImageOption());
			browserPanel.Controls.Add(job.Browser);
			CrawlJobs.Add(job);
		}
	}

	/// <summary>
	/// Drains pendingMailLinks while the crawl runs and until it is empty: an address whose mail
	/// domain is known to resolve, or resolves now, becomes a result (kind 0); a domain that failed
	/// before is not looked up again. The network is asked again on every hundredth lookup.
	/// </summary>
	private void ResolvePendingMailLinks()
	{
		try
		{
			ulong lookups = 0uL;
			bool online = crawler2.IsInternetAvailable() != 0;
			while (CheckRunning(false) || pendingMailLinks.Count > 0)
			{
				if (!pendingMailLinks.TryDequeue(out PendingLink link))
				{
					Thread.Sleep(1);
					continue;
				}
				string[] parts = link.Address.ToLower().Trim().Split('@');
				if (parts.Length < 2)
				{
					continue;
				}
				if (resolvedMailDomains.ContainsKey(parts[1]))
				{
					AddResult(0, link.Address, "", link.Source, link.PageUrl);
				}
				else if (!failedMailDomains.ContainsKey(parts[1]))
				{
					if (lookups++ % 100uL == 0uL)
					{
						online = crawler2.IsInternetAvailable() != 0;
					}
					if (online && ProcessDomainNoCount(parts[1]))
					{
						AddResult(0, link.Address, "", link.Source, link.PageUrl);
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The mail-domain check that ToggleDomainCheck runs on its own thread. The domain of every
	/// address row is looked up, at most workerCountBox lookups at a time; the domains that failed
	/// are looked up once more; then the rows whose domain still failed are removed. Setting
	/// isStopping ends the check early, without the summary.
	/// </summary>
	private void CheckMailDomains()
	{
		int pending = 0;
		int checkedCount = 0;
		int removed = 0;
		int total = 0;
		try
		{
			int maxThreads = 0;
			Invoke(new MethodInvoker(() =>
			{
				maxThreads = Convert.ToInt32(workerCountBox.SelectedItem);
				total = resultGrid.Rows.Count - 1;
			}));
			if (maxThreads < 1)
			{
				maxThreads = 10;
			}
			for (int i = 0; i < total && !isStopping; i++)
			{
				string email = "";
				Invoke(new MethodInvoker(() => email = resultGrid.Rows[i].Cells[1].Value?.ToString() ?? ""));
				string[] parts = email.ToLower().Trim().Split('@');
				if (parts.Length < 2)
				{
					continue;
				}
				string domain = parts[1];
				checkedCount++;
				Invoke(new MethodInvoker(() => statusLabel.Text = "Checking " + email + Environment.NewLine + checkedCount.ToString() + " checked, " + failedMailDomains.Count.ToString() + " domains failed"));
				if (!IsValidUrl(domain))
				{
					failedMailDomains.TryAdd(domain, true);
					continue;
				}
				// The count is raised before the thread starts, and ProcessDomain lowers it.
				Interlocked.Increment(ref pending);
				new Thread(() => ProcessDomain(domain, ref pending)) { IsBackground = true }.Start();
				while (pending > maxThreads && !isStopping)
				{
					Thread.Sleep(1);
				}
			}
			while (pending > 0 && !isStopping)
			{
				Thread.Sleep(1);
			}
			foreach (string domain in failedMailDomains.Keys.ToList())
			{
				if (isStopping)
				{
					break;
				}
				ProcessDomainNoCount(domain);
			}
			Invoke(new MethodInvoker(() =>
			{
				for (int j = resultGrid.Rows.Count - 2; j >= 0 && !isStopping; j--)
				{
					string[] parts = (resultGrid.Rows[j].Cells[1].Value?.ToString() ?? "").ToLower().Trim().Split('@');
					if (parts.Length > 1 && failedMailDomains.ContainsKey(parts[1]) && !resolvedMailDomains.ContainsKey(parts[1]))
					{
						resultGrid.Rows.RemoveAt(j);
						removed++;
					}
				}
				pagesCountLabel.Text = (resultGrid.Rows.Count - 1).ToString();
			}));
		}
		catch (Exception)
		{
		}
		try
		{
			CheckRunning(true);
			Invoke(new MethodInvoker(() =>
			{
				checkDomainsToolButton.Text = "Start Check";
				foreach (Control control in mainTabs.Controls)
				{
					control.Enabled = true;
				}
			}));
			SetBusyState(true);
			if (!isStopping)
			{
				Invoke(new MethodInvoker(() => MessageBox.Show(this, removed.ToString() + " of " + total.ToString() + " rows removed.", "Domain check", MessageBoxButtons.OK)));
			}
		}
		catch (Exception)
		{
		}
	}

	private sealed class PendingLink
	{
		public string Address;

		public string Source;

		public string PageUrl;
	}
}
