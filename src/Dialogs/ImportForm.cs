using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A paste box for a list, one entry a line; BrowserForm and CrawlerForm read the text with
/// GetText().
/// </summary>
public class ImportForm : Form
{
	private TextBox pasteBox;

	public ImportForm()
	{
		InitializeComponent();
	}

	public string GetText()
	{
		return pasteBox.Text;
	}

	private void InitializeComponent()
	{
		pasteBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsReturn = true, Location = new Point(10, 10), Size = new Size(400, 250) };
		Button okButton = new Button { Text = "Import", DialogResult = DialogResult.OK, Location = new Point(250, 270), Size = new Size(75, 28) };
		Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 270), Size = new Size(75, 28) };
		Controls.AddRange(new Control[] { pasteBox, okButton, cancelButton });
		CancelButton = cancelButton;
		ClientSize = new Size(420, 308);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Import";
	}
}
