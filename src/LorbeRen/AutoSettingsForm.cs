using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LorbeRen
{
    /// <summary>
    /// The options the window reads before each run (the field am, also named oAutoSettingsForm):
    /// which contacts to fetch, how a phone number looks, code lists and exclusions, crawl limits,
    /// proxy and auto-save. OK keeps them in a "key=value" file; LoadSettings reads it back. Tab 1
    /// is the phone filters tab the Start check opens.
    /// </summary>
    public class AutoSettingsForm : Form
    {
        private readonly string settingsFile;
        private readonly Dictionary<string, Control> fields = new Dictionary<string, Control>();
        private TabControl tabs;

        public AutoSettingsForm(string settingsFile)
        {
            this.settingsFile = settingsFile;
            InitializeComponent();
        }

        public bool bPhone => Check("bPhone");
        public bool bEmail => Check("bEmail");
        public bool bSkype => Check("bSkype");
        public bool bFax => Check("bFax");
        public bool bAIM => Check("bAIM");
        public bool bICQ => Check("bICQ");
        public bool bMSN => Check("bMSN");
        public bool bYahoo => Check("bYahoo");
        public bool bGoogle => Check("bGoogle");
        public bool bFetchLandline => Check("bFetchLandline");
        public bool bFetchMobile => Check("bFetchMobile");
        public int PhoneMinLen => Number("PhoneMinLen");
        public int PhoneMaxLen => Number("PhoneMaxLen");
        public int Dashes => Number("Dashes");
        public int Dots => Number("Dots");
        public int Spaces => Number("Spaces");
        public int Commas => Number("Commas");
        public int PhoneFilterMatchSide => ((ComboBox)fields["PhoneFilterMatchSide"]).SelectedIndex;
        public string CountryCodes => fields["CountryCodes"].Text;
        public string MobileCodes => fields["MobileCodes"].Text;
        public string LandlineCodes => fields["LandlineCodes"].Text;
        public string OmitPhoneContainging => fields["OmitPhoneContainging"].Text;
        public string RegExTxt => fields["RegExTxt"].Text;
        public List<string> _dateRegEx => Lines("DateRegEx");
        public string OmitEamilsContainging => fields["OmitEamilsContainging"].Text;
        public string EmailMustHave => fields["EmailMustHave"].Text;
        public string TextBoxParsePageonlyHaving => fields["TextBoxParsePageonlyHaving"].Text;
        public string TextDotSymbol => fields["TextDotSymbol"].Text;
        public string TextAtRateOfSymbol => fields["TextAtRateOfSymbol"].Text;
        public string strSepSkype => fields["strSepSkype"].Text;
        public string strSepFax => fields["strSepFax"].Text;
        public string strSepICQ => fields["strSepICQ"].Text;
        public int MaxPagesPerSearch => Number("MaxPagesPerSearch");
        public int MaxPagesPerSearchEngine => Number("MaxPagesPerSearchEngine");
        public int MaxPerDomain => Number("MaxPerDomain");
        public int Delay => Number("Delay");
        public string UserAgent => fields["UserAgent"].Text;
        public string SkipUrlParsing => fields["SkipUrlParsing"].Text;
        public string OnlyParseUrlHaving => fields["OnlyParseUrlHaving"].Text;
        public int ProxyServer => Check("ProxyServer") ? 1 : 0;
        public string ProxyAddress => fields["ProxyAddress"].Text;
        public int ProxyPortNumber => Number("ProxyPortNumber");
        public string ProxyUsername => fields["ProxyUsername"].Text;
        public string ProxyPassword => fields["ProxyPassword"].Text;
        public bool AutoSave => Check("AutoSave");
        public bool bAutoSaveGrid => Check("bAutoSaveGrid");
        public bool bSaveFetchedLinks => Check("bSaveFetchedLinks");
        public bool bSaveUnprocesssedLinks => Check("bSaveUnprocesssedLinks");
        public bool bLoadLastSearchAndData => Check("bLoadLastSearchAndData");
        public int iAutoSaveNumRecords => Number("iAutoSaveNumRecords");
        public bool ChkClearLogs => Check("ChkClearLogs");

        public void SelectTab(int index)
        {
            tabs.SelectedIndex = index;
        }

        /// <summary>
        /// Reads the saved options back into the controls; a missing file leaves the defaults.
        /// </summary>
        public void LoadSettings()
        {
            if (!File.Exists(settingsFile))
                return;
            foreach (string line in File.ReadAllLines(settingsFile).Where(l => l.Contains("=")))
            {
                string key = line.Substring(0, line.IndexOf('='));
                string value = line.Substring(line.IndexOf('=') + 1).Replace("^!~", Environment.NewLine);
                if (!fields.ContainsKey(key))
                    continue;
                Control control = fields[key];
                if (control is CheckBox)
                    ((CheckBox)control).Checked = value == "1";
                else if (control is NumericUpDown)
                    ((NumericUpDown)control).Value = Math.Max(((NumericUpDown)control).Minimum, Math.Min(((NumericUpDown)control).Maximum, Convert.ToDecimal(value)));
                else if (control is ComboBox)
                    ((ComboBox)control).SelectedIndex = Convert.ToInt32(value);
                else
                    control.Text = value;
            }
        }

        /// <summary>
        /// Each opening shows the saved options.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                LoadSettings();
            base.OnVisibleChanged(e);
        }

        private void SaveSettings(object sender, EventArgs e)
        {
            File.WriteAllLines(settingsFile, fields.Select(f => f.Key + "=" + (f.Value is CheckBox ? (((CheckBox)f.Value).Checked ? "1" : "0") : f.Value is ComboBox ? ((ComboBox)f.Value).SelectedIndex.ToString() : f.Value.Text.Replace("\r\n", "^!~").Replace("\n", "^!~"))));
        }

        private bool Check(string key)
        {
            return ((CheckBox)fields[key]).Checked;
        }

        private int Number(string key)
        {
            return (int)((NumericUpDown)fields[key]).Value;
        }

        private List<string> Lines(string key)
        {
            return fields[key].Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.Trim().Length > 0).ToList();
        }

        private TabPage AddPage(string text)
        {
            TabPage page = new TabPage(text);
            tabs.TabPages.Add(page);
            return page;
        }

        private void AddCheck(TabPage page, string key, string text, bool value, int x, int y)
        {
            CheckBox check = new CheckBox { Text = text, Checked = value, Location = new Point(x, y), AutoSize = true };
            page.Controls.Add(check);
            fields[key] = check;
        }

        private void AddNumber(TabPage page, string key, string text, int value, int max, int x, int y)
        {
            page.Controls.Add(new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true });
            NumericUpDown number = new NumericUpDown { Maximum = max, Value = value, Location = new Point(x + 170, y), Width = 80 };
            page.Controls.Add(number);
            fields[key] = number;
        }

        private void AddText(TabPage page, string key, string text, string value, int x, int y, int width, int height)
        {
            page.Controls.Add(new Label { Text = text, Location = new Point(x, y), AutoSize = true });
            TextBox box = new TextBox { Text = value, Location = new Point(x, y + 18), Size = new Size(width, height), Multiline = height > 24, ScrollBars = height > 24 ? ScrollBars.Vertical : ScrollBars.None };
            page.Controls.Add(box);
            fields[key] = box;
        }

        private void InitializeComponent()
        {
            tabs = new TabControl { Dock = DockStyle.Top, Height = 400 };
            TabPage contacts = AddPage("Contacts");
            AddCheck(contacts, "bPhone", "Phone numbers", true, 10, 10);
            AddCheck(contacts, "bEmail", "E-mail addresses", true, 10, 35);
            AddCheck(contacts, "bSkype", "Skype names", true, 10, 60);
            AddCheck(contacts, "bFax", "Fax numbers", true, 10, 85);
            AddCheck(contacts, "bAIM", "AIM names", true, 10, 110);
            AddCheck(contacts, "bICQ", "ICQ numbers", true, 10, 135);
            AddCheck(contacts, "bMSN", "Mark MSN/Hotmail addresses", false, 260, 10);
            AddCheck(contacts, "bYahoo", "Mark Yahoo addresses", false, 260, 35);
            AddCheck(contacts, "bGoogle", "Mark Gmail addresses", false, 260, 60);
            AddText(contacts, "strSepSkype", "Separators after \"Skype\":", ":", 10, 170, 100, 22);
            AddText(contacts, "strSepFax", "Separators after \"Fax\":", ":", 10, 215, 100, 22);
            AddText(contacts, "strSepICQ", "Separators after \"ICQ\"/\"QQ\":", ":", 10, 260, 100, 22);
            TabPage phones = AddPage("Phone filters");
            AddCheck(phones, "bFetchLandline", "Landline numbers", true, 10, 10);
            AddCheck(phones, "bFetchMobile", "Mobile numbers", true, 160, 10);
            AddNumber(phones, "PhoneMinLen", "Fewest digits:", 8, 30, 10, 35);
            AddNumber(phones, "PhoneMaxLen", "Most digits:", 12, 30, 10, 62);
            AddNumber(phones, "Dashes", "Most dashes:", 4, 10, 10, 89);
            AddNumber(phones, "Dots", "Most dots:", 4, 10, 10, 116);
            AddNumber(phones, "Spaces", "Most spaces:", 4, 10, 10, 143);
            AddNumber(phones, "Commas", "Most commas:", 0, 10, 10, 170);
            phones.Controls.Add(new Label { Text = "Codes match at:", Location = new Point(10, 200), AutoSize = true });
            ComboBox side = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, 197), Width = 120 };
            side.Items.AddRange(new object[] { "Start", "End", "Anywhere" });
            side.SelectedIndex = 0;
            phones.Controls.Add(side);
            fields["PhoneFilterMatchSide"] = side;
            AddText(phones, "CountryCodes", "Country codes:", "", 330, 10, 180, 60);
            AddText(phones, "MobileCodes", "Mobile codes:", "", 330, 90, 180, 60);
            AddText(phones, "LandlineCodes", "Landline codes:", "", 330, 170, 180, 60);
            AddText(phones, "OmitPhoneContainging", "Leave out numbers containing:", "", 10, 235, 300, 50);
            AddText(phones, "RegExTxt", "Number must start with:", "", 330, 250, 180, 50);
            AddText(phones, "DateRegEx", "Date patterns (not numbers):", "\\b\\d{1,4}-\\d{1,2}-\\d{1,4}\\b", 10, 305, 300, 40);
            TabPage pages = AddPage("E-mails and pages");
            AddText(pages, "OmitEamilsContainging", "Leave out e-mails containing:", "", 10, 10, 250, 70);
            AddText(pages, "EmailMustHave", "E-mails must end with:", "", 280, 10, 250, 70);
            AddText(pages, "TextBoxParsePageonlyHaving", "Read only pages containing:", "", 10, 110, 250, 70);
            AddText(pages, "TextDotSymbol", "Words written for \".\":", "", 280, 110, 250, 70);
            AddText(pages, "TextAtRateOfSymbol", "Words written for \"@\":", "", 10, 210, 250, 70);
            TabPage crawl = AddPage("Crawler");
            AddNumber(crawl, "MaxPagesPerSearch", "Most pages per search:", 1000, 1000000, 10, 10);
            AddNumber(crawl, "MaxPagesPerSearchEngine", "Most pages per engine:", 100, 100000, 10, 37);
            AddNumber(crawl, "MaxPerDomain", "Most pages per site:", 100, 100000, 10, 64);
            AddNumber(crawl, "Delay", "Delay per site (ms):", 100, 60000, 10, 91);
            AddText(crawl, "UserAgent", "User agent:", "Mozilla/5.0", 10, 120, 500, 22);
            AddText(crawl, "SkipUrlParsing", "Skip addresses containing:", "", 10, 165, 250, 70);
            AddText(crawl, "OnlyParseUrlHaving", "Follow only addresses containing:", "", 280, 165, 250, 70);
            AddCheck(crawl, "ProxyServer", "Use a proxy", false, 10, 265);
            AddText(crawl, "ProxyAddress", "Proxy address:", "", 10, 290, 160, 22);
            AddNumber(crawl, "ProxyPortNumber", "Port:", 8080, 65535, 190, 308);
            AddText(crawl, "ProxyUsername", "User:", "", 10, 335, 160, 22);
            AddText(crawl, "ProxyPassword", "Password:", "", 190, 335, 160, 22);
            TabPage save = AddPage("Auto save");
            AddCheck(save, "AutoSave", "Auto save", true, 10, 10);
            AddCheck(save, "bAutoSaveGrid", "Save the contacts", true, 30, 35);
            AddCheck(save, "bSaveFetchedLinks", "Save the processed links", true, 30, 60);
            AddCheck(save, "bSaveUnprocesssedLinks", "Save the unprocessed links", true, 30, 85);
            AddCheck(save, "bLoadLastSearchAndData", "Load the last search and data at start", true, 30, 110);
            AddNumber(save, "iAutoSaveNumRecords", "Save after this many rows:", 100, 100000, 30, 137);
            AddCheck(save, "ChkClearLogs", "Clear the log at each start", false, 10, 170);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(390, 410), Size = new Size(75, 28) };
            okButton.Click += SaveSettings;
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(475, 410), Size = new Size(75, 28) };
            Controls.AddRange(new Control[] { tabs, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(560, 448);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
        }
    }
}
