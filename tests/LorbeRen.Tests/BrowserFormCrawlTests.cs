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

		// What ProcessQueue2 does with each page past ProcessPageContent's licence gate: the
		// backlog is drained and each page goes through the extraction step.
		internal static void ExtractBacklog(BrowserForm form)
		{
			MethodInfo take = typeof(BrowserForm).GetMethod("AddOrTakeFromQueue", Reach.Any);
			object[] args = { "", "", null, null, false };
			while ((bool)take.Invoke(form, args))
			{
				string content = (string)args[2], url = (string)args[3];
				string domain = Regex.Match(content, UiText.DomainPattern, RegexOptions.IgnoreCase).Groups[UiText.DomainGroup].Value;
				Reach.Call(form, "ExtractPhoneNumbers", content, domain, url, false);
				Reach.Call(form, "ExtractEmailAddresses", content, domain, url, false);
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
					ExtractBacklog(form);
					// Each lead once, with its kind (0 e-mail, 1 phone) and the page it was found on.
					Assert.Equal(new[] { "+1 555 010 0199|1|" + site.Url("a"), "info@shop.test|0|" + site.Url("a"), "sales@shop.test|0|" + site.Url("b") }, Rows(form).Select(r => r[1] + "|" + r[2] + "|" + r[4]).OrderBy(r => r));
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
					Reach.Set(form, "digitSlack", 12);
					CrawlBehindTheGate(form, ui, site.Url("a"));
					Assert.Equal(new[] { "info@shop.test|" + site.Url("shop/b") }, Rows(form).Select(r => r[1] + "|" + r[4]));
				});
			}
		}

		[Fact]
		public void SearchEngineCrawlBuildsTheSearchUrlAndTheBrowserBringsTheResultsLeads()
		{
			Dictionary<string, string> pages = new Dictionary<string, string>();
			using (TestSite site = new TestSite(pages))
			{
				// The result links lead to another site (another loopback address, the same server).
				string other = site.Root.Replace("127.0.0.1", "127.0.0.2");
				pages["search"] = "<html><body><a href=\"" + other + "r1\">r1</a> <a href=\"" + other + "r2\">r2</a></body></html>";
				pages["r1"] = "<html><body>Plumbing: desk@pipes.test</body></html>";
				pages["r2"] = "<html><body>Call +1 555 010 0123</body></html>";
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					ListView sources = Reach.Get<ListView>(form, "configListView");
					sources.Items.Clear();
					ListViewItem source = sources.Items.Add("Basic Search");
					source.SubItems.Add("Local search page");
					source.SubItems.Add(site.Url("search?q={query}&page={page}{extra}"));
					source.Checked = true;
					Reach.Get<RichTextBox>(form, "pasteBox").Text = "plumber";
					Reach.Call(form, "AddPastedLines_Click", null, EventArgs.Empty);
					ListViewItem row = Reach.Get<ListView>(form, "outputListView").Items[0];
					MainForm options = Reach.Get<MainForm>(form, "options");
					Reach.Get<CheckBox>(options, "browserForSearchCheck").Checked = true;
					Reach.Get<CheckBox>(options, "checkSizesCheck").Checked = true;
					Reach.Get<TextBox>(options, "dqr").Text = "1000";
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
					// The crawler fetches the search page; its result links go to the browser, whose
					// pages reach the backlog.
					Reach.Set(form, "crawling", true);
					new Thread(() => Reach.Call(form, "LoadSiteSizes")).Start();
					CrawlBehindTheGate(form, ui, url, true);
					Assert.True(ui.WaitUntil(() => { ExtractBacklog(form); return Rows(form).Count == 2; }, 10));
					Assert.Equal(new[] { "+1 555 010 0123|1|" + other + "r2", "desk@pipes.test|0|" + other + "r1" }, Rows(form).Select(r => r[1] + "|" + r[2] + "|" + r[4]).OrderBy(r => r));
				});
			}
		}

		[Fact]
		public void LocalModeTakesLeadsFromTheListedFiles()
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "a.txt"), "Office: office@local.test");
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "sub", "b.txt"), "Phone +44 20 7946 0018");
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				Reach.Get<ListView>(form, "headerList").Items.Add(dir);
				Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 2;
				// The start is refused by the licence gate.
				Reach.Call(form, "StartSearchButton_Click", null, EventArgs.Empty);
				ui.Pump(300);
				Assert.Empty(Rows(form));
				// Behind the gate: the local run the start begins reads the folder and its subfolder.
				Reach.Set(form, "followRedirects", true);
				Reach.Set(form, "useCookies", false);
				Reach.Set(form, "crawling", true);
				Thread local = new Thread(() => Reach.Call(form, "RunLocalMode"));
				local.Start();
				Assert.True(ui.WaitUntil(() => !local.IsAlive, 10));
				ui.Pump(200);
				Assert.Equal(new[] { "+44 20 7946 0018|1|" + System.IO.Path.Combine(dir, "sub", "b.txt"), "office@local.test|0|" + System.IO.Path.Combine(dir, "a.txt") }, Rows(form).Select(r => r[1] + "|" + r[2] + "|" + r[4]).OrderBy(r => r));
			});
			System.IO.Directory.Delete(dir, true);
		}
	}
}
