using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LorbeRen.Tests
{
	public class BrowserFormStartTests
	{
		[Fact]
		public void WindowLoadsItsCategoriesAndSourcesFromTheirFiles()
		{
			// The shipped lists are put where the window reads them, as the program's start does.
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
			{
				string target = BrowserForm.GetSharedFilePath("Data/" + Path.GetFileName(file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target, true);
			}
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				Assert.True(form.Visible);
				ComboBox categories = Reach.Get<ComboBox>(form, "categoryComboBox");
				ListView sources = Reach.Get<ListView>(form, "configListView");
				Assert.Contains("Shops", categories.Items.Cast<string>());
				Assert.Equal(3, sources.Items.Count);
				Assert.True(sources.Items[0].Checked);
				Assert.False(sources.Items[1].Checked);
				Assert.StartsWith("http://127.0.0.1", sources.Items[0].SubItems[2].Text);
				Assert.Empty(ui.Messages);
			});
		}
	}
}
