using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace LorbeRen.Tests
{
	// BrowserForm's tools: export, domain check, remove rows, import, options, registration,
	// uninstall. Rows reach the grid through AddPageIfNew, as a crawl's do.
	public class BrowserFormToolsTests
	{
		private static void AddRows(BrowserForm form)
		{
			Reach.Call(form, "AddPageIfNew", 0, "info@localhost", "", "Home", "http://shop.test/", false);
			Reach.Call(form, "AddPageIfNew", 1, "555 0100", "", "Contact", "http://shop.test/c", false);
			Reach.Call(form, "AddPageIfNew", 0, "sales@nowhere.invalid", "", "Shop", "http://shop.test/s", false);
			Reach.Call(form, "AddPageIfNew", 0, "bad@gone.invalid", "", "Gone", "http://gone.test/", false);
		}

		private static List<string> Values(BrowserForm form) => Reach.Get<DataGridView>(form, "resultGrid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value?.ToString()).ToList();

		private static void Click(BrowserForm form, string item) => Reach.Get<ToolStripItem>(form, item).PerformClick();

		private static void Check(Form dialog, string box, bool value) => Reach.Get<CheckBox>(dialog, box).Checked = value;

		[Fact]
		public void ExportWritesTheChosenColumnsAndKindsBehindTheLicenceGates()
		{
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				AddRows(form);
				Click(form, "exportToolButton");
				Click(form, "exportDatabaseMenu");
				Assert.Equal(2, ui.Messages.Count);
				Assert.Contains("trial period", ui.Messages[0]);
				Assert.Contains("link database is not available", ui.Messages[1]);
				// Behind the gates: the dialog's choices, then the xlsx writer ExportResults calls.
				ExportDialog dialog = Reach.Get<ExportDialog>(form, "exportDialog");
				Check(dialog, "phoneCheck", false);
				Check(dialog, "everyKindCheck", false);
				// The phone box alone.
				foreach (CheckBox kind in Reach.Get<CheckBox[]>(dialog, "kindChecks"))
				{
					kind.Checked = kind.Text == "Phones";
				}
				Reach.Set(form, "exportRowNumber", 1);
				Assert.Equal("", new ExcelExport().CreateExcelDoc(path, new List<string> { "No.", "Contact", "Kind" }, Reach.Get<DataGridView>(form, "resultGrid").Rows.Count, form));
			});
			using (SpreadsheetDocument book = SpreadsheetDocument.Open(path, false))
			{
				Assert.Equal(new[] { "No.|Contact|Kind", "1|555 0100|1" }, book.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>().Select(r => string.Join("|", r.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().Select(c => c.InnerText))));
			}
			File.Delete(path);
		}

		[Fact]
		public void DomainCheckRemovesRowsWhoseDomainDoesNotResolve()
		{
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				AddRows(form);
				Click(form, "verifyDomainsButton");
				// The check's threads end with the run, which the window's clock follows.
				Assert.True(ui.WaitUntil(() => !Reach.Get<Thread>(form, "crawlThread").IsAlive && !Reach.Get<Thread>(form, "workerThread").IsAlive, 20));
				Assert.Contains("2 rows removed of 4", ui.Messages[1]);
				Assert.Equal(new[] { "info@localhost", "555 0100" }, Values(form));
			});
		}

		[Fact]
		public void RemoveRowsDialogRemovesAndStripsMatchingRowsAndClearEmptiesTheGrid()
		{
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				AddRows(form);
				ui.OnDialog = dialog =>
				{
					Reach.Get<TextBox>(dialog, "searchBox").Text = ".invalid";
					Reach.Get<TextBox>(dialog, "replaceBox").Text = "info@";
					dialog.DialogResult = DialogResult.OK;
				};
				Click(form, "removeRowsButton");
				Assert.Equal(new[] { "localhost", "555 0100" }, Values(form));
				Click(form, "clearResultsButton");
				Assert.Empty(Values(form));
			});
		}

		[Fact]
		public void ImportAddsThePastedLinesAndTheDataFolderOpensQuietly()
		{
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				ui.OnDialog = dialog =>
				{
					Reach.Get<TextBox>(dialog, "pasteBox").Text = "http://a.test/\r\nhttp://b.test/";
					dialog.DialogResult = DialogResult.OK;
				};
				Click(form, "importButton");
				Assert.Equal(new[] { "http://a.test/", "http://b.test/" }, Reach.Get<ListView>(form, "outputListView").Items.Cast<ListViewItem>().Select(i => i.Text));
				// The start saves the lists, imported lines among them.
				string lists = (string)Reach.Call(form, "GetDataFilePath", "Lists.txt");
				Reach.Call(form, "SaveListViews");
				Assert.Contains("http://b.test/", File.ReadAllText(lists));
				File.Delete(lists);
				Click(form, "dataFolderButton");
				Assert.Empty(ui.Messages);
			});
		}

		[Fact]
		public void OptionsTestProxiesSaveTheListAndFontAndPersist()
		{
			string settings = BrowserForm.GetSharedFilePath("Data/Settings.ini");
			string saved = File.Exists(settings) ? File.ReadAllText(settings) : null;
			string proxies = BrowserForm.GetSharedFilePath("Drivers/proxies.ini");
			File.Delete(proxies);
			using (TestSite site = new TestSite(new Dictionary<string, string> { { "probe", "ok" } }))
			try
			{
				FormHarness.Run(() => new BrowserForm(), (form, ui) =>
				{
					string font = null;
					List<Color> colours = null;
					ui.OnDialog = dialog =>
					{
						if (dialog is MainForm)
						{
							dialog.BeginInvoke((MethodInvoker)delegate
							{
								Reach.Get<TextBox>(dialog, "maxPagesToCrawlBox").Text = "77";
								Reach.Get<TabControl>(dialog, "tabControl").SelectedTab = Reach.Get<TabPage>(dialog, "proxiesPage");
								// The test address is not a loopback one, which would pass by the proxy.
								Reach.Get<TextBox>(dialog, "proxyTestUrlBox").Text = "http://site.invalid/probe";
								Reach.Get<TextBox>(dialog, "proxyTextBox").Text = site.Root.Substring(7).TrimEnd('/') + "\n127.0.0.1:9";
								Reach.Get<Button>(dialog, "applyProxyTextButton").PerformClick();
								ListView inUse = Reach.Get<ListView>(dialog, "proxyGrid");
								Reach.Get<Button>(dialog, "testProxiesButton").PerformClick();
								ui.WaitUntil(() => inUse.Items.Cast<ListViewItem>().All(i => i.ForeColor == Color.Green || i.ForeColor == Color.Red), 15);
								colours = inUse.Items.Cast<ListViewItem>().Select(i => i.ForeColor).ToList();
								Reach.Get<Button>(dialog, "fontButton").PerformClick();
								dialog.Close();
							});
							return;
						}
						// The font dialog: another family (not a size or style), then OK.
						ListBox families = Descendants(dialog).OfType<ListBox>().First(l => l.Items.Count > 0 && !char.IsDigit(l.Items[0].ToString()[0]) && !l.Items.Contains("Bold"));
						families.SelectedIndex = families.FindStringExact("DejaVu Serif") >= 0 ? families.FindStringExact("DejaVu Serif") : (families.SelectedIndex + 1) % families.Items.Count;
						font = families.SelectedItem.ToString();
						Descendants(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
					};
					Click(form, "optionsMenu");
					Assert.Equal(new[] { Color.Green, Color.Red }, colours);
					Assert.Contains("FontName=" + font, File.ReadAllText(settings));
					Assert.Contains("[127.0.0.1:9]", File.ReadAllText(proxies));
					// A restart reads them back.
					using (BrowserForm again = new BrowserForm())
					{
						MainForm options = Reach.Get<MainForm>(again, "options");
						Assert.Equal(77, options.MaxPagesToCrawl);
						Assert.Equal("127.0.0.1\r127.0.0.1", options.ProxyHosts);
					}
				});
			}
			finally
			{
				Restore(settings, saved);
				File.Delete(proxies);
			}
		}

		private static void Restore(string path, string text)
		{
			if (text == null)
			{
				File.Delete(path);
			}
			else
			{
				File.WriteAllText(path, text);
			}
		}

		private static IEnumerable<Control> Descendants(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

		[Fact]
		public void RegistrationAndActivationAreRefused()
		{
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				string status = null;
				ui.OnDialog = dialog =>
				{
					if (dialog is RegistrationForm)
					{
						Reach.Get<TextBox>(dialog, "emailBox").Text = "me@example.test";
						dialog.Controls.OfType<Button>().First(b => b.Text == "Register").PerformClick();
						status = Reach.Get<Label>(dialog, "statusLabel").Text;
						dialog.DialogResult = DialogResult.Cancel;
						return;
					}
					Reach.Get<TextBox>(dialog, "keyBox").Text = "ABCD-1234";
					dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
				};
				Click(form, "pasteButton");
				Click(form, "loadSessionButton");
				Assert.Equal("The licence was not accepted.", status);
				Assert.False(AppInfo.IsLicensed);
				Assert.Equal("Register", Reach.Get<ToolStripItem>(form, "pasteButton").Text);
				Assert.True(form.Visible);
			});
		}

		[Fact]
		public void UninstallDeletesTheSettingsFileAboutOpensAndExitCloses()
		{
			string settings = BrowserForm.GetSharedFilePath("Data/Settings.ini");
			string saved = File.Exists(settings) ? File.ReadAllText(settings) : null;
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				List<string> dialogs = new List<string>();
				ui.OnDialog = dialog =>
				{
					dialogs.Add(dialog.GetType().Name);
					dialog.DialogResult = DialogResult.OK;
				};
				Click(form, "aboutMenu");
				Assert.Equal(new[] { "AboutForm" }, dialogs);
				Click(form, "resetSettingsMenu");
				Assert.False(File.Exists(settings));
				Click(form, "exitMenuItem");
				Assert.False(form.Visible);
			});
			Restore(settings, saved);
		}
	}
}
