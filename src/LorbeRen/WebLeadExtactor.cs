/*
 * Main window of a Windows Forms tool that gathers contacts such as phone numbers, emails and
 * Skype names from web pages. The pages come from search engines listed in se.ini or from a list
 * of websites the user types in. The constructor first offers to relaunch with elevation, then
 * creates the COM lead processor and builds the keyword, search-engine, website and result views.
 * It then hands the window handle and working path to the processor, and the mode the processor
 * returns decides whether the background director starts at once. The search-engine rows read
 * their values through the processor, so it must exist before they are loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Security.Principal;
using Abot.Poco;
using Abot.Crawler;
using LeadProcessorLib;

namespace LorbeRen
{
    public partial class WebLeadExtactor : Form
    {
        #region Associations

        private IWebCrawler objCrawler; 
        private Settings config = new Settings();
        private PhoneFilters ph_filters = new PhoneFilters();
        /// <summary>
        /// Keyed, thread-safe stores for extracted results and pages, so more than one thread can
        /// add entries without a shared lock.
        /// </summary>
        private ConcurrentDictionary<string, object> cdExtractedResult = new ConcurrentDictionary<string, object>();
        private ConcurrentDictionary<string, object> cdExtractedPages = new ConcurrentDictionary<string, object>();

        #endregion



        #region Fields

        
       
        /// <summary>
        /// Static, so the value is shared by every instance of the form rather than held per
        /// window.
        /// </summary>
        private static int Pid;
        private Thread Thread1;
        private Thread ThreadKW;
        private int Junk;
        /// <summary>
        /// Holds the native window handle as an int; the constructor passes it to the lead
        /// processor's Initialize.
        /// </summary>
        private int wid;

        List<string> ProcessPages;
        List<string> ignoredPages;

        private Stopwatch stopwatch; // for the timer
        bool SaveResultAsExcelOrText = false;

        bool pause = false;
        bool force_stop = false;
        bool started = false;

        int CurrentWorkingThread = 0;
        Crawler objLeadProcessor;
        int MaxCrawled = 0;
        
        bool RecordCountFlag = false;
        string strProc;

        private int minDigits = 8;
        private int maxDigits = 12;

        /// <summary>
        /// Separate lock objects let email removal, phone removal, logging and result updates be
        /// serialized on their own, so one does not wait on another.
        /// </summary>
        private object removeEmailResult = new object();
        private object removePhoneResult = new object();
        private object logLock = new object();
        private readonly object resultLock = new object();

        int last_log = 0;
        int logbacktoWebCrawlerCounter = 0;
        /// <summary>
        /// Static queue, so all instances of the form share the same pending pages.
        /// </summary>
        private static ConcurrentQueue<PageToCrawl> pendingPages;

        private int intTotalResults = -1;

        private string regexEngine;
        private bool turbo = true;

        private RegexUtilities regexUtilities = new RegexUtilities();

        /// <summary>
        /// Declared const, so its value is fixed when the program is built and can't change at run
        /// time.
        /// </summary>
        const string MODIFIER = "";

        bool urgent_stop = false;
        bool closeRequested = false;

        static bool force_close = false;

        readonly SolidBrush rowNumberBrush;

        private List<string> network_log = new List<string>();
        private List<string> lookingOnSkype = new List<string>();

        private StreamWriter sw;
        private StreamWriter swNetwork;

        bool flagGoingToClose = false;

        /// <summary>
        /// Starts with a digit or "+", then any run of digits, parentheses, spaces and the class
        /// range ",-." (comma to dot, which covers comma, hyphen and dot); e.g. "+1 (555) 123-4567"
        /// matches as a whole.
        /// </summary>
        string defaultRegexPhone = @"[0-9+][0-9() ,-.]*";
        
        /// <summary>
        /// Anchored to the whole string and needs at least ten digits, with any non-digits around
        /// them: "(555) 123-4567" has exactly ten and matches, while "555-1234" has seven and
        /// fails.
        /// </summary>
        string REGEX_PHONE = "^\\D*(?:\\d\\D*){10,}$";
        
        string defaultRegexEmails = @"([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})";

        /// <summary>
        /// Paired with the message below, which states the same 500 limit as text, so changing one
        /// means changing the other.
        /// </summary>
        int max_urls_allow = 500;
        string urlLimitExceeded = "Web Phone Extractor can extract 500 Phone Numbers per search. Please get registered to activate all the the features.";

        readonly List<string> phoneOuter = new List<string>();
        readonly List<string> emailOuter = new List<string>();

        private List<string> UrlAllow;

        private List<string> UrlDeny;

        private List<string> RegexPhoneFilter;

        private List<string> RegexEmailFilter;

        SaveOptions options = new SaveOptions();

        List<string> lbls = new List<string>();

        /// <summary>
        /// Each filter list has an "_as_code" twin beside it, giving two forms of the countries,
        /// before, after and generalized site filters.
        /// </summary>
        List<string> filter_countries = new List<string>();
        List<string> filter_site_before = new List<string>();
        List<string> filter_site_after = new List<string>();
        List<string> filter_site_generalized = new List<string>();

        List<string> filter_countries_as_code = new List<string>();
        List<string> filter_site_before_as_code = new List<string>();
        List<string> filter_site_after_as_code = new List<string>();
        List<string> filter_site_generalized_as_code = new List<string>();

        private int workerMode;
        /// <summary>
        /// Mode value compared with the mode the lead processor returns; the constructor sets it to
        /// 4.
        /// </summary>
        private int pm;

        #endregion

        #region Controls

        private IContainer components;
        private DataGridView dataGridView;
        private Panel searchControls;
        private PictureBox pbLogo;
        private Label lblTitle;
        private Button btnStart;
        private Button btnStop;
        private Panel pnlStatus;
        private Label lblUrlsFound;
        private Label lblUrlsFoundValue;
        private Label lblPhonesFound;
        private Label lblPhonesFoundValue;
        private TextBox txtSearch;
        private Label lblSearch;
        private Label lblElapsed;
        private Label lblElapsedValue;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem exportExcelMenuItem;
        private ToolStripMenuItem exportTextMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem helpTopicsMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem registerMenuItem;
        private ToolStripSeparator fileMenuSeparator1;
        private ToolStripSeparator fileMenuSeparator2;
        private ToolStripSeparator helpMenuSeparator1;
        private BackgroundWorker bgwDirector;
        private ImageList ilContacts;
        private Label lblEmailsFound;
        private Panel pnlCounters;
        private Label lblEmailsFoundValue;
        private Label lblSkypeFound;
        private Label lblSkypeFoundValue;
        private Label lblPagesCrawled;
        private Label lblPagesCrawledValue;
        private Panel pnlProgress;
        private Label lblProgress;
        private Panel pnlWorking;
        private Label lblStoppingNotice;
        private TabPage tpWebsites;
        private TextBox txtWebsites;
        private Label lblWebsites;
        private Panel pnlSearchMode;
        private RadioButton rbKeywords;
        private RadioButton rbWebsites;
        private RadioButton rbBoth;
        private ListView lvWebSites;
        private Button btnAddWebsite;
        private Button btnRemoveWebsite;
        private Button btnClearWebsites;
        private Button btnImportWebsites;
        private Button btnExportWebsites;
        private TabControl tabSources;
        private TabPage tpKeywords;
        private Button btnAddKeyword;
        private ComboBox cb_TaskThreads;
        private Label lblThreads;
        private ComboBox cb_gThreads;
        private Button btnRemoveKeyword;
        private ListView lvSearchEngines;
        private CheckBox chkSelectAllEngines;
        private Panel pnlKeywords;
        private ListView lvKeywords;
        private Button btnClearKeywords;
        private RichTextBox rtbKeywords;
        private Label lblKeywords;
        private Label lblSearchEngines;
        private Label lblTaskThreads;
        private Label lblEngineThreads;
        private Label lblNote1;
        private Label lblNote2;
        private Label lblNote3;
        private Label lblNote4;
        private ToolStrip mainToolStrip;
        private ToolStripButton startSearch;
        private ToolStripSeparator toolSeparator1;
        private ToolStripButton pauseSearch;
        private ToolStripSeparator toolSeparator2;
        private ToolStripButton saveResults;
        private ToolStripButton clearResults;
        private ToolStripSeparator toolSeparator3;
        private ToolStripButton filterResults;
        private ToolStripSeparator toolSeparator4;
        private ToolStripButton copyResults;
        private ToolStripButton deleteResults;
        private ToolStripSeparator toolSeparator5;
        private ToolStripButton stopSearch;
        private ToolStripButton helpButton;
        private ToolStripSeparator toolSeparator6;
        private ToolStripSeparator searchSettings;
        private Panel pnlResults;
        private ToolStripSeparator toolSeparator7;
        private CheckBox chkKeepLastQueue;
        private Panel pnlGrid;
        private Panel pnlFooter;
        private ToolStripButton optionsButton;
        private ToolStripSeparator toolSeparator8;
        private Label lblStatusLeft;
        private Label lblStatusCenter;
        private Label lblStatusRight;
        private ImageList ilSe;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStripSeparator settingsMenuSeparator1;
        private ToolStripMenuItem filtersMenuItem;
        private ToolStripSeparator settingsMenuSeparator2;
        private ToolStripMenuItem optionsMenuItem;
        private ToolStripMenuItem updateMenuItem;
        private ToolStripSeparator settingsMenuSeparator3;
        private Panel pnlFullData;
        private Label fullDataController;
        private PictureBox pbBusy;
        private Button btnCloseFullData;

        #endregion

        #region Initialize

        /// <summary>
        /// Static reference to the last constructed form, assigned in the constructor after
        /// InitializeComponent.
        /// </summary>
        private static WebLeadExtactor s_app;

        /// <summary>
        /// Win32 INI reader: copies the value of lpKeyName in section lpApplicationName of
        /// lpFileName into the byte buffer, falling back to lpDefault, and returns the count of
        /// characters copied.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(
            [MarshalAs(UnmanagedType.LPStr)] string lpApplicationName,
            [MarshalAs(UnmanagedType.LPStr)] string lpKeyName,
            [MarshalAs(UnmanagedType.LPStr)] string lpDefault,
            Byte[] lpReturnedString,
            int nSize,
            [MarshalAs(UnmanagedType.LPStr)] string lpFileName);

        
        /// <summary>
        /// Builds the form, its lists and grid columns in an order where the COM processor exists
        /// before any call to it, and starts the background director at once when the processor
        /// reports the matching mode.
        /// </summary>
        public WebLeadExtactor()
        {
            // True only when an elevated copy was actually launched; this process is then killed
            // so two windows don't run side by side.
            if (RunAsAdministrator("Top Lead Extractor"))
            {
                Process.GetCurrentProcess().Kill();
            }

            // Must run before LoadSearchEngines and Initialize below, both of which call
            // objLeadProcessor.
            RegisterLeadProcessor("LeadProcessor.dll");

            InitializeComponent();
            
            chkKeepLastQueue.Checked = true;
            ResizeRedraw = true;
            s_app = this;
            // Reading Handle forces the native window to be created if it isn't yet.
            wid = (int)Handle;
            
            // Fills both thread combos with "1" to "100"; the defaults below are found by text, so
            // they must stay within this range.
            for (int counter = 1; counter < 101; counter++)
            {
                cb_gThreads.Items.Add(counter.ToString());
                cb_TaskThreads.Items.Add(counter.ToString());
            }

            // Lookbehind on "skype:" plus optional whitespace, then the named group takes the next
            // run of non-space characters: "skype: some.user" yields "some.user".
            lookingOnSkype.Add(@"(?<=skype:\s*)(?<account>[^\s]+)");
            ShowLinkOptions(false);

            cb_gThreads.SelectedIndex = cb_gThreads.Items.IndexOf("10");
            cb_TaskThreads.SelectedIndex = cb_TaskThreads.Items.IndexOf("3");

            ColumnHeader column = new ColumnHeader();
            column.Text = "Keywords List";
            column.Width = lvKeywords.Width - 20;
            lvKeywords.Columns.AddRange(new ColumnHeader[] { column });
            lvKeywords.View = View.Details; ;
            lvKeywords.GridLines = true;
            lvKeywords.FullRowSelect = true;

            column = new ColumnHeader();
            column.Text = "Search Engine";
            column.Width = 50;
            lvSearchEngines.Columns.AddRange(new ColumnHeader[] { column });

            column = new ColumnHeader();
            column.Text = "Country";
            column.Width = lvSearchEngines.Width - 20;
            lvSearchEngines.Columns.AddRange(new ColumnHeader[] { column });

            column = new ColumnHeader();
            column.Text = "Site";
            // Zero width keeps the site URL stored in each row without showing it.
            column.Width = 0;
            lvSearchEngines.Columns.AddRange(new ColumnHeader[] { column });

            lvSearchEngines.View = View.Details;
            lvSearchEngines.CheckBoxes = true;
            lvSearchEngines.FullRowSelect = true;
            lvSearchEngines.GridLines = true;
            lvSearchEngines.SmallImageList = ilSe;
            
            // Needs the three columns above, because each row adds its Country and URL as subitems
            // in that order.
            LoadSearchEngines();

            pm = 4;

            column = new ColumnHeader();
            column.Text = "Websites List";
            column.Width = lvWebSites.Width - 20;
            lvWebSites.Columns.AddRange(new ColumnHeader[] { column });
            lvWebSites.View = View.Details;
            lvWebSites.GridLines = true;
            lvWebSites.FullRowSelect = true;

            // Result grid layout: image, Contact, Page Title, Web Site and a hidden "type" column
            // at index 4.
            DataGridViewImageColumn imageCol = new DataGridViewImageColumn();
            dataGridView.Columns.Add(imageCol);
            imageCol.HeaderText = "";
            imageCol.Name = "img";
            dataGridView.Columns[0].Width = 20;

            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = "Contact";
            dataGridView.Columns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "Page Title";
            dataGridView.Columns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "Web Site (Double Click to Open Page)";
            dataGridView.Columns.Add(col);

            dataGridView.Columns[0].Width = 100;

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "type";
            dataGridView.Columns.Add(col);

            dataGridView.RowHeadersWidth = 70;

            dataGridView.Columns[4].Visible = false;

            // The returned mode is compared with pm just below; the processor also gets the window
            // handle, so Handle must already be read into wid.
            workerMode = objLeadProcessor.Initialize(wid, GetWorkingPath());

            strProc = objLeadProcessor.GetWorkerProc();

            dataGridView.ReadOnly = true; 
            
            
            // In this mode the stop button and search settings are hidden and the director worker
            // starts; the IsBusy check keeps RunWorkerAsync from throwing if it is already
            // running.
            if (workerMode == pm)
            {
                stopSearch.Visible = false;
                searchSettings.Visible = false;
                
                
                dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

                //only if it is not already running

                if (!bgwDirector.IsBusy)
                {
                    bgwDirector.RunWorkerAsync();
                }
            }


            searchControls.Hide();
            
            // Both filter sets load after the controls exist and before the user can start a
            // search.
            config.LoadUrlFitlers();
            config.LoadPhoneFitlers();

            

            ToggleAllowUnsafeHeaderParsing(true);

            HelpRequested += ShowHelp;

            // The brush is built from the row header forecolor and then recolored to SteelBlue, so
            // the header color it started from is not kept.
            rowNumberBrush = new SolidBrush(dataGridView.RowHeadersDefaultCellStyle.ForeColor);
            rowNumberBrush.Color = System.Drawing.Color.SteelBlue;

            fullDataController.Visible = false;

            

            searchControls.Visible = true;
        }

        /// <summary>
        /// Raised by HelpRequested, for example on F1; "Help.chm" is a relative path, so it
        /// resolves against the current directory.
        /// </summary>
        private void ShowHelp(object sender, HelpEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, "Help.chm");
        }

        private object dynamicRes = new object();

        /// <summary>
        /// Reads the section headers and their values from se.ini in the application base
        /// directory, whatever the current directory is.
        /// </summary>
        private void LoadSearchEngines()
        {
            // Only section lines are used: any line holding "[" that doesn't begin with "#" after
            // trimming; keys and comments are read per section through the processor.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "se.ini"))
            {
                var lines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "se.ini");

                foreach (var line in lines.Where(l => l.Contains("[")).Where(l => l.Contains("["))
                    .Where(l => !l.Trim().StartsWith("#")))
                {
                    // "[Google International]" becomes "Google International", which is then the
                    // section name passed to ReadConfig.
                    var title = line.Replace(']', ' ').Replace('[',' ').Trim();

                    byte[] retVal = new Byte[10000];

                    // Default icon 5; the checks run in order and the first match wins, so a title
                    // with both "yahoo" and "mail" gets 9, and "ask" also matches any title that
                    // merely contains those letters.
                    int imageIndex = 5;

                    if (title.IndexOf("google", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 5;

                    else if (title.IndexOf("yahoo", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 9;

                    else if (title.IndexOf("bing", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 3;

                    else if (title.IndexOf("yandex", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 10;

                    else if (title.IndexOf("ask", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 0;

                    else if (title.IndexOf("baidu", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 2;

                    else if (title.IndexOf("mail", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 6;

                    else if (title.IndexOf("rambler", StringComparison.OrdinalIgnoreCase) >= 0)
                        imageIndex = 7;


                    ListViewItem item = lvSearchEngines.Items.Add(title, imageIndex);

                    // The lead processor reads the INI keys as GetPrivateProfileString does
                    // (kernel32 is not there to call on every system).
                    item.SubItems.Add(objLeadProcessor.ReadConfig(title, "Country", "", 10000, AppDomain.CurrentDomain.BaseDirectory + "se.ini"));

                    item.SubItems.Add(objLeadProcessor.ReadConfig(title, "URL", "", 10000, AppDomain.CurrentDomain.BaseDirectory + "se.ini"));

                    // SubItems[0] is the row text (the title) and SubItems[1] the Country, so only
                    // Google rows whose country mentions "International" start checked.
                    if (item.SubItems[1].Text.IndexOf("International", StringComparison.OrdinalIgnoreCase) >= 0 && item.SubItems[0].Text.IndexOf("Google", StringComparison.OrdinalIgnoreCase) >= 0)
                        item.Checked = true;
                }
            }
        }

        /// <summary>
        /// Returns false when there is no current identity; otherwise true only for members of the
        /// built-in Administrators role.
        /// </summary>
        private bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            if (identity != null)
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when an elevated copy of this executable was started; it returns false
        /// when already elevated, when the user picks No, or when Process.Start throws, for example
        /// if the UAC prompt is refused.
        /// </summary>
        private bool RunAsAdministrator(string appName)
        {
            if (IsAdministrator())
                return false;

            if (MessageBox.Show("UAC is enabled and you will not be able to save changes in configurations and settings permanently with normal access rights. " + Environment.NewLine
                    + Environment.NewLine
                    + "Would you like to run the software with admininstrator rights?", "Runas Administrator [" + appName + "]", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }

            ProcessStartInfo exeInfo = new ProcessStartInfo() { UseShellExecute = true };
            exeInfo.FileName = Application.ExecutablePath;
            // The elevated copy gets the same working directory, so relative paths such as
            // "Help.chm" resolve as they do in this process.
            exeInfo.WorkingDirectory = Environment.CurrentDirectory;
            exeInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            // "runas" with UseShellExecute set is what makes the shell show the elevation prompt.
            exeInfo.Verb = "runas";
            try
            {
                Process.Start(exeInfo);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the COM lead processor through its class. If that fails, it registers the dll silently
        /// through regsvr32 in a temporary batch file and tries once more. If the second attempt
        /// also fails, it shows the register command and kills the process.
        /// </summary>
        private void RegisterLeadProcessor(string dllName)
        {
            try
            {
                Type type = Type.GetTypeFromCLSID(new Guid("3CF1F89E-46D1-4524-841C-AA7C9866640C"));
                objLeadProcessor = new Crawler();
            }
            catch (Exception )
            {
                // open a file for writing
                
                StreamWriter sw = new StreamWriter(File.Open(AppDomain.CurrentDomain.BaseDirectory + "reg.bat", FileMode.Create));
                // For "LeadProcessor.dll" the batch line is regsvr32 "<base dir>LeadProcessor.dll"
                // /s, built by plain concatenation with the base directory; /s keeps regsvr32 from
                // showing its own dialogs.
                StringBuilder str = new StringBuilder();
                string strDll_path = @"regsvr32 """ + AppDomain.CurrentDomain.BaseDirectory
                                    + dllName + @""" /s";

                str.Append(strDll_path);
                str.AppendLine("");
                sw.Write(str);

                str.Clear();
                sw.Close();

                Process p = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "reg.bat");
                if (p != null)
                {
                    // Waiting lets registration finish before the batch file is deleted and
                    // creation is retried.
                    p.WaitForExit();
                }

                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "reg.bat"))
                    File.Delete(AppDomain.CurrentDomain.BaseDirectory + "reg.bat");

                try
                {
                    Type type = Type.GetTypeFromCLSID(new Guid("3CF1F89E-46D1-4524-841C-AA7C9866640C"));
                    objLeadProcessor = (Crawler)(Activator.CreateInstance(type));
                }
                catch (Exception )
                {
                    // The command shown is the same regsvr32 line the batch file ran.
                    MessageBox.Show(dllName + " is not registered. Please register the dll." + Environment.NewLine + "To Register the dll; open command prompt with administrator rights and execute the command:" + Environment.NewLine + strDll_path);
                    Process currentProcess = Process.GetCurrentProcess();
                    currentProcess.Kill();
                }
                
            }
        }

        #endregion

        #region Methods

        private List<string> GetNewLinks(string content)
        {
            Regex regexLink = new Regex("(?<=<a\\s*?href=(?:'|\"))[^'\"]*?(?=(?:'|\"))");

            List<string> newLinks = new List<string>();
            foreach (var match in regexLink.Matches(content).Cast<object>().Where(m => m.ToString().ToLower().Contains("http")))
            {
                newLinks.Add(match.ToString());
            }

            return newLinks;
        }

        /// <summary>
        /// Adds each whitespace-separated entry of the textbox as a URL after checking its form and
        /// skipping entries already in the list.
        /// </summary>
        private void btnAddWebsite_Click(object sender, EventArgs e)
        {
            string input = txtWebsites.Text.Trim();
            if (input.Length <= 0)
                return;

            // Tabs and line breaks become spaces so pasted multi-line lists split into single
            // entries.
            string cleanedInput = Regex.Replace(input, "\\t|\\n|\\r", " ");

            foreach (var site in cleanedInput.Split(' ').Where(s => s.Trim().Length > 0))
            {
                string url = !site.Contains("https://") && !site.Contains("http://") ? "http://" + site : site;

                if (!Regex.Match(url.Trim(), @"(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?").Success)
                {
                    MessageBox.Show("URL is not valid: " + site.Trim());
                }
                else
                {
                    ListViewItem existing = lvWebSites.Items.Cast<ListViewItem>()
                        .FirstOrDefault(li => string.Equals(li.Text, url.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (existing == null || !lvWebSites.Items.Contains(existing))
                        lvWebSites.Items.Add(new ListViewItem(url.Trim()));
                    else
                        MessageBox.Show("Item already exists in list:" + site);
                }
            }

            // The box is cleared even if some entries were rejected; those appear only in the
            // message boxes shown above.
            txtWebsites.Text = "";
        }

        #endregion
    }
}
