using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Abot.Crawler;
using Xunit;

namespace LorbeRen.Tests
{
	public class BrowserFormSessionTests
	{
		[Fact]
		public void PauseHoldsTheCrawlResumeGoesOnAndStopEndsIt()
		{
			using (TestSite site = new TestSite(TestSite.MailPages(20)))
			{
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					// One page at a time, 300 ms apart.
					Reach.Get<TextBox>(Reach.Get<MainForm>(form, "options"), "minCrawlDelayBox").Text = "300";
					ComboBox threads = Reach.Get<ComboBox>(form, "threadsCombo");
					threads.SelectedIndex = threads.Items.IndexOf("1");
					// What the start does past its licence gate: the tabs are locked and the crawl
					// thread runs the crawler it creates.
					Control[] tabs = Reach.Get<TabControl>(form, "mainTabs").Controls.Cast<Control>().ToArray();
					Array.ForEach(tabs, c => c.Enabled = false);
					Reach.Set(form, "isLicensed", false);
					IWebCrawler crawler = (IWebCrawler)typeof(BrowserForm).GetMethod("CreateCrawler", Reach.Any, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false });
					Reach.Set(form, "crawler", crawler);
					Thread worker = new Thread(() => Reach.Call(form, "DoWork", new List<string> { site.Url("a") }, false, crawler, 1));
					Reach.Set(form, "crawlThread", worker);
					worker.Start();
					Func<int> found = () => { BrowserFormCrawlTests.ExtractBacklog(form); return BrowserFormCrawlTests.Rows(form).Count; };
					Assert.True(ui.WaitUntil(() => found() >= 2, 10));
					Button pause = Reach.Get<Button>(form, "pauseButton");
					pause.PerformClick();
					Assert.Equal("Resume", pause.Text);
					ui.Pump(1000);
					int held = found();
					ui.Pump(1000);
					Assert.Equal(held, found());
					pause.PerformClick();
					Assert.Equal("Pause", pause.Text);
					Assert.True(ui.WaitUntil(() => found() > held, 5));
					// Stop (the confirmation is answered yes): the crawl thread ends, the tabs and the
					// tool buttons (disabled again by the resume) come back.
					Reach.Get<Button>(form, "stopButton").PerformClick();
					Assert.True(ui.WaitUntil(() => !worker.IsAlive && tabs.All(c => c.Enabled) && Reach.Get<ToolStripButton>(form, "clearResultsButton").Enabled, 10));
					Assert.Contains(ui.Messages, m => m.StartsWith("Stop e-mail search"));
					Assert.InRange(found(), held + 1, 19);
				});
			}
		}

		[Fact]
		public void TheSavedSessionLoadsBackFromBehindTheGate()
		{
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				Func<string, string> file = name => (string)Reach.Call(form, "GetDataFilePath", name);
				ListView search = Reach.Get<ListView>(form, "outputListView"), excluded = Reach.Get<ListView>(form, "excludedListView");
				try
				{
					// The start saves the lists; the autosave writes the grid rows (lead, kind, title,
					// page) and the labels the way FlushResultsToLog does.
					search.Items.Add(new ListViewItem(new[] { "plumber", "pipes", "Trades", "" }));
					excluded.Items.Add("http://127.0.0.1/skip");
					Reach.Call(form, "SaveListViews");
					System.IO.File.WriteAllLines(file("Results.txt"), new[] { "info@shop.test,0,Shop,http://127.0.0.1/a", "+1 555 010 0199,1,Shop,http://127.0.0.1/a" });
					System.IO.File.WriteAllText(file("Stats.txt"), "4;9;12;2;1");
					search.Items.Clear();
					excluded.Items.Clear();
					// Loading is refused by the licence gate: the key dialog opens, nothing loads.
					Reach.Get<ToolStripButton>(form, "loadSessionButton").PerformClick();
					ui.Pump(300);
					Assert.Empty(BrowserFormCrawlTests.Rows(form));
					Assert.Equal(0, search.Items.Count);
					// Behind the gate: the loaders it starts.
					// The loader ends before the window closes: it waits on the window with links.db
					// open, which would lock the next crawl's database.
					Thread loader = new Thread(() => Reach.Call(form, "LoadInputFiles"));
					loader.Start();
					Reach.Call(form, "LoadQueueFromFile");
					Assert.True(ui.WaitUntil(() => BrowserFormCrawlTests.Rows(form).Count == 2 && !Reach.Get<Label>(form, "busyLabel").Visible && !loader.IsAlive, 5));
					Assert.Equal(new[] { "+1 555 010 0199|1|Shop|http://127.0.0.1/a", "info@shop.test|0|Shop|http://127.0.0.1/a" }, BrowserFormCrawlTests.Rows(form).Select(r => string.Join("|", r.Skip(1))).OrderBy(r => r));
					Assert.Equal(new[] { "0", "1" }, BrowserFormCrawlTests.Rows(form).Select(r => r[0]));
					Assert.Equal("12", Reach.Get<Label>(form, "crawledCountLabel").Text);
					Assert.Equal("plumber|pipes|Trades|", string.Join("|", search.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text)));
					Assert.Equal("http://127.0.0.1/skip", excluded.Items.Cast<ListViewItem>().Single().Text);
				}
				finally
				{
					Array.ForEach(new[] { "Results.txt", "Stats.txt", "Lists.txt" }, name => System.IO.File.Delete(file(name)));
				}
			});
		}
	}
}
