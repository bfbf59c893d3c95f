using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LinkProcessorLeadLib;

/// <summary>
/// The licence state both windows read, and the licence-key dialog CrawlerForm opens. Whether a
/// copy is licensed is asked of the licence object only.
/// </summary>
public class AppInfo : Form
{
	private static int loginCount;

	private TextBox keyBox;
	private Button cancelButton;

	public static bool IsLicensed;

	/// <summary>
	/// The key entered while the licence object accepted the copy; "" while it did not.
	/// </summary>
	public static string LicenseKey = "";

	/// <summary>
	/// The activated copy's id; it names the per-user data folder.
	/// </summary>
	public static string ActivationId = "";

	public static string SerialKey => LicenseKey;

	public static string SelectedTotals => LicenseKey;

	public static string ᙤ => ActivationId;

	/// <summary>
	/// The per-user data folder that the windows' GetDataPath/GetDataFilePath build: common
	/// application data, the exe name before its first dot, the activation id. "" when the exe
	/// name has no dot, as there.
	/// </summary>
	public static string AutoSaveDirectory
	{
		get
		{
			try
			{
				string name = AppDomain.CurrentDomain.FriendlyName;
				string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/" + name.Substring(0, name.IndexOf('.')) + "/" + ActivationId;
				Directory.CreateDirectory(path);
				return path;
			}
			catch (Exception)
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Asks the licence object whether this copy is activated.
	/// </summary>
	public static void ᙨ()
	{
		Crawler licence = new Crawler();
		IsLicensed = licence.Activate() == licence.GridPrinting;
		if (IsLicensed)
		{
			ActivationId = licence.GetWorkerProc();
		}
	}

	/// <summary>
	/// How many keys were entered in this run.
	/// </summary>
	public static int GetLoginCount()
	{
		return loginCount;
	}

	/// <summary>
	/// preLicFormClose lets the user close the dialog without a key. loginMode (the number of
	/// running copies) only decides, at the caller, when the dialog is shown.
	/// </summary>
	public AppInfo(int loginMode, bool preLicFormClose)
	{
		InitializeComponent();
		ControlBox = preLicFormClose;
		cancelButton.Enabled = preLicFormClose;
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		loginCount++;
		ᙨ();
		LicenseKey = IsLicensed ? keyBox.Text.Trim() : "";
		DialogResult = DialogResult.OK;
	}

	private void InitializeComponent()
	{
		Label keyLabel = new Label { Text = "Licence key:", Location = new Point(10, 15), AutoSize = true };
		keyBox = new TextBox { Location = new Point(100, 12), Size = new Size(290, 24) };
		Button okButton = new Button { Text = "OK", Location = new Point(230, 50), Size = new Size(75, 28) };
		okButton.Click += OkButton_Click;
		cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(315, 50), Size = new Size(75, 28) };
		Controls.AddRange(new Control[] { keyLabel, keyBox, okButton, cancelButton });
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new Size(400, 88);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Licence";
	}
}
