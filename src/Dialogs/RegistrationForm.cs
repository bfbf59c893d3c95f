using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Registration: shows this copy's worker id and takes the user's e-mail address. OK asks the
/// licence object (through AppInfo) and closes only when it accepts the copy. CrawlerForm reads
/// the entered address as EnteredKey.
/// </summary>
public class RegistrationForm : Form
{
	private TextBox workerIdBox;
	private TextBox emailBox;
	private Label statusLabel;

	/// <summary>
	/// caption is the dialog's title; phoneEdition is the caller's edition flag, which the dialog
	/// does not need.
	/// </summary>
	public RegistrationForm(string workerId, string caption, bool phoneEdition)
	{
		InitializeComponent();
		workerIdBox.Text = workerId;
		Text = caption;
	}

	public string Email => emailBox.Text.Trim();

	public string EnteredKey => Email;

	public void SetLbl(string text)
	{
		statusLabel.Text = text;
	}

	public void SetDefaultLbl()
	{
		statusLabel.Text = "Enter your e-mail address to register this copy.";
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		AppInfo.ᙨ();
		if (!AppInfo.IsLicensed)
		{
			SetLbl("The licence was not accepted.");
			return;
		}
		DialogResult = DialogResult.OK;
	}

	private void InitializeComponent()
	{
		statusLabel = new Label { Location = new Point(10, 10), Size = new Size(380, 36) };
		Label workerIdLabel = new Label { Text = "Worker id:", Location = new Point(10, 55), AutoSize = true };
		workerIdBox = new TextBox { ReadOnly = true, Location = new Point(100, 52), Size = new Size(290, 24) };
		Label emailLabel = new Label { Text = "E-mail:", Location = new Point(10, 88), AutoSize = true };
		emailBox = new TextBox { Location = new Point(100, 85), Size = new Size(290, 24) };
		Button okButton = new Button { Text = "Register", Location = new Point(230, 122), Size = new Size(75, 28) };
		okButton.Click += OkButton_Click;
		Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(315, 122), Size = new Size(75, 28) };
		Controls.AddRange(new Control[] { statusLabel, workerIdLabel, workerIdBox, emailLabel, emailBox, okButton, cancelButton });
		ActiveControl = emailBox;
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new Size(400, 160);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
	}
}
