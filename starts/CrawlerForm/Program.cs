using System;
using System.IO;
using System.Windows.Forms;

internal static class Program
{
	[STAThread]
	private static void Main()
	{
		// The location picker's first run fills its database from the seed scripts, which it reads
		// from the shared folder; they ship beside the program (Seed/) and are put there first.
		string seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed");
		if (Directory.Exists(seed) && !File.Exists(CrawlerForm.GetSharedPath(UiStrings.EasyDbCheckPath)))
		{
			foreach (string file in Directory.GetFiles(seed))
			{
				File.Copy(file, CrawlerForm.GetSharedPath(Path.GetFileName(file)), true);
			}
		}
		Application.EnableVisualStyles();
		Application.Run(new CrawlerForm());
	}
}
