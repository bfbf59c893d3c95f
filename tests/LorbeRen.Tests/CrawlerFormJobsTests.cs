using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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

		private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		// Fills in a file dialog as a user does: types the path and presses Open or Save.
		private static void Choose(Form dialog, string path)
		{
			All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
		}

		private static string[] Texts(ListView list) => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

		[Fact]
		public void StartLoadsTheSourcesTheirTicksAndTheStopWords()
		{
			InstallSeed();
			File.WriteAllText(CrawlerForm.GetSharedPath("Settings.ini"), "[Query search]\r\nisenable=Yes\r\n");
			File.WriteAllText(CrawlerForm.GetSharedPath("StopWords.txt"), "junk.test\r\n");
			try
			{
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					Assert.True(form.Visible);
					Assert.Equal(new[] { "Query search|http://127.0.0.1:8080/search?q=|Local search page, one query per keyword row", "Local directory|http://127.0.0.1:8080/directory?q=|Local directory, one query per keyword row with a postcode" }, Texts(Reach.Get<ListView>(form, "configList")));
					Assert.Equal(new[] { true, false }, Reach.Get<ListView>(form, "configList").Items.Cast<ListViewItem>().Select(i => i.Checked));
					Assert.True(Reach.Get<System.Collections.Concurrent.ConcurrentDictionary<string, bool>>(form, "mailDomainsFound").ContainsKey("junk.test"));
					Assert.Empty(ui.Messages);
				});
			}
			finally
			{
				File.Delete(CrawlerForm.GetSharedPath("Settings.ini"));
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
				ListView urls = Reach.Get<ListView>(form, "blockedList");
				Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 1;
				ui.Pump(200);
				Reach.Get<TextBox>(form, "searchBox").Text = "127.0.0.1/ab http://127.0.0.1/a http://127.0.0.1/a bad^url";
				Reach.Get<Button>(form, "addUrlButton").PerformClick();
				Assert.Equal(new[] { "http://127.0.0.1/ab", "http://127.0.0.1/a" }, Texts(urls));
				Assert.Contains(ui.Messages, m => m.Contains("Duplicate or invalid URLs found."));
				ui.OnDialog = d => Choose(d, file);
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
				Reach.Get<TextBox>(options, "textFieldOne").Text = "Shops!Trades";
				Reach.Call(options, "AcceptOptions", null, EventArgs.Empty);
				// The location picker: country, state, two postcodes and a city.
				ui.OnDialog = d =>
				{
					ComboBox country = Reach.Get<ComboBox>(d, "cbDomain"), state = Reach.Get<ComboBox>(d, "cbMenu");
					country.SelectedIndex = country.Items.Cast<KeyValuePair<string, int>>().ToList().FindIndex(p => p.Key == "Australia");
					state.SelectedIndex = state.Items.Cast<KeyValuePair<string, int>>().ToList().FindIndex(p => p.Key == "New South Wales");
					CheckedListBox postcodes = Reach.Get<CheckedListBox>(d, "lbxCheck");
					postcodes.SetItemChecked(postcodes.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "2000"), true);
					postcodes.SetItemChecked(postcodes.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "2150"), true);
					Reach.Get<TextBox>(d, "tbCategory").Text = "Sydney";
					Reach.Get<Button>(d, "btOk").PerformClick();
				};
				Reach.Call(form, "OnCountryBoxClick", null, null);
				Assert.Equal("Australia", Reach.Get<ComboBox>(form, "countryComboBox").Text);
				Reach.Get<RichTextBox>(form, "inputTextBox").Text = "plumber\nroofer";
				Reach.Get<Button>(form, "parseButton").PerformClick();
				string[] rows = Texts(Reach.Get<ListView>(form, "columnList"));
				Assert.Equal(8, rows.Length);
				Assert.Contains("plumber|Shops|Sydney|2000|New South Wales|Australia", rows);
				Assert.Contains("roofer|Trades|Sydney|2150|New South Wales|Australia", rows);
				Assert.Empty(ui.Messages);
			});
		}
	}
}
