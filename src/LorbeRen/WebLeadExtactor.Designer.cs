using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorbeRen
{
    /// <summary>
    /// Creates the window's controls and attaches their handlers. Controls the code never touches
    /// (some declared in WebLeadExtactor.cs) are not created.
    /// </summary>
    public partial class WebLeadExtactor
    {
        private Panel pnlSearchOptions;
        private RadioButton rbInternalLinksOnly;
        private RadioButton rbAllLinks;
        private RadioButton rbGivenPagesOnly;
        private Label lblDepth;
        private ComboBox depthCombo;
        private Label lblContacts;
        private Label lblContactsValue;
        private Label lblQueue;
        private Label lblQueueValue;
        private Label lblWaiting;
        private Label lblWaitingValue;
        private Label lblOnline;
        private Label lblOffline;
        private Panel pnlLinks;
        private Label lblSearchHelpLink;
        private Label lblContactLink;
        private Label lblWebsiteLink;
        private TabPage tpLocalFiles;
        private ListView lvLocalFiles;
        private Button btnAddFiles;
        private ToolStripButton loadSavedButton;
        private ToolStripButton logButton;
        private ToolStripMenuItem loadAutoSavedMenuItem;
        private ToolStripMenuItem processedLinksMenuItem;
        private ToolStripMenuItem unprocessedLinksMenuItem;
        private ToolStripMenuItem clearHistoryMenuItem;
        private ToolStripMenuItem logMenuItem;
        private ToolStripMenuItem unsafeHeaderParsingMenuItem;
        private ToolStripMenuItem searchHelpMenuItem;
        private ToolStripMenuItem contactMenuItem;
        private ToolStripMenuItem websiteMenuItem;
        private ToolStripMenuItem productsMenuItem;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainMenu = new MenuStrip();
            this.fileMenuItem = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.exportExcelMenuItem = new ToolStripMenuItem();
            this.exportTextMenuItem = new ToolStripMenuItem();
            this.fileMenuSeparator1 = new ToolStripSeparator();
            this.loadAutoSavedMenuItem = new ToolStripMenuItem();
            this.processedLinksMenuItem = new ToolStripMenuItem();
            this.unprocessedLinksMenuItem = new ToolStripMenuItem();
            this.clearHistoryMenuItem = new ToolStripMenuItem();
            this.logMenuItem = new ToolStripMenuItem();
            this.fileMenuSeparator2 = new ToolStripSeparator();
            this.exitMenuItem = new ToolStripMenuItem();
            this.settingsMenuItem = new ToolStripMenuItem();
            this.optionsMenuItem = new ToolStripMenuItem();
            this.settingsMenuSeparator1 = new ToolStripSeparator();
            this.filtersMenuItem = new ToolStripMenuItem();
            this.settingsMenuSeparator2 = new ToolStripSeparator();
            this.unsafeHeaderParsingMenuItem = new ToolStripMenuItem();
            this.helpMenuItem = new ToolStripMenuItem();
            this.helpTopicsMenuItem = new ToolStripMenuItem();
            this.searchHelpMenuItem = new ToolStripMenuItem();
            this.helpMenuSeparator1 = new ToolStripSeparator();
            this.registerMenuItem = new ToolStripMenuItem();
            this.contactMenuItem = new ToolStripMenuItem();
            this.websiteMenuItem = new ToolStripMenuItem();
            this.productsMenuItem = new ToolStripMenuItem();
            this.aboutMenuItem = new ToolStripMenuItem();
            this.mainToolStrip = new ToolStrip();
            this.startSearch = new ToolStripButton();
            this.toolSeparator1 = new ToolStripSeparator();
            this.pauseSearch = new ToolStripButton();
            this.toolSeparator2 = new ToolStripSeparator();
            this.saveResults = new ToolStripButton();
            this.clearResults = new ToolStripButton();
            this.toolSeparator3 = new ToolStripSeparator();
            this.filterResults = new ToolStripButton();
            this.toolSeparator4 = new ToolStripSeparator();
            this.loadSavedButton = new ToolStripButton();
            this.logButton = new ToolStripButton();
            this.toolSeparator5 = new ToolStripSeparator();
            this.optionsButton = new ToolStripButton();
            this.helpButton = new ToolStripButton();
            this.toolSeparator6 = new ToolStripSeparator();
            this.stopSearch = new ToolStripButton();
            this.searchSettings = new ToolStripSeparator();
            this.searchControls = new Panel();
            this.tabSources = new TabControl();
            this.tpKeywords = new TabPage();
            this.lblKeywords = new Label();
            this.rtbKeywords = new RichTextBox();
            this.btnAddKeyword = new Button();
            this.btnRemoveKeyword = new Button();
            this.btnClearKeywords = new Button();
            this.lvKeywords = new ListView();
            this.lblSearchEngines = new Label();
            this.chkSelectAllEngines = new CheckBox();
            this.lvSearchEngines = new ListView();
            this.tpWebsites = new TabPage();
            this.lblWebsites = new Label();
            this.txtWebsites = new TextBox();
            this.btnAddWebsite = new Button();
            this.btnRemoveWebsite = new Button();
            this.btnClearWebsites = new Button();
            this.btnImportWebsites = new Button();
            this.btnExportWebsites = new Button();
            this.lvWebSites = new ListView();
            this.tpLocalFiles = new TabPage();
            this.btnAddFiles = new Button();
            this.lvLocalFiles = new ListView();
            this.pnlSearchOptions = new Panel();
            this.lblThreads = new Label();
            this.cb_gThreads = new ComboBox();
            this.lblTaskThreads = new Label();
            this.cb_TaskThreads = new ComboBox();
            this.lblDepth = new Label();
            this.depthCombo = new ComboBox();
            this.rbInternalLinksOnly = new RadioButton();
            this.rbAllLinks = new RadioButton();
            this.rbGivenPagesOnly = new RadioButton();
            this.chkKeepLastQueue = new CheckBox();
            this.btnStart = new Button();
            this.pnlResults = new Panel();
            this.pnlCounters = new Panel();
            this.lblElapsedValue = new Label();
            this.lblPagesCrawled = new Label();
            this.lblPagesCrawledValue = new Label();
            this.lblContacts = new Label();
            this.lblContactsValue = new Label();
            this.lblUrlsFound = new Label();
            this.lblUrlsFoundValue = new Label();
            this.lblQueue = new Label();
            this.lblQueueValue = new Label();
            this.lblWaiting = new Label();
            this.lblWaitingValue = new Label();
            this.pnlProgress = new Panel();
            this.pbBusy = new PictureBox();
            this.btnStop = new Button();
            this.pnlGrid = new Panel();
            this.dataGridView = new DataGridView();
            this.lblStoppingNotice = new Label();
            this.fullDataController = new Label();
            this.pnlFooter = new Panel();
            this.lblStatusLeft = new Label();
            this.lblOnline = new Label();
            this.lblOffline = new Label();
            this.pnlLinks = new Panel();
            this.lblSearchHelpLink = new Label();
            this.lblContactLink = new Label();
            this.lblWebsiteLink = new Label();
            this.bgwDirector = new BackgroundWorker();
            this.ilContacts = new ImageList(this.components);
            this.ilSe = new ImageList(this.components);
            this.SuspendLayout();
            //
            // mainMenu
            //
            this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenuItem, this.settingsMenuItem, this.helpMenuItem });
            this.fileMenuItem.Text = "&File";
            this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exportMenuItem, this.fileMenuSeparator1, this.loadAutoSavedMenuItem, this.processedLinksMenuItem, this.unprocessedLinksMenuItem, this.clearHistoryMenuItem, this.logMenuItem, this.fileMenuSeparator2, this.exitMenuItem });
            this.exportMenuItem.Text = "Export contacts";
            this.exportMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exportExcelMenuItem, this.exportTextMenuItem });
            this.exportExcelMenuItem.Text = "Excel file...";
            this.exportExcelMenuItem.Click += new EventHandler(this.ExportContacts);
            this.exportTextMenuItem.Text = "Text or CSV file...";
            this.exportTextMenuItem.Click += new EventHandler(this.ExportContacts);
            this.loadAutoSavedMenuItem.Text = "Load auto-saved data";
            this.loadAutoSavedMenuItem.Click += new EventHandler(this.LoadLastSession);
            this.processedLinksMenuItem.Text = "Show processed links";
            this.processedLinksMenuItem.Click += new EventHandler(this.ShowProcessedLinks);
            this.unprocessedLinksMenuItem.Text = "Show unprocessed links";
            this.unprocessedLinksMenuItem.Click += new EventHandler(this.ShowUnprocessedLinks);
            this.clearHistoryMenuItem.Text = "Clear crawled pages history";
            this.clearHistoryMenuItem.Click += new EventHandler(this.ClearCrawlHistory);
            this.logMenuItem.Text = "Open log file";
            this.logMenuItem.Click += new EventHandler(this.OpenLog);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new EventHandler(this.CloseWindow);
            this.settingsMenuItem.Text = "&Settings";
            this.settingsMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.optionsMenuItem, this.settingsMenuSeparator1, this.filtersMenuItem, this.settingsMenuSeparator2, this.unsafeHeaderParsingMenuItem });
            this.optionsMenuItem.Text = "Options...";
            this.optionsMenuItem.Click += new EventHandler(this.ShowSettings);
            this.filtersMenuItem.Text = "Filter contacts...";
            this.filtersMenuItem.Click += new EventHandler(this.FilterContacts);
            this.unsafeHeaderParsingMenuItem.Text = "Allow unsafe header parsing";
            this.unsafeHeaderParsingMenuItem.Checked = true;
            this.unsafeHeaderParsingMenuItem.Click += new EventHandler(this.SwitchUnsafeHeaderParsing);
            this.helpMenuItem.Text = "&Help";
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.helpTopicsMenuItem, this.searchHelpMenuItem, this.helpMenuSeparator1, this.registerMenuItem, this.contactMenuItem, this.websiteMenuItem, this.productsMenuItem, this.aboutMenuItem });
            this.helpTopicsMenuItem.Text = "Help topics";
            this.helpTopicsMenuItem.Click += new EventHandler(this.helpTopicsMenuItem_Click);
            this.searchHelpMenuItem.Text = "How to search";
            this.searchHelpMenuItem.Click += new EventHandler(this.ShowSearchHelp);
            this.registerMenuItem.Text = "Register...";
            this.registerMenuItem.Click += new EventHandler(this.C9AA1);
            this.contactMenuItem.Text = "Contact";
            this.contactMenuItem.Click += new EventHandler(this.OpenContactPage);
            this.websiteMenuItem.Text = "Website";
            this.websiteMenuItem.Click += new EventHandler(this.OpenWebsite);
            this.productsMenuItem.Text = "More tools";
            this.productsMenuItem.DropDownItems.Add("Call recording", null, new EventHandler(this.OpenCallRecordingPage));
            this.productsMenuItem.DropDownItems.Add("Bulk SMS", null, new EventHandler(this.OpenBulkSmsPage));
            this.productsMenuItem.DropDownItems.Add("Phone number extractor", null, new EventHandler(this.OpenPhoneExtractorPage));
            this.productsMenuItem.DropDownItems.Add("E-mail address extractor", null, new EventHandler(this.OpenEmailExtractorPage));
            this.productsMenuItem.DropDownItems.Add("Database backup", null, new EventHandler(this.OpenDatabaseBackupPage));
            this.productsMenuItem.DropDownItems.Add("File backup", null, new EventHandler(this.OpenFileBackupPage));
            this.productsMenuItem.DropDownItems.Add("Screen recorder", null, new EventHandler(this.OpenScreenRecorderPage));
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new EventHandler(this.ShowAbout);
            //
            // mainToolStrip
            //
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] { this.startSearch, this.toolSeparator1, this.pauseSearch, this.toolSeparator2, this.saveResults, this.clearResults, this.toolSeparator3, this.filterResults, this.toolSeparator4, this.loadSavedButton, this.logButton, this.toolSeparator5, this.optionsButton, this.helpButton, this.toolSeparator6, this.stopSearch, this.searchSettings });
            this.startSearch.Text = "Start";
            this.startSearch.Click += new EventHandler(this.StartSearch);
            this.pauseSearch.Text = "    Pause";
            this.pauseSearch.Click += new EventHandler(this.pauseSearch_Click);
            this.saveResults.Text = "Export";
            this.saveResults.Click += new EventHandler(this.ExportContacts);
            this.clearResults.Text = "Clear";
            this.clearResults.Click += new EventHandler(this.ClearContacts);
            this.filterResults.Text = "Filter";
            this.filterResults.Click += new EventHandler(this.FilterContacts);
            this.loadSavedButton.Text = "Load saved";
            this.loadSavedButton.Click += new EventHandler(this.LoadLastSession);
            this.logButton.Text = "Log";
            this.logButton.Click += new EventHandler(this.OpenLog);
            this.optionsButton.Text = "Settings";
            this.optionsButton.Click += new EventHandler(this.optionsButton_Click);
            this.helpButton.Text = "Help";
            this.helpButton.Click += new EventHandler(this.ShowHelpFile);
            this.stopSearch.Text = "Register";
            this.stopSearch.Click += new EventHandler(this.C9AA1);
            //
            // tpKeywords
            //
            this.tpKeywords.Text = "Search engines";
            this.tpKeywords.Controls.AddRange(new Control[] { this.lblKeywords, this.rtbKeywords, this.btnAddKeyword, this.btnRemoveKeyword, this.btnClearKeywords, this.lvKeywords, this.lblSearchEngines, this.chkSelectAllEngines, this.lvSearchEngines });
            this.lblKeywords.Text = "Keywords (one per line):";
            this.lblKeywords.Location = new Point(6, 6);
            this.lblKeywords.AutoSize = true;
            this.rtbKeywords.Location = new Point(6, 24);
            this.rtbKeywords.Size = new Size(220, 150);
            this.btnAddKeyword.Text = "Add >";
            this.btnAddKeyword.Location = new Point(232, 24);
            this.btnAddKeyword.Size = new Size(80, 26);
            this.btnAddKeyword.Click += new EventHandler(this.btnAddKeyword_Click);
            this.btnRemoveKeyword.Text = "Remove";
            this.btnRemoveKeyword.Location = new Point(232, 56);
            this.btnRemoveKeyword.Size = new Size(80, 26);
            this.btnRemoveKeyword.Click += new EventHandler(this.RemoveSelectedKeywords);
            this.btnClearKeywords.Text = "Clear";
            this.btnClearKeywords.Location = new Point(232, 88);
            this.btnClearKeywords.Size = new Size(80, 26);
            this.btnClearKeywords.Click += new EventHandler(this.ClearKeywords);
            this.lvKeywords.Location = new Point(318, 6);
            this.lvKeywords.Size = new Size(260, 168);
            this.lvKeywords.HideSelection = false;
            this.lvKeywords.KeyDown += new KeyEventHandler(this.RemoveSelectedItemsOnDelete);
            this.lblSearchEngines.Text = "Search engines:";
            this.lblSearchEngines.Location = new Point(590, 6);
            this.lblSearchEngines.AutoSize = true;
            this.chkSelectAllEngines.Text = "Select all";
            this.chkSelectAllEngines.Location = new Point(720, 2);
            this.chkSelectAllEngines.AutoSize = true;
            this.chkSelectAllEngines.CheckedChanged += new EventHandler(this.chkSelectAllEngines_CheckedChanged);
            this.lvSearchEngines.Location = new Point(590, 24);
            this.lvSearchEngines.Size = new Size(300, 150);
            this.lvSearchEngines.HideSelection = false;
            this.lvSearchEngines.ItemChecked += new ItemCheckedEventHandler(this.ShadeCheckedEngine);
            this.lvSearchEngines.MouseClick += new MouseEventHandler(this.ToggleSelectedEngine);
            //
            // tpWebsites
            //
            this.tpWebsites.Text = "Websites";
            this.tpWebsites.Controls.AddRange(new Control[] { this.lblWebsites, this.txtWebsites, this.btnAddWebsite, this.btnRemoveWebsite, this.btnClearWebsites, this.btnImportWebsites, this.btnExportWebsites, this.lvWebSites });
            this.lblWebsites.Text = "Websites (separated by spaces or lines):";
            this.lblWebsites.Location = new Point(6, 6);
            this.lblWebsites.AutoSize = true;
            this.txtWebsites.Multiline = true;
            this.txtWebsites.ScrollBars = ScrollBars.Vertical;
            this.txtWebsites.Location = new Point(6, 24);
            this.txtWebsites.Size = new Size(300, 150);
            this.btnAddWebsite.Text = "Add >";
            this.btnAddWebsite.Location = new Point(312, 24);
            this.btnAddWebsite.Size = new Size(80, 26);
            this.btnAddWebsite.Click += new EventHandler(this.btnAddWebsite_Click);
            this.btnRemoveWebsite.Text = "Remove";
            this.btnRemoveWebsite.Location = new Point(312, 54);
            this.btnRemoveWebsite.Size = new Size(80, 26);
            this.btnRemoveWebsite.Click += new EventHandler(this.btnRemoveWebsite_Click);
            this.btnClearWebsites.Text = "Clear";
            this.btnClearWebsites.Location = new Point(312, 84);
            this.btnClearWebsites.Size = new Size(80, 26);
            this.btnClearWebsites.Click += new EventHandler(this.btnClearWebsites_Click);
            this.btnImportWebsites.Text = "Import...";
            this.btnImportWebsites.Location = new Point(312, 114);
            this.btnImportWebsites.Size = new Size(80, 26);
            this.btnImportWebsites.Click += new EventHandler(this.addFileWebsiteBtn_Click);
            this.btnExportWebsites.Text = "Export...";
            this.btnExportWebsites.Location = new Point(312, 144);
            this.btnExportWebsites.Size = new Size(80, 26);
            this.btnExportWebsites.Click += new EventHandler(this.saveWebsitesBtn_Click);
            this.lvWebSites.Location = new Point(398, 6);
            this.lvWebSites.Size = new Size(400, 168);
            this.lvWebSites.HideSelection = false;
            this.lvWebSites.KeyDown += new KeyEventHandler(this.RemoveSelectedItemsOnDelete);
            //
            // tpLocalFiles
            //
            this.tpLocalFiles.Text = "Local files";
            this.tpLocalFiles.Controls.AddRange(new Control[] { this.btnAddFiles, this.lvLocalFiles });
            this.btnAddFiles.Text = "Add files...";
            this.btnAddFiles.Location = new Point(6, 6);
            this.btnAddFiles.Size = new Size(100, 26);
            this.btnAddFiles.Click += new EventHandler(this.btnAddFiles_Click);
            this.lvLocalFiles.View = View.List;
            this.lvLocalFiles.Location = new Point(6, 38);
            this.lvLocalFiles.Size = new Size(600, 136);
            this.lvLocalFiles.KeyDown += new KeyEventHandler(this.RemoveSelectedItemsOnDelete);
            //
            // tabSources
            //
            this.tabSources.Controls.AddRange(new Control[] { this.tpKeywords, this.tpWebsites, this.tpLocalFiles });
            this.tabSources.Dock = DockStyle.Fill;
            this.tabSources.SelectedIndexChanged += new EventHandler(this.SourceTabChanged);
            //
            // pnlSearchOptions
            //
            this.pnlSearchOptions.Dock = DockStyle.Right;
            this.pnlSearchOptions.Width = 300;
            this.pnlSearchOptions.Controls.AddRange(new Control[] { this.lblThreads, this.cb_gThreads, this.lblTaskThreads, this.cb_TaskThreads, this.lblDepth, this.depthCombo, this.rbInternalLinksOnly, this.rbAllLinks, this.rbGivenPagesOnly, this.chkKeepLastQueue, this.btnStart });
            this.lblThreads.Text = "Crawler threads:";
            this.lblThreads.Location = new Point(8, 28);
            this.lblThreads.AutoSize = true;
            this.cb_gThreads.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_gThreads.Location = new Point(130, 24);
            this.cb_gThreads.Size = new Size(70, 24);
            this.lblTaskThreads.Text = "Worker threads:";
            this.lblTaskThreads.Location = new Point(8, 58);
            this.lblTaskThreads.AutoSize = true;
            this.cb_TaskThreads.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_TaskThreads.Location = new Point(130, 54);
            this.cb_TaskThreads.Size = new Size(70, 24);
            this.lblDepth.Text = "Crawl depth:";
            this.lblDepth.Location = new Point(8, 88);
            this.lblDepth.AutoSize = true;
            this.depthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.depthCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.depthCombo.SelectedIndex = 2;
            this.depthCombo.Location = new Point(130, 84);
            this.depthCombo.Size = new Size(70, 24);
            this.rbInternalLinksOnly.Text = "Internal links only";
            this.rbInternalLinksOnly.Location = new Point(8, 114);
            this.rbInternalLinksOnly.AutoSize = true;
            this.rbAllLinks.Text = "Internal and external links";
            this.rbAllLinks.Location = new Point(8, 134);
            this.rbAllLinks.AutoSize = true;
            this.rbAllLinks.Checked = true;
            this.rbGivenPagesOnly.Text = "Given pages only";
            this.rbGivenPagesOnly.Location = new Point(8, 154);
            this.rbGivenPagesOnly.AutoSize = true;
            this.chkKeepLastQueue.Text = "Offer to keep the last queue";
            this.chkKeepLastQueue.Location = new Point(8, 176);
            this.chkKeepLastQueue.AutoSize = true;
            this.btnStart.Text = "Start";
            this.btnStart.Location = new Point(210, 24);
            this.btnStart.Size = new Size(80, 54);
            this.btnStart.Click += new EventHandler(this.StartSearch);
            //
            // searchControls
            //
            this.searchControls.Dock = DockStyle.Top;
            this.searchControls.Height = 230;
            this.searchControls.Controls.Add(this.tabSources);
            this.searchControls.Controls.Add(this.pnlSearchOptions);
            //
            // pnlCounters
            //
            this.pnlCounters.Dock = DockStyle.Top;
            this.pnlCounters.Height = 26;
            this.pnlCounters.Controls.AddRange(new Control[] { this.lblElapsedValue, this.lblPagesCrawled, this.lblPagesCrawledValue, this.lblContacts, this.lblContactsValue, this.lblUrlsFound, this.lblUrlsFoundValue, this.lblQueue, this.lblQueueValue, this.lblWaiting, this.lblWaitingValue });
            this.lblElapsedValue.Text = "Time Elapse: 00:00:00";
            this.lblElapsedValue.Location = new Point(6, 5);
            this.lblElapsedValue.Size = new Size(150, 18);
            this.lblPagesCrawled.Text = "Pages crawled:";
            this.lblPagesCrawled.Location = new Point(160, 5);
            this.lblPagesCrawled.AutoSize = true;
            this.lblPagesCrawledValue.Text = "0";
            this.lblPagesCrawledValue.Location = new Point(260, 5);
            this.lblPagesCrawledValue.Size = new Size(60, 18);
            this.lblContacts.Text = "Contacts:";
            this.lblContacts.Location = new Point(325, 5);
            this.lblContacts.AutoSize = true;
            this.lblContactsValue.Text = "0";
            this.lblContactsValue.Location = new Point(395, 5);
            this.lblContactsValue.Size = new Size(60, 18);
            this.lblUrlsFound.Text = "Websites:";
            this.lblUrlsFound.Location = new Point(460, 5);
            this.lblUrlsFound.AutoSize = true;
            this.lblUrlsFoundValue.Text = "0";
            this.lblUrlsFoundValue.Location = new Point(530, 5);
            this.lblUrlsFoundValue.Size = new Size(60, 18);
            this.lblQueue.Text = "Links in queue:";
            this.lblQueue.Location = new Point(595, 5);
            this.lblQueue.AutoSize = true;
            this.lblQueueValue.Text = "0";
            this.lblQueueValue.Location = new Point(700, 5);
            this.lblQueueValue.Size = new Size(60, 18);
            this.lblWaiting.Text = "Pages waiting:";
            this.lblWaiting.Location = new Point(765, 5);
            this.lblWaiting.AutoSize = true;
            this.lblWaitingValue.Text = "0";
            this.lblWaitingValue.Location = new Point(870, 5);
            this.lblWaitingValue.Size = new Size(60, 18);
            //
            // pnlProgress
            //
            this.pnlProgress.Dock = DockStyle.Top;
            this.pnlProgress.Height = 40;
            this.pnlProgress.Controls.AddRange(new Control[] { this.pbBusy, this.btnStop });
            this.pbBusy.Location = new Point(6, 4);
            this.pbBusy.Size = new Size(32, 32);
            this.pbBusy.BackColor = Color.SteelBlue;
            this.pbBusy.Visible = false;
            this.btnStop.Text = "Stop";
            this.btnStop.Location = new Point(46, 6);
            this.btnStop.Size = new Size(80, 28);
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            //
            // pnlGrid
            //
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Controls.Add(this.lblStoppingNotice);
            this.pnlGrid.Controls.Add(this.fullDataController);
            this.pnlGrid.Controls.Add(this.dataGridView);
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.AllowUserToAddRows = true;
            this.dataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.OpenRowUrl);
            this.dataGridView.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.DrawRowNumber);
            this.lblStoppingNotice.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
            this.lblStoppingNotice.TextAlign = ContentAlignment.MiddleCenter;
            this.lblStoppingNotice.BackColor = Color.LightYellow;
            this.lblStoppingNotice.BorderStyle = BorderStyle.FixedSingle;
            this.lblStoppingNotice.Size = new Size(520, 60);
            this.lblStoppingNotice.Visible = false;
            this.fullDataController.Visible = false;
            //
            // pnlResults
            //
            this.pnlResults.Dock = DockStyle.Fill;
            this.pnlResults.Controls.Add(this.pnlGrid);
            this.pnlResults.Controls.Add(this.pnlProgress);
            this.pnlResults.Controls.Add(this.pnlCounters);
            //
            // pnlFooter
            //
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Height = 24;
            this.pnlFooter.Controls.Add(this.lblStatusLeft);
            this.pnlFooter.Controls.Add(this.lblOnline);
            this.pnlFooter.Controls.Add(this.lblOffline);
            this.pnlFooter.Controls.Add(this.pnlLinks);
            this.lblStatusLeft.Dock = DockStyle.Fill;
            this.lblStatusLeft.TextAlign = ContentAlignment.MiddleLeft;
            this.lblOnline.Text = "Online";
            this.lblOnline.Dock = DockStyle.Right;
            this.lblOnline.Width = 60;
            this.lblOnline.ForeColor = Color.DarkGreen;
            this.lblOnline.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOffline.Text = "Offline";
            this.lblOffline.Dock = DockStyle.Right;
            this.lblOffline.Width = 60;
            this.lblOffline.ForeColor = Color.DarkRed;
            this.lblOffline.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOffline.Visible = false;
            this.pnlLinks.Dock = DockStyle.Right;
            this.pnlLinks.Width = 280;
            this.pnlLinks.BackColor = Color.SteelBlue;
            this.pnlLinks.Controls.AddRange(new Control[] { this.lblSearchHelpLink, this.lblContactLink, this.lblWebsiteLink });
            this.lblSearchHelpLink.Text = "How to search";
            this.lblSearchHelpLink.Location = new Point(6, 4);
            this.lblSearchHelpLink.AutoSize = true;
            this.lblSearchHelpLink.Cursor = Cursors.Hand;
            this.lblSearchHelpLink.Click += new EventHandler(this.ShowSearchHelp);
            this.lblSearchHelpLink.MouseEnter += new EventHandler(this.HighlightSearchHelpLink);
            this.lblSearchHelpLink.MouseLeave += new EventHandler(this.UnhighlightSearchHelpLink);
            this.lblContactLink.Text = "Contact";
            this.lblContactLink.Location = new Point(120, 4);
            this.lblContactLink.AutoSize = true;
            this.lblContactLink.Cursor = Cursors.Hand;
            this.lblContactLink.Click += new EventHandler(this.OpenContactPage);
            this.lblContactLink.MouseEnter += new EventHandler(this.HighlightContactLink);
            this.lblContactLink.MouseLeave += new EventHandler(this.UnhighlightContactLink);
            this.lblWebsiteLink.Text = "Website";
            this.lblWebsiteLink.Location = new Point(200, 4);
            this.lblWebsiteLink.AutoSize = true;
            this.lblWebsiteLink.Cursor = Cursors.Hand;
            this.lblWebsiteLink.Click += new EventHandler(this.OpenWebsite);
            this.lblWebsiteLink.MouseEnter += new EventHandler(this.HighlightWebsiteLink);
            this.lblWebsiteLink.MouseLeave += new EventHandler(this.UnhighlightWebsiteLink);
            //
            // bgwDirector
            //
            this.bgwDirector.DoWork += new DoWorkEventHandler(this.B7AAA);
            this.bgwDirector.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.kk);
            //
            // ilContacts, ilSe: blank placeholder images, one per contact kind and per engine icon
            //
            for (int i = 0; i < 11; i++)
            {
                this.ilContacts.Images.Add(new Bitmap(16, 16));
                this.ilSe.Images.Add(new Bitmap(16, 16));
            }
            //
            // WebLeadExtactor
            //
            this.ClientSize = new Size(1000, 640);
            this.Controls.Add(this.pnlResults);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.searchControls);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Text = "Lead Extractor";
            this.FormClosing += new FormClosingEventHandler(this.ConfirmClose);
            this.Load += new EventHandler(this.WindowLoaded);
            this.Resize += new EventHandler(this.WindowResized);
            this.Paint += new PaintEventHandler(this.PaintWindowBackground);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
