using System.Drawing;
using System.Windows.Forms;

namespace LorbeRen
{
    /// <summary>
    /// Export options (the field options, also named bp): the columns to write, UTF-8 for text
    /// files, and the kinds of contact to export (the grid's kind column: 0 e-mail, 1 phone,
    /// 2 Skype, 3 fax, 4 MSN, 5 AIM, 6 ICQ, 7 Yahoo, 9 Google), or every kind.
    /// </summary>
    public class SaveOptions : Form
    {
        private CheckBox serialCheck;
        private CheckBox contactCheck;
        private CheckBox titleCheck;
        private CheckBox websiteCheck;
        private CheckBox unicodeCheck;
        private CheckBox allCheck;
        private CheckBox[] kindChecks;

        public SaveOptions()
        {
            InitializeComponent();
        }

        public bool Serial => serialCheck.Checked;

        public bool Contact => contactCheck.Checked;

        public bool Title => titleCheck.Checked;

        public bool Website => websiteCheck.Checked;

        public bool IsUnicode => unicodeCheck.Checked;

        public bool bAll => allCheck.Checked;

        public bool bEmail => kindChecks[0].Checked;

        public bool bPhone => kindChecks[1].Checked;

        public bool bSkype => kindChecks[2].Checked;

        public bool bFax => kindChecks[3].Checked;

        public bool bMSN => kindChecks[4].Checked;

        public bool bAIM => kindChecks[5].Checked;

        public bool bICQ => kindChecks[6].Checked;

        public bool bYahoo => kindChecks[7].Checked;

        public bool bGoogle => kindChecks[8].Checked;

        private static CheckBox AddCheck(Control parent, string text, bool value, int x, int y)
        {
            CheckBox check = new CheckBox { Text = text, Checked = value, Location = new Point(x, y), AutoSize = true };
            parent.Controls.Add(check);
            return check;
        }

        private void InitializeComponent()
        {
            GroupBox columnsBox = new GroupBox { Text = "Columns", Location = new Point(10, 10), Size = new Size(400, 80) };
            serialCheck = AddCheck(columnsBox, "Serial number", false, 10, 20);
            contactCheck = AddCheck(columnsBox, "Contact", true, 130, 20);
            titleCheck = AddCheck(columnsBox, "Page title", true, 220, 20);
            websiteCheck = AddCheck(columnsBox, "Website", true, 320, 20);
            unicodeCheck = AddCheck(columnsBox, "Write text files as UTF-8", false, 10, 50);
            GroupBox kindsBox = new GroupBox { Text = "Contacts", Location = new Point(10, 100), Size = new Size(400, 170) };
            allCheck = AddCheck(kindsBox, "Every kind", true, 10, 20);
            string[] kinds = { "E-mail", "Phone", "Skype", "Fax", "MSN", "AIM", "ICQ", "Yahoo", "Google" };
            kindChecks = new CheckBox[kinds.Length];
            for (int i = 0; i < kinds.Length; i++)
            {
                kindChecks[i] = AddCheck(kindsBox, kinds[i], false, 10 + i / 5 * 190, 48 + i % 5 * 23);
            }
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 280), Size = new Size(75, 28) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 280), Size = new Size(75, 28) };
            Controls.AddRange(new Control[] { columnsBox, kindsBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(420, 318);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Export";
        }
    }
}
