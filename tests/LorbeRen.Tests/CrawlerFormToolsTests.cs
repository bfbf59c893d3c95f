using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LorbeRen.Tests
{
	public class CrawlerFormToolsTests
	{
		private static List<string[]> Rows(CrawlerForm form) => Reach.Get<DataGridView>(form, "resultGrid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value?.ToString()).ToArray()).ToList();

		private static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void BatchFilesGiveThePhonesAndEmailsOfTheListedFolderAndFile()
		{
			string dir = NewFolder();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "Office: office@local.test");
			string word = TestDocuments.Word(Path.Combine(dir, "c.docx"), "Mail word@local.test");
			string sheet = TestDocuments.Excel(Path.Combine(dir, "sub", "d.xlsx"), "Mail", "sheet@local.test");
			string pdfFile = TestDocuments.Pdf(Path.Combine(NewFolder(), "b.pdf"), "Call +44 20 7946 0018");
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				List<string> dialogs = new List<string>();
				// The options dialog: phones (ExtractPhoneNumbers) and e-mails (ExtractEmailsAndLinks) ticked, then accepted.
				ui.OnDialog = d =>
				{
					dialogs.Add(d.GetType().Name);
					if (d is SettingsForm)
					{
						Reach.Get<CheckBox>(d, "extractPhonesCheck").Checked = true;
						Reach.Get<CheckBox>(d, "extractEmailsCheck").Checked = true;
						Reach.Call(d, "AcceptOptions", null, EventArgs.Empty);
					}
					else
					{
						d.DialogResult = DialogResult.Cancel;
					}
				};
				Reach.Call(form, "OnOptionsClick", null, EventArgs.Empty);
				ListView files = Reach.Get<ListView>(form, "fileList");
				files.Items.Add(dir);
				files.Items.Add(pdfFile);
				Reach.Get<TabControl>(form, "mainTabs").SelectedIndex = 2;
				// The start is refused by the licence gate (the key dialog or, with one copy running,
				// the missing-licence message): nothing runs.
				Reach.Call(form, "StartButtonClick", null, EventArgs.Empty);
				ui.Pump(300);
				Assert.True(dialogs.Contains("AppInfo") || ui.Messages.Contains(": " + UiStrings.LicenseMissing), string.Join(";", ui.Messages));
				Assert.Empty(Rows(form));
				// Behind the gate: the batch run the start begins on its thread.
				Reach.Set(form, "IsRunning", true);
				Thread run = new Thread(() => Reach.Call(form, "ProcessAllFiles"));
				run.Start();
				Assert.True(ui.WaitUntil(() => !run.IsAlive, 20));
				ui.Pump(200);
				Assert.Equal(new[] { "+44 20 7946 0018|" + pdfFile, "office@local.test|" + Path.Combine(dir, "sub", "a.txt"), "sheet@local.test|" + sheet, "word@local.test|" + word }, Rows(form).Select(r => r[0] + "|" + r[2]).OrderBy(r => r));
			});
			Directory.Delete(dir, true);
		}

		[Fact]
		public void BatchLinksTakeAnchorsOverLineBreaksAndSkipAFileGoneBeforeItsTurn()
		{
			string dir = NewFolder(), page = Path.Combine(dir, "a.txt"), gone = Path.Combine(dir, "gone.txt");
			File.WriteAllText(page, "<p><a href=\"/call\">Call\nus</a></p>");
			File.WriteAllText(gone, "");
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				ListView files = Reach.Get<ListView>(form, "fileList");
				files.Items.Add(page);
				files.Items.Add(gone);
				File.Delete(gone);
				Reach.Get<RadioButton>(form, "linksOnlyRadio").Checked = true;
				// Behind the gate: the batch run the start begins on its thread.
				Reach.Set(form, "IsRunning", true);
				Exception error = null;
				Thread run = new Thread(() => { try { Reach.Call(form, "ProcessAllFiles"); } catch (Exception ex) { error = ex.InnerException; } });
				run.Start();
				Assert.True(ui.WaitUntil(() => !run.IsAlive, 20));
				Assert.Null(error);
				Assert.False(Reach.Get<bool>(form, "IsRunning"));
				Assert.Equal(new[] { "/call|Call\nus" }, Rows(form).Select(r => r[0] + "|" + r[1]));
			});
			Directory.Delete(dir, true);
		}

		[Fact]
		public void GridExportWritesTheRowsAndColumnsTheExportOptionsKeep()
		{
			string file = Path.Combine(NewFolder(), "out.xlsx");
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				DataGridView grid = Reach.Get<DataGridView>(form, "resultGrid");
				grid.Rows.Add(null, "info@shop.test", "shop", "http://127.0.0.1/a", 0);
				grid.Rows.Add(null, "+1 555 010 0199", "shop", "http://127.0.0.1/b", 1);
				// Both exports are refused by their licence gates, before any dialog or file.
				Reach.Call(form, "OnExportClick", null, EventArgs.Empty);
				Reach.Call(form, "ExportResults", null, EventArgs.Empty);
				ui.Pump(300);
				Assert.Equal(new[] { "No Data: HTML Report Generation Failed" + Environment.NewLine + "Check Report Path in Settings", UiStrings.ExportUnavailableCaption + ": " + UiStrings.ExportUnavailableMessage }, ui.Messages);
				// Behind the gate: the workbook writer fed by GetExportRow, with the export options
				// set to no serial number and e-mail rows (kind 0) only.
				ExportDialog options = Reach.Get<ExportDialog>(form, "exportOptions");
				Reach.Get<CheckBox>(options, "serialCheck").Checked = false;
				Reach.Get<CheckBox>(options, "everyKindCheck").Checked = false;
				Reach.Get<CheckBox[]>(options, "kindChecks")[1].Checked = false;
				Assert.Equal("", new ExcelExport().CreateExcelDoc(file, new List<string> { "Contact", "Source", "Page" }, grid.Rows.Count, form));
			});
			using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument book = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, false))
			{
				Assert.Equal(new[] { "Contact|Source|Page", "info@shop.test|shop|http://127.0.0.1/a" }, book.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>().Select(r => string.Join("|", r.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().Select(c => c.InnerText))));
			}
		}

		[Fact]
		public void FilterDialogRemovesAndStripsRowsThenClearAndResetAsAnswered()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				DataGridView grid = Reach.Get<DataGridView>(form, "resultGrid");
				grid.Rows.Add(null, "info@shop.test", "", "http://127.0.0.1/a", 0);
				grid.Rows.Add(null, "spam@junk.test", "", "http://127.0.0.1/a", 0);
				grid.Rows.Add(null, "tel:+1 555 010 0199", "", "http://127.0.0.1/b", 1);
				// The line filter: rows whose contact contains "junk" go, and "tel:" is taken off.
				ui.OnDialog = d =>
				{
					Reach.Get<TextBox>(d, "searchBox").Text = "junk";
					Reach.Get<TextBox>(d, "replaceBox").Text = "tel:";
					d.DialogResult = DialogResult.OK;
				};
				Reach.Call(form, "OnFilterClick", null, EventArgs.Empty);
				Assert.Equal(new[] { "info@shop.test", "+1 555 010 0199" }, Rows(form).Select(r => r[0]));
				// Clear answered No keeps the rows, Yes empties the grid.
				ui.Answer = DialogResult.No;
				Reach.Call(form, "OnClearClick", null, EventArgs.Empty);
				Assert.Equal(2, Rows(form).Count);
				ui.Answer = DialogResult.Yes;
				Reach.Call(form, "OnClearClick", null, EventArgs.Empty);
				Assert.Empty(Rows(form));
				// Reset with the options' saved-job choice set: the data file and the registration
				// details go, and the window closes as answered.
				SettingsForm options = Reach.Get<SettingsForm>(form, "options");
				Reach.Get<CheckBox>(options, "browserForSearchEnginesCheck").Checked = true;
				Reach.Call(options, "AcceptOptions", null, EventArgs.Empty);
				string registration = CrawlerForm.GetSharedPath(UiStrings.ResetScope), data = (string)Reach.Call(form, "GetDataPath", "deg");
				File.WriteAllText(registration, "[Registration]\nUser=someone\n");
				File.WriteAllText(data, "");
				Reach.Call(form, "OnResetClick", null, EventArgs.Empty);
				Assert.False(File.Exists(data));
				Assert.Equal("", new LinkProcessorLeadLib.Crawler().ReadConfig("Registration", "User", "", 100, registration));
				Assert.True(form.IsDisposed);
			});
		}

		[Fact]
		public void OptionsDialogTestsProxiesAndKeepsItsListsEntriesAndFont()
		{
			using (TestSite site = new TestSite(new Dictionary<string, string> { ["a"] = "<html>ok</html>" }))
			{
				File.Delete(CrawlerForm.GetSharedPath(UiStrings.EntriesFile));
				File.Delete(CrawlerForm.GetSharedPath(UiStrings.DatePatternsFile));
				FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
				{
					ListView proxies = null;
					string font = null;
					ui.OnDialog = d =>
					{
						if (!(d is SettingsForm))
						{
							Reach.Get<FontDialog>(d, "owner").Font = new System.Drawing.Font(font = System.Drawing.FontFamily.GenericSerif.Name, 11);
							d.DialogResult = DialogResult.OK;
							return;
						}
						// Proxy test of a page elsewhere (never reached but through the proxy, as loopback
						// addresses bypass proxies): the site as proxy passes, a closed port fails.
						Reach.Get<TextBox>(d, "proxyTestUrlBox").Text = "http://page.test/a";
						proxies = Reach.Get<ListView>(d, "proxyList");
						foreach (string port in new[] { new Uri(site.Root).Port.ToString(), "1" })
						{
							proxies.Items.Add(new ListViewItem(new[] { "", "127.0.0.1", "http", port, "", "" })).Checked = true;
						}
						// Its proxies tab's button.
						Reach.Get<TabControl>(d, "MainTabs").SelectedTab = Reach.Get<TabPage>(d, "proxiesTab");
						ui.Pump(200);
						Reach.Get<Button>(d, "testProxiesButton").PerformClick();
						Assert.True(ui.WaitUntil(() => Reach.Get<Button>(d, "testProxiesButton").Enabled, 20));
						Assert.False(Reach.Get<Label>(d, "proxyTestStatusLabel").Visible);
						// The list and the entries editor, each saved as it changes.
						Reach.Get<TextBox>(d, "datePatternBox").Text = "2024-01-01";
						Reach.Call(d, "AddDatePatterns", null, EventArgs.Empty);
						Reach.Get<TextBox>(d, "entryNameBox").Text = "Shops";
						Reach.Get<TextBox>(d, "entryValuesBox").Text = "plumber\r\nbaker";
						Reach.Call(d, "SaveEntry", null, EventArgs.Empty);
						Reach.Call(d, "AcceptOptions", null, EventArgs.Empty);
					};
					Reach.Call(form, "OnOptionsClick", null, EventArgs.Empty);
					// Its font button: the font dialog's choice is applied and saved.
					Reach.Call(Reach.Get<SettingsForm>(form, "options"), "OnChooseFontClick", null, EventArgs.Empty);
					Assert.Equal(new[] { System.Drawing.Color.Green, System.Drawing.Color.Red }, proxies.Items.Cast<ListViewItem>().Select(i => i.ForeColor));
					Assert.Equal(new[] { "2024-01-01" }, Reach.Get<SettingsForm>(form, "options").TickedDatePatterns);
					// A new dialog, as at the next start, reads the list, the entries and the font back.
					using (SettingsForm again = new SettingsForm(form))
					{
						Assert.Equal(new[] { "2024-01-01" }, Reach.Get<ListView>(again, "datePatternList").CheckedItems.Cast<ListViewItem>().Select(i => i.Text));
						Assert.Equal(new[] { "Shops=plumber", "Shops=baker" }, Reach.Get<ListView>(again, "entryList").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text));
						again.Show();
						Assert.NotEqual(font, form.Font.Name);
						Assert.Equal(font, Reach.Get<ListView>(again, "entryList").Font.Name);
					}
				});
				File.Delete(CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
			}
		}

		[Fact]
		public void ProxiesAfterOneWithoutAPortKeepTheirOwnPortAndLogin()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				// The checked proxies as the options dialog keeps them: the first has no port.
				SettingsForm options = Reach.Get<SettingsForm>(form, "options");
				options.UseProxies = true;
				options.ProxyHosts = "10.0.0.1\r10.0.0.2";
				options.ProxyTypes = "http\rhttp";
				options.ProxyPorts = "\r8080";
				options.ProxyUsers = "\rme";
				options.ProxyPasswords = "\rsecret";
				object crawler = typeof(CrawlerForm).GetMethod("CreateCrawler", Reach.Any, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false });
				System.Net.WebProxy proxy = (System.Net.WebProxy)Assert.Single((List<System.Net.IWebProxy>)Reach.Get<Abot.Poco.CrawlConfiguration>(crawler, "config").ProxyServer);
				Assert.Equal("http://10.0.0.2:8080/", proxy.Address.ToString());
				Assert.Equal("me", ((System.Net.NetworkCredential)proxy.Credentials).UserName);
			});
		}

		[Fact]
		public void RegisterAndActivationDialogsOpenAndTheLicenceObjectRefusesTheCopy()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				List<string> seen = new List<string>();
				ui.OnDialog = d =>
				{
					seen.Add(d.GetType().Name);
					if (d is RegistrationForm)
					{
						// Register: the licence object refuses, the dialog stays open and says so.
						Reach.Get<TextBox>(d, "emailBox").Text = "me@shop.test";
						Reach.Call(d, "OkButton_Click", null, EventArgs.Empty);
						seen.Add(Reach.Get<Label>(d, "statusLabel").Text + " " + d.DialogResult);
						d.DialogResult = DialogResult.Cancel;
					}
					else
					{
						Reach.Get<TextBox>(d, "keyBox").Text = "KEY-1234";
						Reach.Call(d, "OkButton_Click", null, EventArgs.Empty);
					}
				};
				Reach.Call(form, "OnRegisterClick", null, EventArgs.Empty);
				Assert.Equal("Register", Reach.Get<ToolStripItem>(form, "refreshButton2").Text);
				// Activation with two copies running: the key dialog opens, the key is not taken.
				Reach.Set(form, "loginMode", 2);
				Assert.False((bool)Reach.Call(form, "ValidateActivation"));
				Assert.Equal(new[] { "RegistrationForm", "The licence was not accepted. None", "AppInfo" }, seen);
				Assert.Equal(new[] { ": " + UiStrings.ActivationFailed }, ui.Messages);
				Assert.Equal("", AppInfo.LicenseKey);
			});
		}

		[Fact]
		public void ImportUrlsEditLabelFontsAboutHelpHomepageDataFolderAndExit()
		{
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				List<string> seen = new List<string>();
				string font = System.Drawing.FontFamily.GenericSerif.Name;
				ui.OnDialog = d =>
				{
					seen.Add(d.GetType().Name);
					if (d is ImportForm)
					{
						Reach.Get<TextBox>(d, "pasteBox").Text = "http://127.0.0.1/a\r\nhttp://127.0.0.1/b";
					}
					else if (d.GetType().DeclaringType == typeof(CommonDialog))
					{
						Reach.Get<FontDialog>(d, "owner").Font = new System.Drawing.Font(font, 11);
					}
					d.DialogResult = DialogResult.OK;
				};
				ListView rows = Reach.Get<ListView>(form, "keywordRowsList");
				Reach.Call(form, "ImportUrls", null, EventArgs.Empty);
				Assert.Equal(new[] { "http://127.0.0.1/a", "http://127.0.0.1/b" }, rows.Items.Cast<ListViewItem>().Select(i => i.Text));
				// The saved target list keeps the imported rows.
				string targets = (string)Reach.Call(form, "GetDataPath", UiStrings.TargetListFile);
				Reach.Call(form, "ExportListViews");
				Assert.Contains("http://127.0.0.1/b", File.ReadAllText(targets));
				File.Delete(targets);
				// A double click on a keyword row starts editing its label.
				rows.Items[0].Selected = true;
				Reach.Call(form, "EditSelectedLabel", rows, EventArgs.Empty);
				Assert.True(rows.LabelEdit);
				Reach.Call(form, "OnFontSettingsClick", null, EventArgs.Empty);
				Assert.Equal(font, Reach.Get<DataGridView>(form, "resultGrid").Font.Name);
				Reach.Call(form, "OnReloadClick", null, EventArgs.Empty);
				foreach (string about in new[] { "OnAboutClick", "OnHelpClick", "OpenHomepage", "OpenDataFolder" })
				{
					Reach.Call(form, about, null, EventArgs.Empty);
				}
				ui.Pump(300);
				Assert.Equal(new[] { "ImportForm", "DialogForm", "AboutForm" }, seen);
				// This machine has no help viewer and no program to open a web address with: each says so.
				Assert.Equal(2, ui.Messages.Count);
				Assert.StartsWith(": " + UiStrings.OpenHomepageError, ui.Messages[1]);
				Reach.Call(form, "OnExitClick", null, EventArgs.Empty);
				Assert.True(form.IsDisposed);
			});
			File.Delete(CrawlerForm.GetSharedPath(UiStrings.FontIniFile));
		}
	}
}
