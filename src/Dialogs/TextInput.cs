using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A word list with its options. CrawlerForm keeps two: patternFilterInput (words, patterns, the
/// columns whose values join the patterns and four options) and excludeWordsInput (words only).
/// </summary>
public class TextInput : Form
{
	private TextBox inputBox;
	private TextBox patternBox;
	private CheckBox[] columnChecks;
	private CheckBox scriptCheck;
	private CheckBox imageCheck;
	private CheckBox fontCheck;
	private CheckBox cssCheck;

	public TextInput()
	{
		InitializeComponent();
	}

	public string GetInputText()
	{
		return inputBox.Text;
	}

	public string GetPatternText()
	{
		return patternBox.Text;
	}

	public bool UsesSecondColumn()
	{
		return columnChecks[0].Checked;
	}

	public bool UsesThirdColumn()
	{
		return columnChecks[1].Checked;
	}

	public bool UsesFourthColumn()
	{
		return columnChecks[2].Checked;
	}

	public bool UsesFifthColumn()
	{
		return columnChecks[3].Checked;
	}

	public bool GetScriptOption()
	{
		return scriptCheck.Checked;
	}

	public bool GetImageOption()
	{
		return imageCheck.Checked;
	}

	public bool GetFontOption()
	{
		return fontCheck.Checked;
	}

	public bool GetCssOption()
	{
		return cssCheck.Checked;
	}

	private void InitializeComponent()
	{
		Label inputLabel = new Label { Text = "Words, one a line:", Location = new Point(10, 10), AutoSize = true };
		inputBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Location = new Point(10, 30), Size = new Size(400, 110) };
		Label patternLabel = new Label { Text = "Patterns, one a line:", Location = new Point(10, 150), AutoSize = true };
		patternBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Location = new Point(10, 170), Size = new Size(400, 110) };
		Controls.AddRange(new Control[] { inputLabel, inputBox, patternLabel, patternBox });
		columnChecks = new CheckBox[4];
		for (int i = 0; i < columnChecks.Length; i++)
		{
			columnChecks[i] = new CheckBox { Text = "Column " + (i + 2), Location = new Point(10 + i * 100, 290), AutoSize = true };
			Controls.Add(columnChecks[i]);
		}
		scriptCheck = new CheckBox { Text = "Scripts", Location = new Point(10, 320), AutoSize = true };
		imageCheck = new CheckBox { Text = "Images", Location = new Point(110, 320), AutoSize = true };
		fontCheck = new CheckBox { Text = "Fonts", Location = new Point(210, 320), AutoSize = true };
		cssCheck = new CheckBox { Text = "CSS", Location = new Point(310, 320), AutoSize = true };
		Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 356), Size = new Size(75, 28) };
		Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 356), Size = new Size(75, 28) };
		Controls.AddRange(new Control[] { scriptCheck, imageCheck, fontCheck, cssCheck, okButton, cancelButton });
		CancelButton = cancelButton;
		ClientSize = new Size(420, 394);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Word list";
	}
}
