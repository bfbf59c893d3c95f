using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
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
			PdfDocumentBuilder pdf = new PdfDocumentBuilder();
			pdf.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText("Call +44 20 7946 0018", 12, new PdfPoint(40, 700), pdf.AddStandard14Font(Standard14Font.Helvetica));
			string pdfFile = Path.Combine(NewFolder(), "b.pdf");
			File.WriteAllBytes(pdfFile, pdf.Build());
			FormHarness.Run(() => new CrawlerForm(), (form, ui) =>
			{
				List<string> dialogs = new List<string>();
				// The options dialog: phones (ShowSubtitle) and e-mails (ShowTitle) ticked, then accepted.
				ui.OnDialog = d =>
				{
					dialogs.Add(d.GetType().Name);
					if (d is SettingsForm)
					{
						Reach.Get<CheckBox>(d, "checkOptionOne").Checked = true;
						Reach.Get<CheckBox>(d, "ShowTitleCheck").Checked = true;
						Reach.Call(d, "AcceptOptions", null, EventArgs.Empty);
					}
					else
					{
						d.DialogResult = DialogResult.Cancel;
					}
				};
				Reach.Call(form, "OnOptionsClick", null, EventArgs.Empty);
				ListView files = Reach.Get<ListView>(form, "detailList");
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
				Assert.Equal(new[] { "+44 20 7946 0018|" + pdfFile, "office@local.test|" + Path.Combine(dir, "sub", "a.txt") }, Rows(form).Select(r => r[0] + "|" + r[2]).OrderBy(r => r));
			});
			Directory.Delete(dir, true);
		}
	}
}
