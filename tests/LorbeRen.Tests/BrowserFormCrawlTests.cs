using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Abot.Crawler;
using Xunit;

namespace LorbeRen.Tests
{
	public class BrowserFormCrawlTests
	{
		private static readonly Dictionary<string, string> Site = new Dictionary<string, string>
		{
			["a"] = "<html><body><a href=\"/b\">next</a> Write to info@shop.test or call +1 555 010 0199 (info@shop.test)</body></html>",
			["b"] = "<html><body>sales@shop.test, info@shop.test <a href=\"/a\">back</a></body></html>",
		};

		// What ProcessBacklog does with each page past ProcessPageContent's licence gate: the
		// backlog is drained and each page goes through the extraction step.
		internal static void ExtractBacklog(BrowserForm form)
		{
			MethodInfo take = typeof(BrowserForm).GetMethod("AddOrTakeFromQueue", Reach.Any);
			object[] args = { "", "", null, null, false };
			while ((bool)take.Invoke(form, args))
			{
				Reach.Call(form, "ExtractFromPage", (string)args[2], (string)args[3]);
			}
		}

		internal static List<string[]> Rows(BrowserForm form) => Reach.Get<DataGridView>(form, "resultGrid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToList();

		[Fact]
		public void UrlListCrawlPutsEachLeadInTheGridOnceWithItsPageAndKind()
		{
			using (TestSite site = new TestSite(Site))
			{
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					List<string> dialogs = new List<string>();
					ui.OnDialog = d => { dialogs.Add(d.GetType().Name); d.DialogResult = DialogResult.Cancel; };
					Reach.Get<ListView>(form, "excludedListView").Items.Add(site.Url("a"));
					Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 1;
					// Results per domain are limited, so the window counts the domains.
					Reach.Get<CheckBox>(Reach.Get<MainForm>(form, "options"), "limitPerDomainCheck").Checked = true;
					// The start is refused by the licence gate: the key dialog opens, nothing runs.
					Reach.Call(form, "StartSearchButton_Click", null, EventArgs.Empty);
					ui.Pump(500);
					Assert.Contains("AppInfo", dialogs);
					Assert.Empty(Rows(form));
					// Behind the gate: the crawler the start creates crawls the list on its worker.
					IWebCrawler crawler = (IWebCrawler)form.GetType().GetMethod("CreateCrawler", Reach.Any, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false });
					Reach.Set(form, "crawler", crawler);
					Thread worker = new Thread(() => Reach.Call(form, "DoWork", new List<string> { site.Url("a") }, false, crawler, 1));
					worker.Start();
					Assert.True(ui.WaitUntil(() => !worker.IsAlive, 20));
					// The extraction runs off the window's thread, as ProcessBacklog does.
					Thread extraction = new Thread(() => ExtractBacklog(form));
					extraction.Start();
					Assert.True(ui.WaitUntil(() => !extraction.IsAlive, 10));
					// Each lead once, with its kind (0 e-mail, 1 phone) and the page it was found on.
					Assert.Equal(new[] { "+1 555 010 0199|1|" + site.Url("a"), "info@shop.test|0|" + site.Url("a"), "sales@shop.test|0|" + site.Url("b") }, Rows(form).Select(r => r[1] + "|" + r[2] + "|" + r[4]).OrderBy(r => r));
					// The counters: three results, from one domain.
					Assert.Equal("3", Reach.Get<Label>(form, "resultCountLabel").Text);
					Assert.Equal("1", Reach.Get<Label>(form, "domainCountLabel").Text);
					// A run with no address to start from ends too: the tabs the start locked come back.
					Control[] tabs = Reach.Get<TabControl>(form, "mainTabs").Controls.Cast<Control>().ToArray();
					Array.ForEach(tabs, c => c.Enabled = false);
					worker = new Thread(() => Reach.Call(form, "DoWork", new List<string>(), false, crawler, 1));
					worker.Start();
					Assert.True(ui.WaitUntil(() => !worker.IsAlive && tabs.All(c => c.Enabled), 10));
				});
			}
		}

		// Runs what the start runs past its licence gate: the crawler it creates crawls the list on
		// its worker, and the backlog goes through the extraction step.
		private static void CrawlBehindTheGate(BrowserForm form, FormHarness ui, string start, bool searchEngine = false)
		{
			IWebCrawler crawler = (IWebCrawler)typeof(BrowserForm).GetMethod("CreateCrawler", Reach.Any, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { searchEngine, false });
			Reach.Set(form, "crawler", crawler);
			Thread worker = new Thread(() => Reach.Call(form, "DoWork", new List<string> { start }, searchEngine, crawler, searchEngine ? 0 : 1));
			worker.Start();
			Assert.True(ui.WaitUntil(() => !worker.IsAlive, 20));
			ExtractBacklog(form);
			ui.Pump(300);
		}

		[Fact]
		public void OptionFiltersChangeWhatIsKept()
		{
			using (TestSite site = new TestSite(TestSite.FilterPages()))
			{
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					MainForm options = Reach.Get<MainForm>(form, "options");
					// Page URLs must have "shop" and must not have "private" (DoWork hands them to the crawler).
					Reach.Get<TextBox>(options, "urlMustHaveBox").Text = "shop";
					Reach.Get<TextBox>(options, "urlMustNotHaveBox").Text = "private";
					// The lists the start fills from the options: blocked words and allowed domains
					// (matched anywhere, the options' default), and at least 12 digits per phone.
					Reach.Set(form, "blockedWords", new List<string> { "sales" });
					Reach.Set(form, "allowedWords", new List<string> { "shop.test" });
					Reach.Set(form, "minDigits", 12);
					CrawlBehindTheGate(form, ui, site.Url("a"));
					Assert.Equal(new[] { "info@shop.test|" + site.Url("shop/b") }, Rows(form).Select(r => r[1] + "|" + r[4]));
					// Styles are removed as asked with the tags kept: a number in a style sheet is no lead.
					Reach.Get<CheckBox>(options, "stripTagsCheck").Checked = false;
					Reach.Call(form, "ExtractFromPage", "<html><head><style>.call:after { content: '+44 20 7946 0018' }</style></head><body>Shop</body></html>", site.Url("shop/e"));
					Assert.Single(Rows(form));
				});
			}
		}

		[Fact]
		public void ReplacementRulesAreTakenAsWrittenByThePhoneExtractors()
		{
			using (TestSite site = new TestSite(new Dictionary<string, string> { ["a"] = "<html><body><a href=\"call?to=tel:+44(0)2079460018\">Call us</a></body></html>" }))
			{
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					Reach.Get<CheckBox>(Reach.Get<MainForm>(form, "options"), "hiddenUrlCheck").Checked = true;
					// The lists the start fills from the options' replacement rules: "(0)=" drops "(0)".
					Reach.Set(form, "replacementKeys", new List<string> { "(0)" });
					Reach.Set(form, "replacementValues", new List<string> { "" });
					// The link to a tel: address goes through the hidden-link extractor (kind 9), a
					// text through the pattern extractor (kind 3) with the pattern the start builds.
					CrawlBehindTheGate(form, ui, site.Url("a"));
					Reach.Set(form, "phonePatterns", new List<string> { @"(?:)?\+?\(?\d[\d \-\.\(\)/]{5,}\d" });
					Reach.Call(form, "ExtractPhones", "Call +44 (0)20 7946 0019", site.Url("b"), "shop.test");
					Assert.Equal(new[] { "+44 20 7946 0019|3", "+442079460018|9" }, Rows(form).Select(r => r[1] + "|" + r[2]).OrderBy(r => r));
				});
			}
		}

		[Fact]
		public void SearchEngineCrawlBuildsTheSearchUrlAndTheBrowserBringsEveryResultsLeads()
		{
			Dictionary<string, string> pages = new Dictionary<string, string>();
			using (TestSite site = new TestSite(pages))
			{
				// The result links lead to another site (another loopback address, the same server).
				string other = site.Root.Replace("127.0.0.1", "127.0.0.2");
				pages["search"] = "<html><body>" + string.Concat(Enumerable.Range(0, 5).Select(i => "<a href=\"" + other + "r" + i + "\">r</a> ")) + "</body></html>";
				for (int i = 0; i < 5; i++)
				{
					pages["r" + i] = "<html><body>Plumbing: desk" + i + "@pipes.test</body></html>";
				}
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					ListView sources = Reach.Get<ListView>(form, "configListView");
					sources.Items.Clear();
					ListViewItem source = sources.Items.Add("Basic Search");
					source.SubItems.Add("Local search page");
					source.SubItems.Add(site.Url("search?q={query}&page={page}{extra}"));
					source.Checked = true;
					// Pasted lines with Windows line breaks: one row each, a repeat once.
					Reach.Get<RichTextBox>(form, "pasteBox").Text = "plumber\r\nroofer\r\nplumber";
					Reach.Call(form, "AddPastedLines_Click", null, EventArgs.Empty);
					Assert.Equal(new[] { "plumber", "roofer" }, Reach.Get<ListView>(form, "outputListView").Items.Cast<ListViewItem>().Select(i => i.Text));
					ListViewItem row = Reach.Get<ListView>(form, "outputListView").Items[0];
					MainForm options = Reach.Get<MainForm>(form, "options");
					Reach.Get<CheckBox>(options, "browserForSearchCheck").Checked = true;
					Reach.Get<TextBox>(options, "searchEngineMaxDelayBox").Text = "1000";
					// The start is refused by the licence gate.
					Reach.Call(form, "StartSearchButton_Click", null, EventArgs.Empty);
					ui.Pump(300);
					Assert.Empty(Rows(form));
					// Behind the gate: the search URL the start builds for the checked source and the row.
					object context = Activator.CreateInstance(typeof(BrowserForm).GetNestedType("SearchContext", Reach.Any), true);
					Reach.Set(context, "Owner", form);
					object search = Activator.CreateInstance(typeof(BrowserForm).GetNestedType("ItemSearch", Reach.Any), true);
					Reach.Set(search, "Row", source);
					Reach.Set(search, "Context", context);
					string url = (string)Reach.Call(search, "BuildBasicUrl", row);
					Assert.Equal(site.Url("search?q=plumber&page=1"), url);
					// The crawl the start begins: the crawler fetches the search page and hands its
					// result links to the browser's loader, which the start runs as the options ask.
					IWebCrawler crawler = (IWebCrawler)typeof(BrowserForm).GetMethod("CreateCrawler", Reach.Any, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { true, false });
					Reach.Set(form, "crawler", crawler);
					Reach.Set(form, "crawling", true);
					Thread worker = new Thread(() => Reach.Call(form, "DoWork", new List<string> { url }, true, crawler, 0));
					worker.Start();
					if (options.CheckSizes)
					{
						new Thread(() => Reach.Call(form, "LoadSiteSizes")).Start();
					}
					else
					{
						crawler.IsSearchEngineURLQEmpty(true, true);
					}
					// The crawl ends once every result page has come back from the browser.
					Assert.True(ui.WaitUntil(() => !worker.IsAlive, 40));
					ExtractBacklog(form);
					Assert.Equal(Enumerable.Range(0, 5).Select(i => "desk" + i + "@pipes.test|0|" + other + "r" + i), Rows(form).Select(r => r[1] + "|" + r[2] + "|" + r[4]).OrderBy(r => r));
				});
			}
		}

		[Fact]
		public void LocalModeTakesLeadsFromTheFilesAndFoldersAddedThroughItsButton()
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "a.txt"), "Office: office@local.test");
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "sub", "b.txt"), "Phone +44 20 7946 0018");
			string pdf = TestDocuments.Pdf(System.IO.Path.Combine(dir, "sub", "d.pdf"), "Mail pdf@local.test");
			string word = TestDocuments.Word(System.IO.Path.Combine(dir, "e.docx"), "Mail word@local.test");
			string sheet = TestDocuments.Excel(System.IO.Path.Combine(dir, "f.xlsx"), "Mail", "sheet@local.test");
			string file = dir + "-c.txt";
			System.IO.File.WriteAllText(file, "Desk: desk@local.test");
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 2;
				// The tab's button: Yes picks a folder, No picks files.
				Button add = Reach.Get<Button>(form, "addLocalFilesButton");
				ui.OnDialog = d => FormHarness.ChooseFolder(d, dir);
				add.PerformClick();
				ui.Answer = DialogResult.No;
				ui.OnDialog = d => FormHarness.Choose(d, file);
				add.PerformClick();
				Assert.Equal(new[] { dir, file }, Reach.Get<ListView>(form, "localFilesList").Items.Cast<ListViewItem>().Select(i => i.Text));
				// The start is refused by the licence gate.
				ui.Answer = DialogResult.Yes;
				ui.OnDialog = d => d.DialogResult = DialogResult.Cancel;
				Reach.Call(form, "StartSearchButton_Click", null, EventArgs.Empty);
				ui.Pump(300);
				Assert.Empty(Rows(form));
				// Behind the gate: the local run the start begins reads the file, the folder and its subfolder.
				Reach.Set(form, "localMode", true);
				Reach.Set(form, "stopLocalMode", false);
				Reach.Set(form, "crawling", true);
				Thread local = new Thread(() => Reach.Call(form, "RunLocalMode"));
				local.Start();
				Assert.True(ui.WaitUntil(() => !local.IsAlive, 10));
				ui.Pump(200);
				Assert.Equal(new[] { "+44 20 7946 0018|1|" + System.IO.Path.Combine(dir, "sub", "b.txt"), "desk@local.test|0|" + file, "office@local.test|0|" + System.IO.Path.Combine(dir, "a.txt"), "pdf@local.test|0|" + pdf, "sheet@local.test|0|" + sheet, "word@local.test|0|" + word }, Rows(form).Select(r => r[1] + "|" + r[2] + "|" + r[4]).OrderBy(r => r, StringComparer.Ordinal));
			});
			System.IO.Directory.Delete(dir, true);
			System.IO.File.Delete(file);
		}
	}
}
