using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Export options: which columns to write and which kinds of rows (the grid's kind column, 0 to 9).
/// BrowserForm keeps one as exportDialog, CrawlerForm as exportOptions.
/// </summary>
public class ExportDialog : Form
{
	private CheckBox serialCheck;
	private CheckBox websiteCheck;
	private CheckBox emailCheck;
	private CheckBox phoneCheck;
	private CheckBox utf8Check;
	private CheckBox everyKindCheck;
	private CheckBox[] kindChecks;

	public ExportDialog()
	{
		InitializeComponent();
	}

	public bool bChkSerial => serialCheck.Checked;

	public bool bChkWebSite => websiteCheck.Checked;

	public bool bChkEmail => emailCheck.Checked;

	public bool bChkPhNo => phoneCheck.Checked;

	public bool bIsWriteUTF8 => utf8Check.Checked;

	public bool DoEveryKind => everyKindCheck.Checked;

	public bool DoKind0 => kindChecks[0].Checked;

	public bool DoKind1 => kindChecks[1].Checked;

	public bool DoKind2 => kindChecks[2].Checked;

	public bool DoKind3 => kindChecks[3].Checked;

	public bool DoKind4 => kindChecks[4].Checked;

	public bool DoKind5 => kindChecks[5].Checked;

	public bool DoKind6 => kindChecks[6].Checked;

	public bool DoKind7 => kindChecks[7].Checked;

	public bool DoKind8 => kindChecks[8].Checked;

	public bool DoKind9 => kindChecks[9].Checked;

	private static CheckBox AddCheck(Control parent, string text, int x, int y)
	{
		CheckBox check = new CheckBox { Text = text, Location = new Point(x, y), AutoSize = true, Checked = true };
		parent.Controls.Add(check);
		return check;
	}

	private void InitializeComponent()
	{
		GroupBox columnsBox = new GroupBox { Text = "Columns", Location = new Point(10, 10), Size = new Size(400, 80) };
		serialCheck = AddCheck(columnsBox, "Serial number", 10, 20);
		websiteCheck = AddCheck(columnsBox, "Contact", 115, 20);
		emailCheck = AddCheck(columnsBox, "Kind or source", 190, 20);
		phoneCheck = AddCheck(columnsBox, "Title or page", 300, 20);
		utf8Check = AddCheck(columnsBox, "Write text files as UTF-8 with a byte-order mark", 10, 50);
		utf8Check.Checked = false;
		GroupBox rowsBox = new GroupBox { Text = "Rows", Location = new Point(10, 100), Size = new Size(400, 200) };
		everyKindCheck = AddCheck(rowsBox, "Every kind of row", 10, 20);
		// Box i selects the rows of kind i (grid column 2): what each window puts there.
		string[] kinds = { "E-mails", "Phones", "Kind 2", "Phones by your patterns (3)", "Kind 4", "Kind 5", "Kind 6", "Kind 7", "Kind 8", "Other numbers (9)" };
		kindChecks = new CheckBox[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			kindChecks[i] = AddCheck(rowsBox, kinds[i], 10 + i / 5 * 190, 50 + i % 5 * 28);
			kindChecks[i].Enabled = false;
		}
		everyKindCheck.CheckedChanged += (sender, e) =>
		{
			foreach (CheckBox check in kindChecks)
			{
				check.Enabled = !everyKindCheck.Checked;
			}
		};
		Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 310), Size = new Size(75, 28) };
		Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 310), Size = new Size(75, 28) };
		Controls.AddRange(new Control[] { columnsBox, rowsBox, okButton, cancelButton });
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new Size(420, 348);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Export";
	}
}
