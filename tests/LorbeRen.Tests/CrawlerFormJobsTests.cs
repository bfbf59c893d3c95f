using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Abot.Crawler;
using Xunit;

namespace LorbeRen.Tests
{
	public class CrawlerFormJobsTests
	{
		// Puts the shipped data files (search sources, location seed scripts) where the window
		// reads them, as the start's build does.
		private static void InstallSeed()
		{
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed")))
			{
				if (!File.Exists(CrawlerForm.GetSharedPath("Selection.db")) || file.EndsWith(".ini"))
				{
					File.Copy(file, CrawlerForm.GetSharedPath(Path.GetFileName(file)), true);
				}
			}
		}

		// What the licence gate says when it refuses: with one copy running the missing licence, or,
		// after keys were entered or with more copies, the key dialog that the harness cancels.
		private static bool RefusedByTheGate(string message) => new[] { UiStrings.LicenseMissing, UiStrings.ActivationCancelled, UiStrings.ActivationAborted }.Any(message.EndsWith);

		private static string[] Texts(ListView list) => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

		[Fact]
		public void StartLoadsTheSourcesTheTicksOfTheLastWindowAndTheStopWords()
		{
			InstallSeed();
			File.Delete(CrawlerForm.GetSharedPath(UiStrings.ProfileTicksFile));
			File.WriteAllText(CrawlerForm.GetSharedPath("StopWords.txt"), "junk.test\r\n");
			try
			{
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					Assert.True(form.Visible);
					ListView sources = Reach.Get<ListView>(form, "sourceList");
					Assert.Equal(new[] { "Query search|http://127.0.0.1:8080/search?q=|Local search page, one query per keyword row", "Local directory|http://127.0.0.1:8080/directory?q=|Local directory, one query per keyword row with a postcode" }, Texts(sources));
					Assert.Equal(new[] { false, false }, sources.Items.Cast<ListViewItem>().Select(i => i.Checked));
					sources.Items[0].Checked = true;
					Assert.True(Reach.Get<System.Collections.Concurrent.ConcurrentDictionary<string, bool>>(form, "resolvedMailDomains").ContainsKey("junk.test"));
					Assert.Empty(ui.Messages);
				});
				// A new window, as at the next start, has the source ticked.
				FormHarness.Run(() => new CrawlerForm(), (form, ui) => Assert.Equal(new[] { true, false }, Reach.Get<ListView>(form, "sourceList").Items.Cast<ListViewItem>().Select(i => i.Checked)));
			}
			finally
			{
				File.Delete(CrawlerForm.GetSharedPath(UiStrings.ProfileTicksFile));
				File.Delete(CrawlerForm.GetSharedPath("StopWords.txt"));
			}
		}

		[Fact]
		public void UrlListTakesTypedAndImportedUrlsOnceAndRemovesAndClears()
		{
			string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
			File.WriteAllLines(file, new[] { "http://127.0.0.1/c", "127.0.0.1/d  http://127.0.0.1/a" });
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				ListView urls = Reach.Get<ListView>(form, "urlListView");
				Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 1;
				ui.Pump(200);
				Reach.Get<TextBox>(form, "urlInputBox").Text = "127.0.0.1/ab http://127.0.0.1/a http://127.0.0.1/a bad^url";
				Reach.Get<Button>(form, "addUrlButton").PerformClick();
				Assert.Equal(new[] { "http://127.0.0.1/ab", "http://127.0.0.1/a" }, Texts(urls));
				Assert.Contains(ui.Messages, m => m.Contains("Duplicate or invalid URLs found."));
				ui.OnDialog = d => FormHarness.Choose(d, file);
				Reach.Get<Button>(form, "importUrlButton").PerformClick();
				Assert.Equal(new[] { "http://127.0.0.1/ab", "http://127.0.0.1/a", "http://127.0.0.1/c", "http://127.0.0.1/d" }, Texts(urls));
				// The export is refused by the licence gate: no save dialog opens.
				bool asked = false;
				ui.OnDialog = d => { asked = true; d.DialogResult = DialogResult.Cancel; };
				Reach.Get<Button>(form, "exportUrlButton").PerformClick();
				ui.Pump(300);
				Assert.False(asked);
				urls.Items[1].Selected = true;
				urls.Items[2].Selected = true;
				Reach.Get<Button>(form, "removeUrlButton").PerformClick();
				Assert.Equal(new[] { "http://127.0.0.1/ab", "http://127.0.0.1/d" }, Texts(urls));
				Reach.Get<Button>(form, "clearUrlButton").PerformClick();
				Assert.Empty(urls.Items);
			});
			File.Delete(file);
		}

		[Fact]
		public void KeywordRowsAreKeywordsTimesCategoriesTimesThePickedPostcodes()
		{
			InstallSeed();
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				SettingsForm options = Reach.Get<SettingsForm>(form, "options");
				Reach.Get<TextBox>(options, "extraKeywordsBox").Text = "Shops!Trades";
				Reach.Call(options, "AcceptOptions", null, EventArgs.Empty);
				// The location picker: country, state, two postcodes and a city.
				ui.OnDialog = d =>
				{
					ComboBox country = Reach.Get<ComboBox>(d, "cbDomain"), state = Reach.Get<ComboBox>(d, "cbMenu");
					country.SelectedIndex = country.Items.Cast<KeyValuePair<string, int>>().ToList().FindIndex(p => p.Key == "Australia");
					state.SelectedIndex = state.Items.Cast<KeyValuePair<string, int>>().ToList().FindIndex(p => p.Key == "New South Wales");
					CheckedListBox postcodes = Reach.Get<CheckedListBox>(d, "lbxSubMenus");
					postcodes.SetItemChecked(postcodes.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "2000"), true);
					postcodes.SetItemChecked(postcodes.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "2150"), true);
					Reach.Get<TextBox>(d, "tbCategory").Text = "Sydney";
					Reach.Get<Button>(d, "btOk").PerformClick();
				};
				// A click on the Country box: Mono raises its MouseDown.
				typeof(Control).GetMethod("OnMouseDown", Reach.Any).Invoke(Reach.Get<ComboBox>(form, "countryComboBox"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
				Assert.Equal("Australia", Reach.Get<ComboBox>(form, "countryComboBox").Text);
				Assert.True(Reach.Get<SelectionForm>(form, "selectionDialog").IsConfirmed());
				// Keywords pasted one a line, with Windows line ends.
				Reach.Get<RichTextBox>(form, "keywordInputBox").Text = "plumber\r\nroofer";
				Reach.Get<Button>(form, "parseButton").PerformClick();
				string[] rows = Texts(Reach.Get<ListView>(form, "keywordRowsList"));
				Assert.Equal(8, rows.Length);
				Assert.Contains("plumber|Shops|Sydney|2000|New South Wales|Australia", rows);
				Assert.Contains("roofer|Trades|Sydney|2150|New South Wales|Australia", rows);
				Assert.Empty(ui.Messages);
			});
		}

		private static List<string[]> Rows(CrawlerForm form) => Reach.Get<DataGridView>(form, "resultGrid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToList();

		// What the start runs past its licence gate: the crawler it creates crawls the list on the
		// crawl thread; and what HandleDocument does with each queued page past its own gate: the
		// extraction steps.
		private static Thread CrawlBehindTheGate(CrawlerForm form, FormHarness ui, string start)
		{
			IWebCrawler crawler = (IWebCrawler)typeof(CrawlerForm).GetMethod("CreateCrawler", Reach.Any, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false });
			Reach.Set(form, "crawler", crawler);
			Thread worker = new Thread(() => Reach.Call(form, "DoWork", new List<string> { start }, false, crawler, 1)) { IsBackground = true };
			Reach.Set(form, "crawlThread", worker);
			worker.Start();
			return worker;
		}

		private static int ExtractBacklog(CrawlerForm form)
		{
			MethodInfo take = typeof(CrawlerForm).GetMethod("TransferItem", Reach.Any);
			object[] args = { "", "", null, null, false };
			while ((bool)take.Invoke(form, args))
			{
				string content = (string)args[2], url = (string)args[3];
				string title = Regex.Match(content, UiStrings.TitlePattern, RegexOptions.IgnoreCase).Groups[UiStrings.TitleGroup].Value;
				Reach.Call(form, "ExtractPhoneNumbers", content, title, url, false);
				Reach.Call(form, "ExtractMailAddresses", content, title, url, false);
			}
			return Rows(form).Count;
		}

		[Fact]
		public void UrlListCrawlPutsEachLeadInTheGridOnce()
		{
			using (TestSite site = new TestSite(new Dictionary<string, string>
			{
				["a"] = "<html><head><title>Shop</title></head><body><a href=\"/b\">next</a> Write to info@shop.test or call +1 555 010 0199 (info@shop.test)</body></html>",
				["b"] = "<html><body>sales@shop.test, info@shop.test <a href=\"/a\">back</a></body></html>",
			}))
			{
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					Reach.Get<ListView>(form, "urlListView").Items.Add(site.Url("a"));
					Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 1;
					// The start is refused by the licence gate: no key, nothing runs.
					Reach.Get<ToolStripButton>(form, "startToolButton").PerformClick();
					ui.Pump(300);
					Assert.Contains(ui.Messages, RefusedByTheGate);
					Assert.Null(Reach.Get<Thread>(form, "crawlThread"));
					Thread worker = CrawlBehindTheGate(form, ui, site.Url("a"));
					Assert.True(ui.WaitUntil(() => !worker.IsAlive, 20));
					ExtractBacklog(form);
					// Each lead once, with the page it was found on and its kind (0 e-mail, 1 phone).
					Assert.Equal(new[] { "+1 555 010 0199|Shop|" + site.Url("a") + "|1", "info@shop.test|Shop|" + site.Url("a") + "|0", "sales@shop.test||" + site.Url("b") + "|0" }, Rows(form).Select(r => string.Join("|", r.Skip(1))).OrderBy(r => r));
				});
			}
		}

		[Fact]
		public void TelLinksAreReadWithoutTheHeaderLines()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				// The start's header lines from the options: a fax number to leave out.
				Reach.Set(form, "RemovedTerms", new List<string> { "tel:+15550100100" });
				// What a crawled page's handler passes on with the tel: links option: its tel: links.
				Reach.Call(form, "ExtractNumbers", "tel:+15550100199 tel:+15550100100 ", "Shop", "http://127.0.0.1/a");
				ui.Pump(300);
				Assert.Equal(new[] { "+15550100199" }, Rows(form).Select(r => r[1]));
			});
		}

		[Fact]
		public void ACrawlRunThatFailsEndsAsAFinishedOneDoes()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				// What the start does past its licence gate: the run is on, the tabs are locked and
				// the button shows Stop; the only listed URL does not parse, so nothing is left to crawl.
				Reach.Set(form, "IsRunning", true);
				Control[] tabs = Reach.Get<TabControl>(form, "mainTabs").Controls.Cast<Control>().ToArray();
				Array.ForEach(tabs, c => c.Enabled = false);
				Reach.Call(form, "SetBusyState", false);
				Thread worker = CrawlBehindTheGate(form, ui, "bad^url");
				Assert.True(ui.WaitUntil(() => !worker.IsAlive && tabs.All(c => c.Enabled), 10));
				Assert.False(Reach.Get<bool>(form, "IsRunning"));
				Assert.Equal("Start", Reach.Get<ToolStripButton>(form, "startToolButton").Text);
			});
		}

		[Fact]
		public void BrowserJobsWithImagesOffSkipImagesOnly()
		{
			using (TestSite site = new TestSite(new Dictionary<string, string> { ["logo.png"] = "<html>logo</html>", ["mail.aiml"] = "<html><body>info@shop.test</body></html>" }))
			{
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					// Images off in the words dialog; the browser jobs made after it block image addresses.
					Reach.Get<CheckBox>(Reach.Get<TextInput>(form, "patternFilterInput"), "imageCheck").Checked = true;
					List<CrawlJob> jobs = Reach.Get<List<CrawlJob>>(form, "CrawlJobs");
					jobs.Clear();
					Reach.Call(form, "PrepareJobs");
					foreach (string path in new[] { "logo.png", "mail.aiml" })
					{
						Abot.Poco.CrawledPage page = new Abot.Poco.CrawledPage(new Uri(site.Url(path)));
						jobs[0].LoadUrl(site.Url(path), page);
						Assert.True(ui.WaitUntil(() => page.pageLoadCompleted, 10));
						Assert.Equal(path != "logo.png", page.Content.Text.Contains("info@shop.test"));
					}
				});
			}
		}

		[Fact]
		public void OptionFiltersChangeWhatIsKept()
		{
			using (TestSite site = new TestSite(TestSite.FilterPages()))
			{
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					SettingsForm options = Reach.Get<SettingsForm>(form, "options");
					// Page URLs must have "shop" and must not have "private" (DoWork hands them to
					// the crawler); e-mails must begin with a keyword filter, and those ending in an
					// excluded domain are dropped.
					Reach.Get<RichTextBox>(options, "urlMustHaveBox").Text = "shop";
					Reach.Get<RichTextBox>(options, "urlMustNotHaveBox").Text = "private";
					Reach.Get<ComboBox>(options, "emailKeywordsMatchCombo").SelectedIndex = 0;
					Reach.Get<ComboBox>(options, "excludedDomainsMatchCombo").SelectedIndex = 1;
					Reach.Get<TextBox>(options, "crawlDelayBox").Text = "0";
					Reach.Call(options, "AcceptOptions", null, EventArgs.Empty);
					// The lists the start fills from these options, and at least 12 digits per phone.
					Reach.Set(form, "MailKeywords", new List<string> { "info", "spam", "boss", "desk" });
					Reach.Set(form, "ExcludedMailTerms", new List<string> { "junk.test" });
					Reach.Set(form, "minDigitCount", 12);
					Thread worker = CrawlBehindTheGate(form, ui, site.Url("a"));
					Assert.True(ui.WaitUntil(() => !worker.IsAlive, 20));
					ExtractBacklog(form);
					Assert.Equal(new[] { "info@shop.test|" + site.Url("shop/b") }, Rows(form).Select(r => r[1] + "|" + r[3]));
				});
			}
		}

		[Fact]
		public void TheSavedStateLoadsBackFromBehindTheGate()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				Func<string, string> file = name => (string)Reach.Call(form, "GetDataPath", name);
				ListView rows = Reach.Get<ListView>(form, "keywordRowsList"), urls = Reach.Get<ListView>(form, "urlListView");
				try
				{
					// The start saves the lists; the autosave writes the grid rows (contact, source,
					// page, kind) and the counters the way SaveProgress does; the crawler keeps its links.
					rows.Items.Add(new ListViewItem(new[] { "plumber", "Shops", "Sydney", "2000", "New South Wales", "Australia" }));
					urls.Items.Add("http://127.0.0.1/a/b");
					urls.Items.Add("http://127.0.0.1/a");
					Reach.Call(form, "ExportListViews");
					File.WriteAllLines(file("Results.txt"), new[] { "info@shop.test,Shop,http://127.0.0.1/a,0", "+1 555 010 0199,Shop,http://127.0.0.1/a,1" });
					File.WriteAllText(file("Stats.txt"), "4;9;12;2;1");
					File.Delete(file("links.db"));
					using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file("links.db") + ";Version=3;"))
					{
						db.Open();
						new System.Data.SQLite.SQLiteCommand("CREATE TABLE links (id INTEGER PRIMARY KEY AUTOINCREMENT, url TEXT UNIQUE, parent TEXT, depth INTEGER, crawled INTEGER DEFAULT 0, searchengine INTEGER DEFAULT 0); INSERT INTO links (url, crawled) VALUES ('http://127.0.0.1/a', 1), ('http://127.0.0.1/b', 1), ('http://127.0.0.1/c', 0)", db).ExecuteNonQuery();
					}
					rows.Items.Clear();
					urls.Items.Clear();
					// Loading is refused by the licence gate: no key, nothing loads.
					Reach.Get<ToolStripMenuItem>(form, "loadResultsMenuItem").PerformClick();
					ui.Pump(300);
					Assert.Contains(ui.Messages, RefusedByTheGate);
					Assert.Empty(Rows(form));
					Assert.Empty(rows.Items);
					// Behind the gate: the loaders it starts.
					new Thread(() => Reach.Call(form, "LoadResults")).Start();
					Reach.Call(form, "LoadTargetList");
					// LoadCounters sets the count after the status label is hidden.
					Assert.True(ui.WaitUntil(() => Rows(form).Count == 2 && !Reach.Get<Label>(form, "statusLabel").Visible && Reach.Get<Label>(form, "linksCountLabel").Text == "2", 10));
					Assert.Equal(new[] { "+1 555 010 0199|Shop|http://127.0.0.1/a|1", "info@shop.test|Shop|http://127.0.0.1/a|0" }, Rows(form).Select(r => string.Join("|", r.Skip(1))).OrderBy(r => r));
					Assert.Equal("12", Reach.Get<Label>(form, "crawledCountLabel").Text);
					Assert.Equal("2", Reach.Get<Label>(form, "linksCountLabel").Text);
					Assert.Equal(new[] { "plumber|Shops|Sydney|2000|New South Wales|Australia" }, Texts(rows));
					Assert.Equal(new[] { "http://127.0.0.1/a/b", "http://127.0.0.1/a" }, Texts(urls));
				}
				finally
				{
					Array.ForEach(new[] { "Results.txt", "Stats.txt", "Targets.txt", "links.db" }, name => File.Delete(file(name)));
				}
			});
		}

		[Fact]
		public void PauseHoldsTheCrawlResumeGoesOnAndStopEndsIt()
		{
			using (TestSite site = new TestSite(TestSite.MailPages(20)))
			{
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					// One page at a time, 300 ms apart.
					Reach.Get<TextBox>(Reach.Get<SettingsForm>(form, "options"), "crawlDelayBox").Text = "300";
					Reach.Call(Reach.Get<SettingsForm>(form, "options"), "AcceptOptions", null, EventArgs.Empty);
					ComboBox threads = Reach.Get<ComboBox>(form, "crawlThreadsBox");
					threads.SelectedIndex = threads.Items.IndexOf("1");
					// What the start does past its licence gate: the progress panel shows, the tabs
					// are locked, the button shows Stop and the crawl thread runs the crawler it creates.
					Reach.Call(form, "ShowProgressPanel", true);
					Control[] tabs = Reach.Get<TabControl>(form, "mainTabs").Controls.Cast<Control>().ToArray();
					Array.ForEach(tabs, c => c.Enabled = false);
					Reach.Call(form, "SetBusyState", false);
					Thread worker = CrawlBehindTheGate(form, ui, site.Url("a"));
					Func<int> found = () => ExtractBacklog(form);
					Assert.True(ui.WaitUntil(() => found() >= 2, 10));
					Button pause = Reach.Get<Button>(form, "pauseResumeButton");
					pause.PerformClick();
					Assert.Equal("Resume", pause.Text);
					ui.Pump(1000);
					int held = found();
					ui.Pump(1000);
					Assert.Equal(held, found());
					// Stop on the toolbar answered No: the crawl stays paused.
					ui.Answer = DialogResult.No;
					Reach.Get<ToolStripButton>(form, "startToolButton").PerformClick();
					ui.Pump(1000);
					Assert.Equal(held, found());
					Assert.Equal("Resume", pause.Text);
					ui.Answer = DialogResult.Yes;
					pause.PerformClick();
					Assert.Equal("Pause", pause.Text);
					Assert.True(ui.WaitUntil(() => found() > held, 5));
					// Stop (the confirmation is answered yes): the crawl thread ends, the tabs come back.
					Reach.Get<Button>(form, "stopButton").PerformClick();
					Assert.True(ui.WaitUntil(() => !worker.IsAlive && tabs.All(c => c.Enabled), 10));
					Assert.Contains(ui.Messages, m => m.EndsWith("Do you want to stop the e-mail search?"));
					Assert.InRange(found(), held + 1, 19);
				});
			}
		}

		[Fact]
		public void AStopEndsTheWaitOfASearchLinkForABusyBrowser()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				// One browser job, still loading a page: the next search-engine link waits for it.
				Reach.Get<SettingsForm>(form, "options").Limit = 1;
				Reach.Get<List<CrawlJob>>(form, "CrawlJobs")[0].CheckUsable(true, false);
				Abot.Poco.CrawledPage page = new Abot.Poco.CrawledPage(new Uri("http://127.0.0.1/a"));
				Thread waiting = new Thread(() => Reach.Call(form, "LoadPageInBrowser", "http://127.0.0.1/a", page, 0)) { IsBackground = true };
				waiting.Start();
				ui.Pump(500);
				Assert.True(waiting.IsAlive);
				// The stop (its flag, as Stop sets it) ends the wait; the page counts as loaded.
				Reach.Set(form, "stopStarted", true);
				Assert.True(ui.WaitUntil(() => !waiting.IsAlive, 5));
				Assert.True(page.pageLoadCompleted);
			});
		}
	}
}
