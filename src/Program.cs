using System;
using System.IO;
using System.Windows.Forms;

namespace LorbeRen
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// The category, source and settings lists ship beside the program (Data/); the window
			// reads them from the shared folder, so they are put there on the first run.
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
			{
				string target = BrowserForm.GetSharedFilePath("Data/" + Path.GetFileName(file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				if (!File.Exists(target))
				{
					File.Copy(file, target);
				}
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new BrowserForm());
		}
	}
}
