using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LorbeRen.Tests
{
	// The lead extractor window's jobs, run on a window with its own message loop; handlers are
	// called as its controls call them.
	public class WebLeadExtactorTests : IDisposable
	{
		private const string Contacts = "<html><head><title>Contact us</title></head><body><p>Call +1 555 123 4567</p><p>Mail sales@example.test</p>"
			+ "<p>Fax: +1 555 987 6543</p><p>Skype: lead.seller</p><p>AIM aim:goim?screenname=leadbuddy</p><p>ICQ: 1234567</p></body></html>";

		private WebLeadExtactor form;

		private Thread ui;

		// Ends the window's message loop after each test, so that no window is left running.
		public void Dispose()
		{
			form?.BeginInvoke(new Action(Application.ExitThread));
			ui?.Join(10000);
		}

		private WebLeadExtactor Open()
		{
			ManualResetEvent ready = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				form = new WebLeadExtactor();
				form.Load += (s, e) => ready.Set();
				Application.Run(form);
			}) { IsBackground = true };
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			ready.WaitOne(30000);
			// Phone filters set, so Start does not ask for them; the last queue is not offered again.
			File.WriteAllText((string)Call(form, "GetTempFilePath", "AutoSettings.dat"), "CountryCodes=+1");
			Ui(form, () => Get<CheckBox>(form, "chkKeepLastQueue").Checked = false);
			return form;
		}

		private static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
		}

		private static T Get<T>(object target, string name)
		{
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			return (T)(target.GetType().GetField(name, flags)?.GetValue(target) ?? target.GetType().GetProperty(name, flags).GetValue(target));
		}

		private static void Ui(Form form, Action action)
		{
			form.Invoke(action);
		}

		private static List<string> Rows(WebLeadExtactor form)
		{
			List<string> rows = new List<string>();
			Ui(form, () => rows.AddRange(Get<DataGridView>(form, "dataGridView").Rows.Cast<DataGridViewRow>().Where(r => r.Cells[1].Value != null).Select(r => r.Cells[4].Value + " " + r.Cells[1].Value)));
			return rows;
		}

		private static List<string> WaitForRows(WebLeadExtactor form, int count)
		{
			for (int i = 0; i < 300 && Rows(form).Count < count; i++)
				Thread.Sleep(100);
			return Rows(form);
		}

		private static void Start(WebLeadExtactor form, int tab)
		{
			Ui(form, () =>
			{
				Get<TabControl>(form, "tabSources").SelectedIndex = tab;
				Call(form, "StartSearch", null, EventArgs.Empty);
			});
		}

		[Fact]
		public void StartOpensTheWindowWithItsControls()
		{
			Open();
			Assert.Equal(3, Get<TabControl>(form, "tabSources").TabCount);
			Assert.Equal(5, Get<DataGridView>(form, "dataGridView").ColumnCount);
		}

		[Fact]
		public void KeywordsAndWebsitesAreAddedAndRemoved()
		{
			Open();
			Ui(form, () =>
			{
				Get<RichTextBox>(form, "rtbKeywords").Text = "red shoes\nblue hats";
				Call(form, "btnAddKeyword_Click", null, EventArgs.Empty);
				Get<ListView>(form, "lvKeywords").Items[0].Selected = true;
				Call(form, "RemoveSelectedKeywords", null, EventArgs.Empty);
				Get<TabControl>(form, "tabSources").SelectedIndex = 1;
				Get<TextBox>(form, "txtWebsites").Text = "a.example.test\nhttp://b.example.test";
				Call(form, "btnAddWebsite_Click", null, EventArgs.Empty);
				Get<ListView>(form, "lvWebSites").Items[1].Selected = true;
				Call(form, "btnRemoveWebsite_Click", null, EventArgs.Empty);
			});
			Assert.Equal(new[] { "blue hats" }, Get<ListView>(form, "lvKeywords").Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { "http://a.example.test" }, Get<ListView>(form, "lvWebSites").Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void CrawlOfTheWebsiteListFillsTheGridWithEachKind()
		{
			using (TestSite site = new TestSite(new Dictionary<string, string> { { "contact", Contacts } }))
			{
				Open();
				Ui(form, () => Get<ListView>(form, "lvWebSites").Items.Add(site.Url("contact")));
				Start(form, 1);
				List<string> rows = WaitForRows(form, 6);
				Assert.Contains("0 sales@example.test", rows);
				Assert.Contains("1 +15551234567", rows);
				Assert.Contains("2 lead.seller", rows);
				Assert.Contains("3 +15559876543", rows);
				Assert.Contains("5 leadbuddy", rows);
				Assert.Contains("6 1234567", rows);
			}
		}

		[Fact]
		public void CrawlFromASearchEngineFollowsItsResults()
		{
			using (TestSite site = new TestSite(new Dictionary<string, string> { { "search", "<html><body><a href=\"contact\">result</a></body></html>" }, { "contact", Contacts } }))
			{
				Open();
				Ui(form, () =>
				{
					ListViewItem engine = Get<ListView>(form, "lvSearchEngines").Items.Add("Google Local");
					engine.SubItems.Add("International");
					engine.SubItems.Add(site.Url("search") + "?q=%search%&start=%page%");
					engine.Checked = true;
					Get<ListView>(form, "lvKeywords").Items.Add("leads");
				});
				Start(form, 0);
				Assert.Contains("0 sales@example.test", WaitForRows(form, 6));
			}
		}

		[Fact]
		public void LocalFilesAreRead()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "a.txt"), "Write to local@example.test");
			string[] files = { Path.Combine(dir, "a.txt"), TestDocuments.Pdf(Path.Combine(dir, "b.pdf"), "Mail pdf@example.test"), TestDocuments.Word(Path.Combine(dir, "c.docx"), "Mail word@example.test"), TestDocuments.Excel(Path.Combine(dir, "d.xlsx"), "Mail", "sheet@example.test") };
			Open();
			Ui(form, () => Array.ForEach(files, file => Get<ListView>(form, "lvLocalFiles").Items.Add(file)));
			Start(form, 2);
			Assert.Equal(new[] { "0 local@example.test", "0 pdf@example.test", "0 sheet@example.test", "0 word@example.test" }, WaitForRows(form, 4).OrderBy(r => r, StringComparer.Ordinal));
			Directory.Delete(dir, true);
		}

		// A window driven through its buttons: phone filters set (Start does not ask for them), the
		// last queue not offered again, one page at a time and the given pages.
		private static void Prepare(WebLeadExtactor w, string settings, params string[] sites)
		{
			File.WriteAllText((string)Call(w, "GetTempFilePath", "AutoSettings.dat"), "CountryCodes=+1" + Environment.NewLine + settings);
			Get<CheckBox>(w, "chkKeepLastQueue").Checked = false;
			ComboBox threads = Get<ComboBox>(w, "cb_gThreads");
			threads.SelectedIndex = threads.Items.IndexOf("1");
			Get<TabControl>(w, "tabSources").SelectedIndex = 1;
			Get<ListView>(w, "lvWebSites").Items.Clear();
			Array.ForEach(sites, site => Get<ListView>(w, "lvWebSites").Items.Add(site));
		}

		// The run has ended and the window is idle: Start and the tabs are enabled again.
		private static bool Idle(WebLeadExtactor w) => !(bool)Call(w, "IsRunning", false) && Get<Button>(w, "btnStart").Enabled && Get<TabControl>(w, "tabSources").Controls.Cast<Control>().All(c => c.Enabled);

		[Fact]
		public void PauseHoldsTheCrawlAndAfterStopTheWindowIsIdleForTheNextCrawl()
		{
			using (TestSite site = new TestSite(TestSite.MailPages(20)))
			using (TestSite next = new TestSite(new Dictionary<string, string> { { "b", "<html><body>next@shop.test</body></html>" } }))
			{
				FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
				{
					Prepare(w, "Delay=300", site.Url("a"));
					Get<Button>(w, "btnStart").PerformClick();
					Assert.True(ui.WaitUntil(() => Rows(w).Count >= 2, 10));
					ToolStripButton pause = Get<ToolStripButton>(w, "pauseSearch");
					pause.PerformClick();
					Assert.Equal("      Resume", pause.Text);
					// The pages under way and those queued are done; then no row is added.
					ui.Pump(1500);
					int held = Rows(w).Count;
					ui.Pump(1000);
					Assert.Equal(held, Rows(w).Count);
					pause.PerformClick();
					Assert.Equal("    Pause", pause.Text);
					Assert.True(ui.WaitUntil(() => Rows(w).Count > held, 5));
					// Stop, answered Yes: within a few seconds the window is idle.
					Get<Button>(w, "btnStop").PerformClick();
					Assert.True(ui.WaitUntil(() => Idle(w), 10));
					Assert.InRange(Rows(w).Count, held + 1, 19);
					// The next crawl runs.
					Prepare(w, "", next.Url("b"));
					Get<Button>(w, "btnStart").PerformClick();
					Assert.True(ui.WaitUntil(() => Rows(w).Contains("0 next@shop.test") && Idle(w), 20));
				});
			}
		}

		[Fact]
		public void EachRunEndsWithAllItsRowsAndEachStartArmsItsSave()
		{
			using (TestSite site = new TestSite(TestSite.MailPages(6)))
			using (TestSite next = new TestSite(new Dictionary<string, string> { { "b", "<html><body><a href=\"/c\">c</a> one@next.test</body></html>" }, { "c", "<html><body>two@next.test</body></html>" } }))
			{
				FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
				{
					foreach (string start in new[] { site.Url("a"), next.Url("b") })
					{
						Prepare(w, "", start);
						Get<Button>(w, "btnStart").PerformClick();
						// The end-of-run save is armed, and when the window is idle (after the save)
						// every row of the run is in the grid.
						Assert.False(Get<bool>(w, "dataSaved"));
						Assert.True(ui.WaitUntil(() => Idle(w), 20));
						Assert.Equal(start == next.Url("b") ? 8 : 6, Rows(w).Count);
						Assert.True(Get<bool>(w, "dataSaved"));
					}
				});
			}
		}

		// Country codes +1, 555 and 666; numbers must start with "+" or "555". A long group is
		// split in two and each half is checked on its own; fax numbers take the same filters.
		[Fact]
		public void PhoneFiltersKeepOnlyTheNumbersWithACountryCodeAndAWantedStart()
		{
			const string Phones = "<html><body><p>+1 555 123 4567</p><p>+44 20 7946 0958</p><p>666 123 4567</p><p>4441234567-5551234567</p><p>Fax: 666 987 6543</p></body></html>";
			using (TestSite site = new TestSite(new Dictionary<string, string> { { "a", Phones } }))
			{
				FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
				{
					Prepare(w, "CountryCodes=+1 555 666" + Environment.NewLine + "RegExTxt=+^!~555", site.Url("a"));
					Get<Button>(w, "btnStart").PerformClick();
					Assert.True(ui.WaitUntil(() => Idle(w), 20));
					Assert.Equal(new[] { "1 +15551234567", "1 5551234567" }, Rows(w).OrderBy(r => r, StringComparer.Ordinal));
				});
			}
		}

		// In internal-links mode a start address that is no URL is reported and dropped; with none
		// left the run ends.
		[Fact]
		public void InternalLinksCrawlWithNoValidStartEndsIdle()
		{
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				Prepare(w, "", "http://127.0.0.1:99999/");
				Get<RadioButton>(w, "rbInternalLinksOnly").Checked = true;
				Get<Button>(w, "btnStart").PerformClick();
				Assert.True(ui.WaitUntil(() => Idle(w), 20));
				Assert.Contains(ui.Messages, m => m.Contains("Invalid URL:http://127.0.0.1:99999/"));
			});
		}

		// se.ini is read beside the exe when the program starts in another folder.
		[Fact]
		public void SearchEnginesAreReadBesideTheExeFromAnyFolder()
		{
			// The path as the window makes it (the test runner's base directory has no final "/").
			string ini = AppDomain.CurrentDomain.BaseDirectory + "se.ini";
			string folder = Environment.CurrentDirectory;
			File.WriteAllText(ini, "[Test Engine]\nCountry=Here\nURL=http://127.0.0.1:8080/search?q=%search%\n");
			Environment.CurrentDirectory = Path.GetTempPath();
			try
			{
				FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
				{
					ListViewItem engine = Assert.Single(Get<ListView>(w, "lvSearchEngines").Items.Cast<ListViewItem>());
					Assert.Equal(new[] { "Test Engine", "Here", "http://127.0.0.1:8080/search?q=%search%" }, engine.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
				});
			}
			finally
			{
				Environment.CurrentDirectory = folder;
				File.Delete(ini);
			}
		}

		[Fact]
		public void FilterRemovesMatchingContacts()
		{
			Open();
			FilterForm filter = Get<FilterForm>(form, "filterForm");
			filter.Shown += (s, e) =>
			{
				Get<TextBox>(filter, "filtersBox").Text = "spam";
				filter.DialogResult = DialogResult.OK;
			};
			Call(form, "AddContact", 0, "spam@example.test", "", "http://a.example.test/");
			Call(form, "AddContact", 0, "good@example.test", "", "http://a.example.test/");
			Ui(form, () => Call(form, "FilterContacts", null, EventArgs.Empty));
			Assert.Equal(new[] { "0 good@example.test" }, Rows(form));
		}

		[Fact]
		public void SettingsChangedInTheDialogAreShownByTheNextWindowsDialog()
		{
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				File.WriteAllText((string)Call(w, "GetTempFilePath", "AutoSettings.dat"), "CountryCodes=+1");
				ui.OnDialog = d =>
				{
					Get<Dictionary<string, Control>>(d, "fields")["MobileCodes"].Text = "+44 7";
					((AutoSettingsForm)d).AcceptButton.PerformClick();
				};
				Get<ToolStripButton>(w, "optionsButton").PerformClick();
			});
			string shown = null;
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				ui.OnDialog = d =>
				{
					Dictionary<string, Control> fields = Get<Dictionary<string, Control>>(d, "fields");
					shown = fields["CountryCodes"].Text + "|" + fields["MobileCodes"].Text;
					d.DialogResult = DialogResult.Cancel;
				};
				Get<ToolStripButton>(w, "optionsButton").PerformClick();
			});
			Assert.Equal("+1|+44 7", shown);
		}

		[Fact]
		public void ActivationIsRefused()
		{
			Open();
			Ui(form, () => Call(form, "C9AA1", null, EventArgs.Empty));
			Assert.True(Get<ToolStripButton>(form, "stopSearch").Visible);
			Assert.NotEqual(Get<int>(form, "pm"), Get<int>(form, "workerMode"));
		}

		[Fact]
		public void SavedSearchIsLoadedBack()
		{
			Open();
			Ui(form, () =>
			{
				Get<ListView>(form, "lvKeywords").Items.Add("saved keyword");
				Get<ListView>(form, "lvWebSites").Items.Add("http://saved.example.test");
				Call(form, "SaveSearchSettings");
				Get<ListView>(form, "lvKeywords").Items.Clear();
				Get<ListView>(form, "lvWebSites").Items.Clear();
				Call(form, "LoadLastSession", null, EventArgs.Empty);
			});
			Assert.Equal("saved keyword", Get<ListView>(form, "lvKeywords").Items[0].Text);
			Assert.Equal("http://saved.example.test", Get<ListView>(form, "lvWebSites").Items[0].Text);
		}

		[Fact]
		public void ClearingKeywordsWebsitesAndContactsAsksFirst()
		{
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				Get<ListView>(w, "lvKeywords").Items.Add("red shoes");
				Get<ListView>(w, "lvWebSites").Items.Add("http://a.example.test");
				Call(w, "AddContact", 0, "a@example.test", "", "http://a.example.test/");
				Call(w, "ClearKeywords", null, EventArgs.Empty);
				Call(w, "btnClearWebsites_Click", null, EventArgs.Empty);
				Call(w, "ClearContacts", null, EventArgs.Empty);
				Assert.Empty(Get<ListView>(w, "lvKeywords").Items);
				Assert.Empty(Get<ListView>(w, "lvWebSites").Items);
				Assert.Empty(Rows(w));
				// Keywords, websites, contacts, then the history of crawled pages.
				Assert.Equal(4, ui.Messages.Count);
			});
		}

		// The licence check refuses export and opening a result's URL; past it, the workbook writer
		// (WriteWorkbook) writes the kinds the export options pick (IsKindExported) one under another,
		// and the Excel objects are released (ReleaseObject) without a message.
		[Fact]
		public void ExportAndOpeningAUrlAreRefusedAndTheWorkbookHoldsThePickedKindsWithoutGaps()
		{
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				List<Form> dialogs = new List<Form>();
				ui.OnDialog = d => dialogs.Add(d);
				Call(w, "AddContact", 8, "lead@gmail.test", "Home", "http://a.example.test/");
				Call(w, "AddContact", 1, "+15551234567", "Home", "http://a.example.test/");
				Call(w, "AddContact", 0, "desk@example.test", "Shop", "http://b.example.test/");
				Call(w, "ExportContacts", null, EventArgs.Empty);
				Call(w, "OpenRowUrl", null, new DataGridViewCellEventArgs(3, 0));
				Assert.Empty(dialogs);
				SaveOptions options = Get<SaveOptions>(w, "options");
				Get<CheckBox>(options, "allCheck").Checked = false;
				Get<CheckBox[]>(options, "kindChecks")[0].Checked = true;
				Get<CheckBox[]>(options, "kindChecks")[8].Checked = true;
				Assert.False((bool)Call(w, "IsKindExported", 1));
				Call(w, "WriteWorkbook", new SaveFileDialog { FileName = path });
				Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
				Call(w, "ReleaseObject", excel.Workbooks.Add(null));
				Call(w, "ReleaseObject", excel);
				Assert.Empty(ui.Messages);
			});
			using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument book = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(path, false))
			{
				// Under the header row, the e-mail and the Google contact; the phone leaves no gap.
				Assert.Equal(new[] { "2 lead@gmail.test|Home|http://a.example.test/", "3 desk@example.test|Shop|http://b.example.test/" }, book.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>().Skip(1).Select(r => r.RowIndex + " " + string.Join("|", r.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().Select(c => c.InnerText))));
			}
			File.Delete(path);
		}

		[Fact]
		public void AutosavedGridStatsAndProcessedLinksAreLoadedBack()
		{
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				Func<string, string> file = name => (string)Call(w, "GetTempFilePath", name);
				// As SaveData and SaveProcessedLink write them: contact,title,url,kind;
				// lblQueueValue;lblWaitingValue;lblPagesCrawledValue;lblContactsValue;lblUrlsFoundValue; one link a line.
				File.WriteAllText(file("GridData.csv"), "a@example.test,,http://a.example.test/,0" + Environment.NewLine);
				File.WriteAllText(file("stats.dat"), "5;9;7;1;1");
				File.WriteAllText(file("LinksProcessed.dat"), "http://a.example.test/\nhttp://b.example.test/\n");
				File.Delete(file("UnprocesssedLinks.dat"));
				Call(w, "LoadLastSession", null, EventArgs.Empty);
				// The processed links join the window's history of crawled pages (shared by windows).
				ConcurrentDictionary<string, object> crawled = Get<ConcurrentDictionary<string, object>>(w, "visitedUrls");
				Assert.True(ui.WaitUntil(() => crawled.ContainsKey("http://b.example.test/") && Get<Label>(w, "lblPagesCrawledValue").Text == crawled.Count.ToString(), 10));
				Assert.Equal(new[] { "0 a@example.test" }, Rows(w));
				Assert.Equal("5", Get<Label>(w, "lblQueueValue").Text);
				foreach (string name in new[] { "GridData.csv", "stats.dat", "LinksProcessed.dat" })
					File.Delete(file(name));
			});
		}

		[Fact]
		public void AboutShowsItsDialogAndHelpItsError()
		{
			FormHarness.Run(() => new WebLeadExtactor(), (w, ui) =>
			{
				List<Form> dialogs = new List<Form>();
				ui.OnDialog = d =>
				{
					dialogs.Add(d);
					d.DialogResult = DialogResult.Cancel;
				};
				Call(w, "ShowAbout", null, EventArgs.Empty);
				Call(w, "ShowHelpFile", null, EventArgs.Empty);
				Assert.IsType<AboutForm>(Assert.Single(dialogs));
				Assert.Contains("Help.chm", Assert.Single(ui.Messages));
			});
		}
	}
}
