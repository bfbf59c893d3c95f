using System.Drawing;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
	/// <summary>
	/// Creates the controls the code touches, one tab per group of options, and attaches each
	/// handler to the event its name and body fit.
	/// </summary>
	private void InitializeComponent()
	{
		this.Components = new System.ComponentModel.Container();
		this.MainTabs = new TabControl();
		this.crawlTab = new TabPage();
		this.maxPagesLabel = new Label();
		this.maxPagesBox = new TextBox();
		this.maxPagesPerDomainLabel = new Label();
		this.maxPagesPerDomainBox = new TextBox();
		this.searchEnginePagesLabel = new Label();
		this.searchEnginePagesBox = new TextBox();
		this.crawlDelayLabel = new Label();
		this.crawlDelayBox = new TextBox();
		this.maxLinksPerPageLabel = new Label();
		this.maxLinksPerPageBox = new TextBox();
		this.connectionsPerHostLabel = new Label();
		this.connectionsPerHostBox = new TextBox();
		this.maxMemoryLabel = new Label();
		this.maxMemoryBox = new TextBox();
		this.requestTimeoutLabel = new Label();
		this.requestTimeoutBox = new TextBox();
		this.autoSaveRowsLabel = new Label();
		this.autoSaveRowsBox = new TextBox();
		this.contentTypesLabel = new Label();
		this.contentTypesBox = new TextBox();
		this.userAgentLabel = new Label();
		this.userAgentCombo = new ComboBox();
		this.rotateUserAgentCheck = new CheckBox();
		this.extraKeywordsLabel = new Label();
		this.extraKeywordsBox = new TextBox();
		this.projectNameLabel = new Label();
		this.projectNameBox = new TextBox();
		this.loginUserLabel = new Label();
		this.loginUserBox = new TextBox();
		this.loginPasswordLabel = new Label();
		this.loginPasswordBox = new TextBox();
		this.autoSaveCheck = new CheckBox();
		this.keepResultsOnDiskCheck = new CheckBox();
		this.saveLinksCheck = new CheckBox();
		this.clearPreviewFileCheck = new CheckBox();
		this.filtersTab = new TabPage();
		this.filterWordsGroup = new GroupBox();
		this.filterWordsBox = new RichTextBox();
		this.excludedTermsGroup = new GroupBox();
		this.excludedTermsBox = new RichTextBox();
		this.blockedWordsGroup = new GroupBox();
		this.blockedWordsBox = new RichTextBox();
		this.excludedWordsGroup = new GroupBox();
		this.excludedWordsBox = new RichTextBox();
		this.blockedUrlsGroup = new GroupBox();
		this.blockedUrlsBox = new RichTextBox();
		this.excludedEmailDomainsGroup = new GroupBox();
		this.excludedEmailDomainsBox = new RichTextBox();
		this.emailKeywordsGroup = new GroupBox();
		this.emailKeywordsBox = new RichTextBox();
		this.requiredEmailWordsGroup = new GroupBox();
		this.requiredEmailWordsBox = new RichTextBox();
		this.filterWordsMatchLabel = new Label();
		this.filterWordsMatchCombo = new ComboBox();
		this.emailKeywordsMatchLabel = new Label();
		this.emailKeywordsMatchCombo = new ComboBox();
		this.excludedDomainsMatchLabel = new Label();
		this.excludedDomainsMatchCombo = new ComboBox();
		this.extractionTab = new TabPage();
		this.extractPhonesCheck = new CheckBox();
		this.extractEmailsCheck = new CheckBox();
		this.landlineCheck = new CheckBox();
		this.landlineDigitsFromLabel = new Label();
		this.minLandlineDigitsCombo = new ComboBox();
		this.landlineDigitsToLabel = new Label();
		this.maxLandlineDigitsCombo = new ComboBox();
		this.mobileCheck = new CheckBox();
		this.mobileDigitsFromLabel = new Label();
		this.minMobileDigitsCombo = new ComboBox();
		this.mobileDigitsToLabel = new Label();
		this.maxMobileDigitsCombo = new ComboBox();
		this.allowExtraDigitCheck = new CheckBox();
		this.leadingZeroCheck = new CheckBox();
		this.requireFilterWordCheck = new CheckBox();
		this.maxHyphensLabel = new Label();
		this.maxHyphensCombo = new ComboBox();
		this.maxDotsLabel = new Label();
		this.maxDotsCombo = new ComboBox();
		this.maxSpacesLabel = new Label();
		this.maxSpacesCombo = new ComboBox();
		this.maxCommasLabel = new Label();
		this.maxCommasCombo = new ComboBox();
		this.sameDomainEmailsCheck = new CheckBox();
		this.verifyEmailDomainsCheck = new CheckBox();
		this.maxEmailUserLengthLabel = new Label();
		this.maxEmailUserLengthBox = new TextBox();
		this.maxEmailDomainLengthLabel = new Label();
		this.maxEmailDomainLengthBox = new TextBox();
		this.textLinksCheck = new CheckBox();
		this.numbersInLinksCheck = new CheckBox();
		this.officeFilesCheck = new CheckBox();
		this.hiddenValuesCheck = new CheckBox();
		this.phoneRemoveCssCheck = new CheckBox();
		this.phoneRemoveScriptsCheck = new CheckBox();
		this.phoneRemoveEntitiesCheck = new CheckBox();
		this.emailRemoveCssCheck = new CheckBox();
		this.emailRemoveScriptsCheck = new CheckBox();
		this.pagesTab = new TabPage();
		this.skipUrlsGroup = new GroupBox();
		this.skipUrlsBox = new RichTextBox();
		this.pageKeywordsGroup = new GroupBox();
		this.pageKeywordsBox = new RichTextBox();
		this.rejectWordsGroup = new GroupBox();
		this.rejectWordsBox = new RichTextBox();
		this.urlMustHaveGroup = new GroupBox();
		this.urlMustHaveBox = new RichTextBox();
		this.urlMustNotHaveGroup = new GroupBox();
		this.urlMustNotHaveBox = new RichTextBox();
		this.pageKeywordsInTextCheck = new CheckBox();
		this.pageKeywordsAllCheck = new CheckBox();
		this.rejectWordsInTitleCheck = new CheckBox();
		this.rejectWordsAllCheck = new CheckBox();
		this.onlyUrlsWithWordCheck = new CheckBox();
		this.textRulesTab = new TabPage();
		this.pageMustContainGroup = new GroupBox();
		this.pageMustContainBox = new RichTextBox();
		this.replacementsGroup = new GroupBox();
		this.replacementsBox = new RichTextBox();
		this.headerLinesGroup = new GroupBox();
		this.headerLinesBox = new RichTextBox();
		this.requiredTermsGroup = new GroupBox();
		this.requiredTermsBox = new RichTextBox();
		this.optionalTermsGroup = new GroupBox();
		this.optionalTermsBox = new RichTextBox();
		this.mustContainInTitleCheck = new CheckBox();
		this.mustContainAllCheck = new CheckBox();
		this.requestsTab = new TabPage();
		this.respectRobotsCheck = new CheckBox();
		this.ignoreRobotsIfRootDisallowedCheck = new CheckBox();
		this.metaNoFollowCheck = new CheckBox();
		this.xRobotsNoFollowCheck = new CheckBox();
		this.anchorNoFollowCheck = new CheckBox();
		this.sendCookiesCheck = new CheckBox();
		this.compressedResponsesCheck = new CheckBox();
		this.checkSslCheck = new CheckBox();
		this.retryFailedPagesCheck = new CheckBox();
		this.alwaysLoginCheck = new CheckBox();
		this.stopDomainCheck = new CheckBox();
		this.stopDomainResultsBox = new TextBox();
		this.skipDomainCheck = new CheckBox();
		this.skipDomainFailuresBox = new TextBox();
		this.adjustSearchDelayCheck = new CheckBox();
		this.searchDelayFromLabel = new Label();
		this.searchDelayFromBox = new TextBox();
		this.searchDelayToLabel = new Label();
		this.searchDelayToBox = new TextBox();
		this.searchDelayNoteLabel = new Label();
		this.browserTab = new TabPage();
		this.browserForSearchEnginesCheck = new CheckBox();
		this.browserScrollSearchPagesCheck = new CheckBox();
		this.browserForEverySiteCheck = new CheckBox();
		this.browserPageLimitCheck = new CheckBox();
		this.browserPageLimitLabel = new Label();
		this.browserPageLimitCombo = new ComboBox();
		this.browserScrollPagesCheck = new CheckBox();
		this.firstBrowserJobCheck = new CheckBox();
		this.StripCommentsCheck = new CheckBox();
		this.checkExtrasThree = new CheckBox();
		this.checkExtrasFourteen = new CheckBox();
		this.labelLimitThree = new Label();
		this.DelayBox = new TextBox();
		this.labelLimitFour = new Label();
		this.SortCombo = new ComboBox();
		this.labelLimitOne = new Label();
		this.TimeoutBox = new TextBox();
		this.labelLimitTwo = new Label();
		this.ThreadsBox = new TextBox();
		this.proxiesTab = new TabPage();
		this.useProxiesCheck = new CheckBox();
		this.proxyList = new ListView();
		this.importProxiesButton = new Button();
		this.testProxiesButton = new Button();
		this.proxyTestStatusLabel = new Label();
		this.proxyTestUrlLabel = new Label();
		this.proxyTestUrlBox = new TextBox();
		this.proxyHostLabel = new Label();
		this.proxyHostBox = new TextBox();
		this.proxyPortLabel = new Label();
		this.proxyPortBox = new TextBox();
		this.proxyUserLabel = new Label();
		this.proxyUserBox = new TextBox();
		this.proxyPasswordLabel = new Label();
		this.proxyPasswordBox = new TextBox();
		this.clearProxyInputsButton = new Button();
		this.listsTab = new TabPage();
		this.datePatternsGroup = new GroupBox();
		this.datePatternList = new ListView();
		this.datePatternBox = new TextBox();
		this.addDatePatternsButton = new Button();
		this.editDatePatternsButton = new Button();
		this.deleteDatePatternsButton = new Button();
		this.entriesGroup = new GroupBox();
		this.entryList = new ListView();
		this.entryNameLabel = new Label();
		this.entryNameBox = new TextBox();
		this.entryValuesBox = new TextBox();
		this.saveEntryButton = new Button();
		this.deleteEntriesButton = new Button();
		this.restoreDefaultsButton = new Button();
		this.saveListsButton = new Button();
		this.fontButton = new Button();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.MainTabs.SuspendLayout();
		this.crawlTab.SuspendLayout();
		this.filtersTab.SuspendLayout();
		this.filterWordsGroup.SuspendLayout();
		this.excludedTermsGroup.SuspendLayout();
		this.blockedWordsGroup.SuspendLayout();
		this.excludedWordsGroup.SuspendLayout();
		this.blockedUrlsGroup.SuspendLayout();
		this.excludedEmailDomainsGroup.SuspendLayout();
		this.emailKeywordsGroup.SuspendLayout();
		this.requiredEmailWordsGroup.SuspendLayout();
		this.extractionTab.SuspendLayout();
		this.pagesTab.SuspendLayout();
		this.skipUrlsGroup.SuspendLayout();
		this.pageKeywordsGroup.SuspendLayout();
		this.rejectWordsGroup.SuspendLayout();
		this.urlMustHaveGroup.SuspendLayout();
		this.urlMustNotHaveGroup.SuspendLayout();
		this.textRulesTab.SuspendLayout();
		this.pageMustContainGroup.SuspendLayout();
		this.replacementsGroup.SuspendLayout();
		this.headerLinesGroup.SuspendLayout();
		this.requiredTermsGroup.SuspendLayout();
		this.optionalTermsGroup.SuspendLayout();
		this.requestsTab.SuspendLayout();
		this.browserTab.SuspendLayout();
		this.proxiesTab.SuspendLayout();
		this.listsTab.SuspendLayout();
		this.datePatternsGroup.SuspendLayout();
		this.entriesGroup.SuspendLayout();
		this.SuspendLayout();
		// 
		// MainTabs
		// 
		this.MainTabs.Controls.Add(this.crawlTab);
		this.MainTabs.Controls.Add(this.filtersTab);
		this.MainTabs.Controls.Add(this.extractionTab);
		this.MainTabs.Controls.Add(this.pagesTab);
		this.MainTabs.Controls.Add(this.textRulesTab);
		this.MainTabs.Controls.Add(this.requestsTab);
		this.MainTabs.Controls.Add(this.browserTab);
		this.MainTabs.Controls.Add(this.proxiesTab);
		this.MainTabs.Controls.Add(this.listsTab);
		this.MainTabs.Location = new Point(6, 6);
		this.MainTabs.Size = new Size(768, 530);
		this.MainTabs.Name = "MainTabs";
		this.MainTabs.TabIndex = 0;
		// 
		// crawlTab
		// 
		this.crawlTab.Controls.Add(this.maxPagesLabel);
		this.crawlTab.Controls.Add(this.maxPagesBox);
		this.crawlTab.Controls.Add(this.maxPagesPerDomainLabel);
		this.crawlTab.Controls.Add(this.maxPagesPerDomainBox);
		this.crawlTab.Controls.Add(this.searchEnginePagesLabel);
		this.crawlTab.Controls.Add(this.searchEnginePagesBox);
		this.crawlTab.Controls.Add(this.crawlDelayLabel);
		this.crawlTab.Controls.Add(this.crawlDelayBox);
		this.crawlTab.Controls.Add(this.maxLinksPerPageLabel);
		this.crawlTab.Controls.Add(this.maxLinksPerPageBox);
		this.crawlTab.Controls.Add(this.connectionsPerHostLabel);
		this.crawlTab.Controls.Add(this.connectionsPerHostBox);
		this.crawlTab.Controls.Add(this.maxMemoryLabel);
		this.crawlTab.Controls.Add(this.maxMemoryBox);
		this.crawlTab.Controls.Add(this.requestTimeoutLabel);
		this.crawlTab.Controls.Add(this.requestTimeoutBox);
		this.crawlTab.Controls.Add(this.autoSaveRowsLabel);
		this.crawlTab.Controls.Add(this.autoSaveRowsBox);
		this.crawlTab.Controls.Add(this.contentTypesLabel);
		this.crawlTab.Controls.Add(this.contentTypesBox);
		this.crawlTab.Controls.Add(this.userAgentLabel);
		this.crawlTab.Controls.Add(this.userAgentCombo);
		this.crawlTab.Controls.Add(this.rotateUserAgentCheck);
		this.crawlTab.Controls.Add(this.extraKeywordsLabel);
		this.crawlTab.Controls.Add(this.extraKeywordsBox);
		this.crawlTab.Controls.Add(this.projectNameLabel);
		this.crawlTab.Controls.Add(this.projectNameBox);
		this.crawlTab.Controls.Add(this.loginUserLabel);
		this.crawlTab.Controls.Add(this.loginUserBox);
		this.crawlTab.Controls.Add(this.loginPasswordLabel);
		this.crawlTab.Controls.Add(this.loginPasswordBox);
		this.crawlTab.Controls.Add(this.autoSaveCheck);
		this.crawlTab.Controls.Add(this.keepResultsOnDiskCheck);
		this.crawlTab.Controls.Add(this.saveLinksCheck);
		this.crawlTab.Controls.Add(this.clearPreviewFileCheck);
		this.crawlTab.Name = "tabGeneral";
		this.crawlTab.TabIndex = 0;
		this.crawlTab.Text = "Crawl";
		this.crawlTab.UseVisualStyleBackColor = true;
		// 
		// maxPagesLabel
		// 
		this.maxPagesLabel.Location = new Point(10, 19);
		this.maxPagesLabel.Size = new Size(260, 17);
		this.maxPagesLabel.Name = "labelOutput";
		this.maxPagesLabel.TabIndex = 0;
		this.maxPagesLabel.Text = "Pages to crawl at most (0: no limit):";
		// 
		// maxPagesBox
		// 
		this.maxPagesBox.Location = new Point(275, 16);
		this.maxPagesBox.Size = new Size(90, 20);
		this.maxPagesBox.Name = "MinSizeBox";
		this.maxPagesBox.TabIndex = 1;
		this.maxPagesBox.Text = "1000";
		// 
		// maxPagesPerDomainLabel
		// 
		this.maxPagesPerDomainLabel.Location = new Point(10, 49);
		this.maxPagesPerDomainLabel.Size = new Size(260, 17);
		this.maxPagesPerDomainLabel.Name = "labelMode";
		this.maxPagesPerDomainLabel.TabIndex = 2;
		this.maxPagesPerDomainLabel.Text = "Pages per domain at most (0: no limit):";
		// 
		// maxPagesPerDomainBox
		// 
		this.maxPagesPerDomainBox.Location = new Point(275, 46);
		this.maxPagesPerDomainBox.Size = new Size(90, 20);
		this.maxPagesPerDomainBox.Name = "MinAgeBox";
		this.maxPagesPerDomainBox.TabIndex = 3;
		this.maxPagesPerDomainBox.Text = "0";
		// 
		// searchEnginePagesLabel
		// 
		this.searchEnginePagesLabel.Location = new Point(10, 79);
		this.searchEnginePagesLabel.Size = new Size(260, 17);
		this.searchEnginePagesLabel.Name = "labelPriority";
		this.searchEnginePagesLabel.TabIndex = 4;
		this.searchEnginePagesLabel.Text = "Result pages per search engine:";
		// 
		// searchEnginePagesBox
		// 
		this.searchEnginePagesBox.Location = new Point(275, 76);
		this.searchEnginePagesBox.Size = new Size(90, 20);
		this.searchEnginePagesBox.Name = "MaxSizeBox";
		this.searchEnginePagesBox.TabIndex = 5;
		this.searchEnginePagesBox.Text = "10";
		// 
		// crawlDelayLabel
		// 
		this.crawlDelayLabel.Location = new Point(10, 109);
		this.crawlDelayLabel.Size = new Size(260, 17);
		this.crawlDelayLabel.Name = "labelLevel";
		this.crawlDelayLabel.TabIndex = 6;
		this.crawlDelayLabel.Text = "Delay between requests to a domain (ms):";
		// 
		// crawlDelayBox
		// 
		this.crawlDelayBox.Location = new Point(275, 106);
		this.crawlDelayBox.Size = new Size(90, 20);
		this.crawlDelayBox.Name = "MaxAgeBox";
		this.crawlDelayBox.TabIndex = 7;
		this.crawlDelayBox.Text = "1000";
		// 
		// maxLinksPerPageLabel
		// 
		this.maxLinksPerPageLabel.Location = new Point(10, 139);
		this.maxLinksPerPageLabel.Size = new Size(260, 17);
		this.maxLinksPerPageLabel.Name = "labelTarget";
		this.maxLinksPerPageLabel.TabIndex = 8;
		this.maxLinksPerPageLabel.Text = "Links per page at most (0: no limit):";
		// 
		// maxLinksPerPageBox
		// 
		this.maxLinksPerPageBox.Location = new Point(275, 136);
		this.maxLinksPerPageBox.Size = new Size(90, 20);
		this.maxLinksPerPageBox.Name = "MarginLeftBox";
		this.maxLinksPerPageBox.TabIndex = 9;
		this.maxLinksPerPageBox.Text = "0";
		// 
		// connectionsPerHostLabel
		// 
		this.connectionsPerHostLabel.Location = new Point(10, 169);
		this.connectionsPerHostLabel.Size = new Size(260, 17);
		this.connectionsPerHostLabel.Name = "labelFilter";
		this.connectionsPerHostLabel.TabIndex = 10;
		this.connectionsPerHostLabel.Text = "Connections per host:";
		// 
		// connectionsPerHostBox
		// 
		this.connectionsPerHostBox.Location = new Point(275, 166);
		this.connectionsPerHostBox.Size = new Size(90, 20);
		this.connectionsPerHostBox.Name = "MarginTopBox";
		this.connectionsPerHostBox.TabIndex = 11;
		this.connectionsPerHostBox.Text = "2";
		// 
		// maxMemoryLabel
		// 
		this.maxMemoryLabel.Location = new Point(10, 199);
		this.maxMemoryLabel.Size = new Size(260, 17);
		this.maxMemoryLabel.Name = "labelSort";
		this.maxMemoryLabel.TabIndex = 12;
		this.maxMemoryLabel.Text = "Memory in MB at most (0: no limit):";
		// 
		// maxMemoryBox
		// 
		this.maxMemoryBox.Location = new Point(275, 196);
		this.maxMemoryBox.Size = new Size(90, 20);
		this.maxMemoryBox.Name = "MarginRightBox";
		this.maxMemoryBox.TabIndex = 13;
		this.maxMemoryBox.Text = "0";
		// 
		// requestTimeoutLabel
		// 
		this.requestTimeoutLabel.Location = new Point(10, 229);
		this.requestTimeoutLabel.Size = new Size(260, 17);
		this.requestTimeoutLabel.Name = "labelFieldTwo";
		this.requestTimeoutLabel.TabIndex = 14;
		this.requestTimeoutLabel.Text = "Request timeout (seconds, below 300):";
		// 
		// requestTimeoutBox
		// 
		this.requestTimeoutBox.Location = new Point(275, 226);
		this.requestTimeoutBox.Size = new Size(90, 20);
		this.requestTimeoutBox.Name = "MarginBottomBox";
		this.requestTimeoutBox.TabIndex = 15;
		this.requestTimeoutBox.Text = "30";
		this.requestTimeoutBox.TextChanged += this.ClampRequestTimeout;
		// 
		// autoSaveRowsLabel
		// 
		this.autoSaveRowsLabel.Location = new Point(10, 259);
		this.autoSaveRowsLabel.Size = new Size(260, 17);
		this.autoSaveRowsLabel.Name = "labelFieldThree";
		this.autoSaveRowsLabel.TabIndex = 16;
		this.autoSaveRowsLabel.Text = "Save the results every (new rows):";
		// 
		// autoSaveRowsBox
		// 
		this.autoSaveRowsBox.Location = new Point(275, 256);
		this.autoSaveRowsBox.Size = new Size(90, 20);
		this.autoSaveRowsBox.Name = "RetryTimeoutBox";
		this.autoSaveRowsBox.TabIndex = 17;
		this.autoSaveRowsBox.Text = "50";
		// 
		// contentTypesLabel
		// 
		this.contentTypesLabel.Location = new Point(390, 16);
		this.contentTypesLabel.Size = new Size(360, 17);
		this.contentTypesLabel.Name = "labelFieldFour";
		this.contentTypesLabel.TabIndex = 18;
		this.contentTypesLabel.Text = "Content types to download (empty: the default list):";
		// 
		// contentTypesBox
		// 
		this.contentTypesBox.Location = new Point(390, 36);
		this.contentTypesBox.Size = new Size(360, 20);
		this.contentTypesBox.Name = "textFieldThree";
		this.contentTypesBox.TabIndex = 19;
		this.contentTypesBox.Text = "";
		// 
		// userAgentLabel
		// 
		this.userAgentLabel.Location = new Point(390, 66);
		this.userAgentLabel.Size = new Size(360, 17);
		this.userAgentLabel.Name = "labelFieldFive";
		this.userAgentLabel.TabIndex = 20;
		this.userAgentLabel.Text = "User agent:";
		// 
		// userAgentCombo
		// 
		this.userAgentCombo.Location = new Point(390, 86);
		this.userAgentCombo.Size = new Size(360, 21);
		this.userAgentCombo.Name = "AgentCombo";
		this.userAgentCombo.TabIndex = 21;
		this.userAgentCombo.Items.AddRange(new object[] { "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36", "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:121.0) Gecko/20100101 Firefox/121.0", "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36" });
		this.userAgentCombo.SelectedIndex = 0;
		// 
		// rotateUserAgentCheck
		// 
		this.rotateUserAgentCheck.Location = new Point(390, 112);
		this.rotateUserAgentCheck.Size = new Size(360, 20);
		this.rotateUserAgentCheck.Name = "RotateCheckBox";
		this.rotateUserAgentCheck.TabIndex = 22;
		this.rotateUserAgentCheck.Text = "Change the user agent every 30 seconds";
		// 
		// extraKeywordsLabel
		// 
		this.extraKeywordsLabel.Location = new Point(390, 142);
		this.extraKeywordsLabel.Size = new Size(360, 17);
		this.extraKeywordsLabel.Name = "labelFieldSix";
		this.extraKeywordsLabel.TabIndex = 23;
		this.extraKeywordsLabel.Text = "Extra keywords or top-level domains (separated by !):";
		// 
		// extraKeywordsBox
		// 
		this.extraKeywordsBox.Location = new Point(390, 162);
		this.extraKeywordsBox.Size = new Size(360, 20);
		this.extraKeywordsBox.Name = "textFieldOne";
		this.extraKeywordsBox.TabIndex = 24;
		this.extraKeywordsBox.Text = "";
		// 
		// projectNameLabel
		// 
		this.projectNameLabel.Location = new Point(390, 192);
		this.projectNameLabel.Size = new Size(360, 17);
		this.projectNameLabel.Name = "labelFieldSeven";
		this.projectNameLabel.TabIndex = 25;
		this.projectNameLabel.Text = "Project name (written at the top of the log):";
		// 
		// projectNameBox
		// 
		this.projectNameBox.Location = new Point(390, 212);
		this.projectNameBox.Size = new Size(360, 20);
		this.projectNameBox.Name = "textFieldTwo";
		this.projectNameBox.TabIndex = 26;
		this.projectNameBox.Text = "";
		// 
		// loginUserLabel
		// 
		this.loginUserLabel.Location = new Point(390, 245);
		this.loginUserLabel.Size = new Size(110, 17);
		this.loginUserLabel.Name = "labelFieldEight";
		this.loginUserLabel.TabIndex = 27;
		this.loginUserLabel.Text = "Login user:";
		// 
		// loginUserBox
		// 
		this.loginUserBox.Location = new Point(505, 242);
		this.loginUserBox.Size = new Size(245, 20);
		this.loginUserBox.Name = "textFieldFive";
		this.loginUserBox.TabIndex = 28;
		this.loginUserBox.Text = "";
		// 
		// loginPasswordLabel
		// 
		this.loginPasswordLabel.Location = new Point(390, 273);
		this.loginPasswordLabel.Size = new Size(110, 17);
		this.loginPasswordLabel.Name = "labelFieldNine";
		this.loginPasswordLabel.TabIndex = 29;
		this.loginPasswordLabel.Text = "Login password:";
		// 
		// loginPasswordBox
		// 
		this.loginPasswordBox.Location = new Point(505, 270);
		this.loginPasswordBox.Size = new Size(245, 20);
		this.loginPasswordBox.Name = "textFieldSix";
		this.loginPasswordBox.TabIndex = 30;
		this.loginPasswordBox.Text = "";
		this.loginPasswordBox.PasswordChar = '*';
		// 
		// autoSaveCheck
		// 
		this.autoSaveCheck.Location = new Point(390, 304);
		this.autoSaveCheck.Size = new Size(360, 20);
		this.autoSaveCheck.Name = "SyncCheck";
		this.autoSaveCheck.TabIndex = 31;
		this.autoSaveCheck.Text = "Save the results while crawling";
		this.autoSaveCheck.Checked = true;
		// 
		// keepResultsOnDiskCheck
		// 
		this.keepResultsOnDiskCheck.Location = new Point(390, 328);
		this.keepResultsOnDiskCheck.Size = new Size(360, 20);
		this.keepResultsOnDiskCheck.Name = "checkExtrasSeven";
		this.keepResultsOnDiskCheck.TabIndex = 32;
		this.keepResultsOnDiskCheck.Text = "Keep the results on disk";
		this.keepResultsOnDiskCheck.Checked = true;
		// 
		// saveLinksCheck
		// 
		this.saveLinksCheck.Location = new Point(390, 352);
		this.saveLinksCheck.Size = new Size(360, 20);
		this.saveLinksCheck.Name = "KeepOnTopCheck";
		this.saveLinksCheck.TabIndex = 33;
		this.saveLinksCheck.Text = "Save the links found";
		// 
		// clearPreviewFileCheck
		// 
		this.clearPreviewFileCheck.Location = new Point(390, 376);
		this.clearPreviewFileCheck.Size = new Size(360, 20);
		this.clearPreviewFileCheck.Name = "checkExtrasFive";
		this.clearPreviewFileCheck.TabIndex = 34;
		this.clearPreviewFileCheck.Text = "Empty the preview file at each start";
		// 
		// filtersTab
		// 
		this.filtersTab.Controls.Add(this.filterWordsGroup);
		this.filtersTab.Controls.Add(this.excludedTermsGroup);
		this.filtersTab.Controls.Add(this.blockedWordsGroup);
		this.filtersTab.Controls.Add(this.excludedWordsGroup);
		this.filtersTab.Controls.Add(this.blockedUrlsGroup);
		this.filtersTab.Controls.Add(this.excludedEmailDomainsGroup);
		this.filtersTab.Controls.Add(this.emailKeywordsGroup);
		this.filtersTab.Controls.Add(this.requiredEmailWordsGroup);
		this.filtersTab.Controls.Add(this.filterWordsMatchLabel);
		this.filtersTab.Controls.Add(this.filterWordsMatchCombo);
		this.filtersTab.Controls.Add(this.emailKeywordsMatchLabel);
		this.filtersTab.Controls.Add(this.emailKeywordsMatchCombo);
		this.filtersTab.Controls.Add(this.excludedDomainsMatchLabel);
		this.filtersTab.Controls.Add(this.excludedDomainsMatchCombo);
		this.filtersTab.Name = "tabFilters";
		this.filtersTab.TabIndex = 1;
		this.filtersTab.Text = "Filters";
		this.filtersTab.UseVisualStyleBackColor = true;
		// 
		// filterWordsGroup
		// 
		this.filterWordsGroup.Controls.Add(this.filterWordsBox);
		this.filterWordsGroup.Location = new Point(6, 6);
		this.filterWordsGroup.Size = new Size(182, 192);
		this.filterWordsGroup.Name = "groupGeneral";
		this.filterWordsGroup.TabIndex = 0;
		this.filterWordsGroup.Text = "Filter words";
		// 
		// filterWordsBox
		// 
		this.filterWordsBox.Name = "ProfileBox";
		this.filterWordsBox.TabIndex = 0;
		this.filterWordsBox.Dock = DockStyle.Fill;
		// 
		// excludedTermsGroup
		// 
		this.excludedTermsGroup.Controls.Add(this.excludedTermsBox);
		this.excludedTermsGroup.Location = new Point(194, 6);
		this.excludedTermsGroup.Size = new Size(182, 192);
		this.excludedTermsGroup.Name = "groupNetwork";
		this.excludedTermsGroup.TabIndex = 1;
		this.excludedTermsGroup.Text = "Excluded terms";
		// 
		// excludedTermsBox
		// 
		this.excludedTermsBox.Name = "SuffixBox";
		this.excludedTermsBox.TabIndex = 0;
		this.excludedTermsBox.Dock = DockStyle.Fill;
		// 
		// blockedWordsGroup
		// 
		this.blockedWordsGroup.Controls.Add(this.blockedWordsBox);
		this.blockedWordsGroup.Location = new Point(382, 6);
		this.blockedWordsGroup.Size = new Size(182, 192);
		this.blockedWordsGroup.Name = "groupLogging";
		this.blockedWordsGroup.TabIndex = 2;
		this.blockedWordsGroup.Text = "Blocked words";
		// 
		// blockedWordsBox
		// 
		this.blockedWordsBox.Name = "NotesBox";
		this.blockedWordsBox.TabIndex = 0;
		this.blockedWordsBox.Dock = DockStyle.Fill;
		// 
		// excludedWordsGroup
		// 
		this.excludedWordsGroup.Controls.Add(this.excludedWordsBox);
		this.excludedWordsGroup.Location = new Point(570, 6);
		this.excludedWordsGroup.Size = new Size(182, 192);
		this.excludedWordsGroup.Name = "groupSecurity";
		this.excludedWordsGroup.TabIndex = 3;
		this.excludedWordsGroup.Text = "Excluded words";
		// 
		// excludedWordsBox
		// 
		this.excludedWordsBox.Name = "ExcerptBox";
		this.excludedWordsBox.TabIndex = 0;
		this.excludedWordsBox.Dock = DockStyle.Fill;
		// 
		// blockedUrlsGroup
		// 
		this.blockedUrlsGroup.Controls.Add(this.blockedUrlsBox);
		this.blockedUrlsGroup.Location = new Point(6, 206);
		this.blockedUrlsGroup.Size = new Size(182, 192);
		this.blockedUrlsGroup.Name = "groupOptions";
		this.blockedUrlsGroup.TabIndex = 4;
		this.blockedUrlsGroup.Text = "Blocked URLs";
		// 
		// blockedUrlsBox
		// 
		this.blockedUrlsBox.Name = "SignatureBox";
		this.blockedUrlsBox.TabIndex = 0;
		this.blockedUrlsBox.Dock = DockStyle.Fill;
		// 
		// excludedEmailDomainsGroup
		// 
		this.excludedEmailDomainsGroup.Controls.Add(this.excludedEmailDomainsBox);
		this.excludedEmailDomainsGroup.Location = new Point(194, 206);
		this.excludedEmailDomainsGroup.Size = new Size(182, 192);
		this.excludedEmailDomainsGroup.Name = "groupFilter";
		this.excludedEmailDomainsGroup.TabIndex = 5;
		this.excludedEmailDomainsGroup.Text = "Excluded e-mail domains";
		// 
		// excludedEmailDomainsBox
		// 
		this.excludedEmailDomainsBox.Name = "OutputBox";
		this.excludedEmailDomainsBox.TabIndex = 0;
		this.excludedEmailDomainsBox.Dock = DockStyle.Fill;
		// 
		// emailKeywordsGroup
		// 
		this.emailKeywordsGroup.Controls.Add(this.emailKeywordsBox);
		this.emailKeywordsGroup.Location = new Point(382, 206);
		this.emailKeywordsGroup.Size = new Size(182, 192);
		this.emailKeywordsGroup.Name = "groupInclude";
		this.emailKeywordsGroup.TabIndex = 6;
		this.emailKeywordsGroup.Text = "E-mail keywords";
		// 
		// emailKeywordsBox
		// 
		this.emailKeywordsBox.Name = "LogBox";
		this.emailKeywordsBox.TabIndex = 0;
		this.emailKeywordsBox.Dock = DockStyle.Fill;
		// 
		// requiredEmailWordsGroup
		// 
		this.requiredEmailWordsGroup.Controls.Add(this.requiredEmailWordsBox);
		this.requiredEmailWordsGroup.Location = new Point(570, 206);
		this.requiredEmailWordsGroup.Size = new Size(182, 192);
		this.requiredEmailWordsGroup.Name = "groupExclude";
		this.requiredEmailWordsGroup.TabIndex = 7;
		this.requiredEmailWordsGroup.Text = "Required e-mail words";
		// 
		// requiredEmailWordsBox
		// 
		this.requiredEmailWordsBox.Name = "ReportBox";
		this.requiredEmailWordsBox.TabIndex = 0;
		this.requiredEmailWordsBox.Dock = DockStyle.Fill;
		// 
		// filterWordsMatchLabel
		// 
		this.filterWordsMatchLabel.Location = new Point(10, 415);
		this.filterWordsMatchLabel.Size = new Size(170, 17);
		this.filterWordsMatchLabel.Name = "labelDetailOne";
		this.filterWordsMatchLabel.TabIndex = 8;
		this.filterWordsMatchLabel.Text = "Filter words match:";
		// 
		// filterWordsMatchCombo
		// 
		this.filterWordsMatchCombo.Location = new Point(185, 412);
		this.filterWordsMatchCombo.Size = new Size(120, 21);
		this.filterWordsMatchCombo.Name = "comboMode";
		this.filterWordsMatchCombo.TabIndex = 9;
		this.filterWordsMatchCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.filterWordsMatchCombo.Items.AddRange(new object[] { "at the start", "at the end", "anywhere", "not at all" });
		this.filterWordsMatchCombo.SelectedIndex = 2;
		// 
		// emailKeywordsMatchLabel
		// 
		this.emailKeywordsMatchLabel.Location = new Point(320, 415);
		this.emailKeywordsMatchLabel.Size = new Size(170, 17);
		this.emailKeywordsMatchLabel.Name = "labelDetailTwo";
		this.emailKeywordsMatchLabel.TabIndex = 10;
		this.emailKeywordsMatchLabel.Text = "E-mail keywords match:";
		// 
		// emailKeywordsMatchCombo
		// 
		this.emailKeywordsMatchCombo.Location = new Point(495, 412);
		this.emailKeywordsMatchCombo.Size = new Size(120, 21);
		this.emailKeywordsMatchCombo.Name = "SourceCombo";
		this.emailKeywordsMatchCombo.TabIndex = 11;
		this.emailKeywordsMatchCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.emailKeywordsMatchCombo.Items.AddRange(new object[] { "at the start", "at the end", "anywhere", "not at all" });
		this.emailKeywordsMatchCombo.SelectedIndex = 2;
		// 
		// excludedDomainsMatchLabel
		// 
		this.excludedDomainsMatchLabel.Location = new Point(320, 445);
		this.excludedDomainsMatchLabel.Size = new Size(170, 17);
		this.excludedDomainsMatchLabel.Name = "labelDetailThree";
		this.excludedDomainsMatchLabel.TabIndex = 12;
		this.excludedDomainsMatchLabel.Text = "Excluded domains match:";
		// 
		// excludedDomainsMatchCombo
		// 
		this.excludedDomainsMatchCombo.Location = new Point(495, 442);
		this.excludedDomainsMatchCombo.Size = new Size(120, 21);
		this.excludedDomainsMatchCombo.Name = "ModeCombo";
		this.excludedDomainsMatchCombo.TabIndex = 13;
		this.excludedDomainsMatchCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.excludedDomainsMatchCombo.Items.AddRange(new object[] { "at the start", "at the end", "anywhere", "not at all" });
		this.excludedDomainsMatchCombo.SelectedIndex = 2;
		// 
		// extractionTab
		// 
		this.extractionTab.Controls.Add(this.extractPhonesCheck);
		this.extractionTab.Controls.Add(this.extractEmailsCheck);
		this.extractionTab.Controls.Add(this.landlineCheck);
		this.extractionTab.Controls.Add(this.landlineDigitsFromLabel);
		this.extractionTab.Controls.Add(this.minLandlineDigitsCombo);
		this.extractionTab.Controls.Add(this.landlineDigitsToLabel);
		this.extractionTab.Controls.Add(this.maxLandlineDigitsCombo);
		this.extractionTab.Controls.Add(this.mobileCheck);
		this.extractionTab.Controls.Add(this.mobileDigitsFromLabel);
		this.extractionTab.Controls.Add(this.minMobileDigitsCombo);
		this.extractionTab.Controls.Add(this.mobileDigitsToLabel);
		this.extractionTab.Controls.Add(this.maxMobileDigitsCombo);
		this.extractionTab.Controls.Add(this.allowExtraDigitCheck);
		this.extractionTab.Controls.Add(this.leadingZeroCheck);
		this.extractionTab.Controls.Add(this.requireFilterWordCheck);
		this.extractionTab.Controls.Add(this.maxHyphensLabel);
		this.extractionTab.Controls.Add(this.maxHyphensCombo);
		this.extractionTab.Controls.Add(this.maxDotsLabel);
		this.extractionTab.Controls.Add(this.maxDotsCombo);
		this.extractionTab.Controls.Add(this.maxSpacesLabel);
		this.extractionTab.Controls.Add(this.maxSpacesCombo);
		this.extractionTab.Controls.Add(this.maxCommasLabel);
		this.extractionTab.Controls.Add(this.maxCommasCombo);
		this.extractionTab.Controls.Add(this.sameDomainEmailsCheck);
		this.extractionTab.Controls.Add(this.verifyEmailDomainsCheck);
		this.extractionTab.Controls.Add(this.maxEmailUserLengthLabel);
		this.extractionTab.Controls.Add(this.maxEmailUserLengthBox);
		this.extractionTab.Controls.Add(this.maxEmailDomainLengthLabel);
		this.extractionTab.Controls.Add(this.maxEmailDomainLengthBox);
		this.extractionTab.Controls.Add(this.textLinksCheck);
		this.extractionTab.Controls.Add(this.numbersInLinksCheck);
		this.extractionTab.Controls.Add(this.officeFilesCheck);
		this.extractionTab.Controls.Add(this.hiddenValuesCheck);
		this.extractionTab.Controls.Add(this.phoneRemoveCssCheck);
		this.extractionTab.Controls.Add(this.phoneRemoveScriptsCheck);
		this.extractionTab.Controls.Add(this.phoneRemoveEntitiesCheck);
		this.extractionTab.Controls.Add(this.emailRemoveCssCheck);
		this.extractionTab.Controls.Add(this.emailRemoveScriptsCheck);
		this.extractionTab.Name = "tabOptions";
		this.extractionTab.TabIndex = 2;
		this.extractionTab.Text = "Extraction";
		this.extractionTab.UseVisualStyleBackColor = true;
		// 
		// extractPhonesCheck
		// 
		this.extractPhonesCheck.Location = new Point(10, 12);
		this.extractPhonesCheck.Size = new Size(360, 20);
		this.extractPhonesCheck.Name = "checkOptionOne";
		this.extractPhonesCheck.TabIndex = 0;
		this.extractPhonesCheck.Text = "Extract phone numbers";
		this.extractPhonesCheck.Checked = true;
		// 
		// extractEmailsCheck
		// 
		this.extractEmailsCheck.Location = new Point(10, 36);
		this.extractEmailsCheck.Size = new Size(360, 20);
		this.extractEmailsCheck.Name = "ShowTitleCheck";
		this.extractEmailsCheck.TabIndex = 1;
		this.extractEmailsCheck.Text = "Extract e-mail addresses and links";
		this.extractEmailsCheck.Checked = true;
		// 
		// landlineCheck
		// 
		this.landlineCheck.Location = new Point(10, 66);
		this.landlineCheck.Size = new Size(150, 20);
		this.landlineCheck.Name = "checkOptionThree";
		this.landlineCheck.TabIndex = 2;
		this.landlineCheck.Text = "Landline numbers";
		this.landlineCheck.Checked = true;
		// 
		// landlineDigitsFromLabel
		// 
		this.landlineDigitsFromLabel.Location = new Point(165, 69);
		this.landlineDigitsFromLabel.Size = new Size(80, 17);
		this.landlineDigitsFromLabel.Name = "labelDetailFour";
		this.landlineDigitsFromLabel.TabIndex = 3;
		this.landlineDigitsFromLabel.Text = "digits from";
		// 
		// minLandlineDigitsCombo
		// 
		this.minLandlineDigitsCombo.Location = new Point(250, 66);
		this.minLandlineDigitsCombo.Size = new Size(50, 21);
		this.minLandlineDigitsCombo.Name = "ImageWidthCombo";
		this.minLandlineDigitsCombo.TabIndex = 4;
		this.minLandlineDigitsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.minLandlineDigitsCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.minLandlineDigitsCombo.SelectedIndex = 4;
		// 
		// landlineDigitsToLabel
		// 
		this.landlineDigitsToLabel.Location = new Point(305, 69);
		this.landlineDigitsToLabel.Size = new Size(20, 17);
		this.landlineDigitsToLabel.Name = "labelDetailFive";
		this.landlineDigitsToLabel.TabIndex = 5;
		this.landlineDigitsToLabel.Text = "to";
		// 
		// maxLandlineDigitsCombo
		// 
		this.maxLandlineDigitsCombo.Location = new Point(330, 66);
		this.maxLandlineDigitsCombo.Size = new Size(50, 21);
		this.maxLandlineDigitsCombo.Name = "ImageHeightCombo";
		this.maxLandlineDigitsCombo.TabIndex = 6;
		this.maxLandlineDigitsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.maxLandlineDigitsCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.maxLandlineDigitsCombo.SelectedIndex = 9;
		// 
		// mobileCheck
		// 
		this.mobileCheck.Location = new Point(10, 94);
		this.mobileCheck.Size = new Size(150, 20);
		this.mobileCheck.Name = "checkOptionFour";
		this.mobileCheck.TabIndex = 7;
		this.mobileCheck.Text = "Mobile numbers";
		this.mobileCheck.Checked = true;
		// 
		// mobileDigitsFromLabel
		// 
		this.mobileDigitsFromLabel.Location = new Point(165, 97);
		this.mobileDigitsFromLabel.Size = new Size(80, 17);
		this.mobileDigitsFromLabel.Name = "labelList";
		this.mobileDigitsFromLabel.TabIndex = 8;
		this.mobileDigitsFromLabel.Text = "digits from";
		// 
		// minMobileDigitsCombo
		// 
		this.minMobileDigitsCombo.Location = new Point(250, 94);
		this.minMobileDigitsCombo.Size = new Size(50, 21);
		this.minMobileDigitsCombo.Name = "ThumbWidthCombo";
		this.minMobileDigitsCombo.TabIndex = 9;
		this.minMobileDigitsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.minMobileDigitsCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.minMobileDigitsCombo.SelectedIndex = 4;
		// 
		// mobileDigitsToLabel
		// 
		this.mobileDigitsToLabel.Location = new Point(305, 97);
		this.mobileDigitsToLabel.Size = new Size(20, 17);
		this.mobileDigitsToLabel.Name = "labelListTwo";
		this.mobileDigitsToLabel.TabIndex = 10;
		this.mobileDigitsToLabel.Text = "to";
		// 
		// maxMobileDigitsCombo
		// 
		this.maxMobileDigitsCombo.Location = new Point(330, 94);
		this.maxMobileDigitsCombo.Size = new Size(50, 21);
		this.maxMobileDigitsCombo.Name = "ThumbHeightCombo";
		this.maxMobileDigitsCombo.TabIndex = 11;
		this.maxMobileDigitsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.maxMobileDigitsCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.maxMobileDigitsCombo.SelectedIndex = 10;
		// 
		// allowExtraDigitCheck
		// 
		this.allowExtraDigitCheck.Location = new Point(10, 124);
		this.allowExtraDigitCheck.Size = new Size(360, 20);
		this.allowExtraDigitCheck.Name = "checkOptionFive";
		this.allowExtraDigitCheck.TabIndex = 12;
		this.allowExtraDigitCheck.Text = "Allow one more digit";
		// 
		// leadingZeroCheck
		// 
		this.leadingZeroCheck.Location = new Point(10, 148);
		this.leadingZeroCheck.Size = new Size(360, 20);
		this.leadingZeroCheck.Name = "checkOptionSix";
		this.leadingZeroCheck.TabIndex = 13;
		this.leadingZeroCheck.Text = "Only numbers that begin with 0";
		// 
		// requireFilterWordCheck
		// 
		this.requireFilterWordCheck.Location = new Point(10, 172);
		this.requireFilterWordCheck.Size = new Size(360, 20);
		this.requireFilterWordCheck.Name = "checkOptionSeven";
		this.requireFilterWordCheck.TabIndex = 14;
		this.requireFilterWordCheck.Text = "Keep only numbers next to a filter word";
		// 
		// maxHyphensLabel
		// 
		this.maxHyphensLabel.Location = new Point(10, 205);
		this.maxHyphensLabel.Size = new Size(240, 17);
		this.maxHyphensLabel.Name = "labelListThree";
		this.maxHyphensLabel.TabIndex = 15;
		this.maxHyphensLabel.Text = "Hyphens in a number at most:";
		// 
		// maxHyphensCombo
		// 
		this.maxHyphensCombo.Location = new Point(255, 202);
		this.maxHyphensCombo.Size = new Size(50, 21);
		this.maxHyphensCombo.Name = "QualityCombo";
		this.maxHyphensCombo.TabIndex = 16;
		this.maxHyphensCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.maxHyphensCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.maxHyphensCombo.SelectedIndex = 3;
		// 
		// maxDotsLabel
		// 
		this.maxDotsLabel.Location = new Point(10, 233);
		this.maxDotsLabel.Size = new Size(240, 17);
		this.maxDotsLabel.Name = "labelListFour";
		this.maxDotsLabel.TabIndex = 17;
		this.maxDotsLabel.Text = "Dots in a number at most:";
		// 
		// maxDotsCombo
		// 
		this.maxDotsCombo.Location = new Point(255, 230);
		this.maxDotsCombo.Size = new Size(50, 21);
		this.maxDotsCombo.Name = "LevelCombo";
		this.maxDotsCombo.TabIndex = 18;
		this.maxDotsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.maxDotsCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.maxDotsCombo.SelectedIndex = 3;
		// 
		// maxSpacesLabel
		// 
		this.maxSpacesLabel.Location = new Point(10, 261);
		this.maxSpacesLabel.Size = new Size(240, 17);
		this.maxSpacesLabel.Name = "labelListFive";
		this.maxSpacesLabel.TabIndex = 19;
		this.maxSpacesLabel.Text = "Spaces in a number at most:";
		// 
		// maxSpacesCombo
		// 
		this.maxSpacesCombo.Location = new Point(255, 258);
		this.maxSpacesCombo.Size = new Size(50, 21);
		this.maxSpacesCombo.Name = "PriorityCombo";
		this.maxSpacesCombo.TabIndex = 20;
		this.maxSpacesCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.maxSpacesCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.maxSpacesCombo.SelectedIndex = 4;
		// 
		// maxCommasLabel
		// 
		this.maxCommasLabel.Location = new Point(10, 289);
		this.maxCommasLabel.Size = new Size(240, 17);
		this.maxCommasLabel.Name = "labelListSix";
		this.maxCommasLabel.TabIndex = 21;
		this.maxCommasLabel.Text = "Commas in a number at most:";
		// 
		// maxCommasCombo
		// 
		this.maxCommasCombo.Location = new Point(255, 286);
		this.maxCommasCombo.Size = new Size(50, 21);
		this.maxCommasCombo.Name = "comboSettingTwo";
		this.maxCommasCombo.TabIndex = 22;
		this.maxCommasCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.maxCommasCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.maxCommasCombo.SelectedIndex = 0;
		// 
		// sameDomainEmailsCheck
		// 
		this.sameDomainEmailsCheck.Location = new Point(390, 12);
		this.sameDomainEmailsCheck.Size = new Size(360, 20);
		this.sameDomainEmailsCheck.Name = "AllowMultipleCheck";
		this.sameDomainEmailsCheck.TabIndex = 23;
		this.sameDomainEmailsCheck.Text = "E-mail domain must match the page's host";
		// 
		// verifyEmailDomainsCheck
		// 
		this.verifyEmailDomainsCheck.Location = new Point(390, 36);
		this.verifyEmailDomainsCheck.Size = new Size(360, 20);
		this.verifyEmailDomainsCheck.Name = "MinimizedCheck";
		this.verifyEmailDomainsCheck.TabIndex = 24;
		this.verifyEmailDomainsCheck.Text = "Check each e-mail domain before adding it";
		// 
		// maxEmailUserLengthLabel
		// 
		this.maxEmailUserLengthLabel.Location = new Point(390, 67);
		this.maxEmailUserLengthLabel.Size = new Size(280, 17);
		this.maxEmailUserLengthLabel.Name = "labelListSeven";
		this.maxEmailUserLengthLabel.TabIndex = 25;
		this.maxEmailUserLengthLabel.Text = "Characters before @ at most (0: no limit):";
		// 
		// maxEmailUserLengthBox
		// 
		this.maxEmailUserLengthBox.Location = new Point(675, 64);
		this.maxEmailUserLengthBox.Size = new Size(60, 20);
		this.maxEmailUserLengthBox.Name = "ColumnsBox";
		this.maxEmailUserLengthBox.TabIndex = 26;
		this.maxEmailUserLengthBox.Text = "0";
		// 
		// maxEmailDomainLengthLabel
		// 
		this.maxEmailDomainLengthLabel.Location = new Point(390, 95);
		this.maxEmailDomainLengthLabel.Size = new Size(280, 17);
		this.maxEmailDomainLengthLabel.Name = "labelListEight";
		this.maxEmailDomainLengthLabel.TabIndex = 27;
		this.maxEmailDomainLengthLabel.Text = "Characters after @ at most (0: no limit):";
		// 
		// maxEmailDomainLengthBox
		// 
		this.maxEmailDomainLengthBox.Location = new Point(675, 92);
		this.maxEmailDomainLengthBox.Size = new Size(60, 20);
		this.maxEmailDomainLengthBox.Name = "RowsBox";
		this.maxEmailDomainLengthBox.TabIndex = 28;
		this.maxEmailDomainLengthBox.Text = "0";
		// 
		// textLinksCheck
		// 
		this.textLinksCheck.Location = new Point(390, 124);
		this.textLinksCheck.Size = new Size(360, 20);
		this.textLinksCheck.Name = "DryRunCheck";
		this.textLinksCheck.TabIndex = 29;
		this.textLinksCheck.Text = "Find links written in the page text";
		// 
		// numbersInLinksCheck
		// 
		this.numbersInLinksCheck.Location = new Point(390, 148);
		this.numbersInLinksCheck.Size = new Size(360, 20);
		this.numbersInLinksCheck.Name = "LinkCheck";
		this.numbersInLinksCheck.TabIndex = 30;
		this.numbersInLinksCheck.Text = "Look for numbers in link addresses";
		// 
		// officeFilesCheck
		// 
		this.officeFilesCheck.Location = new Point(390, 172);
		this.officeFilesCheck.Size = new Size(360, 20);
		this.officeFilesCheck.Name = "checkExtrasTwo";
		this.officeFilesCheck.TabIndex = 31;
		this.officeFilesCheck.Text = "Download Word and Excel files";
		// 
		// hiddenValuesCheck
		// 
		this.hiddenValuesCheck.Location = new Point(390, 196);
		this.hiddenValuesCheck.Size = new Size(360, 20);
		this.hiddenValuesCheck.Name = "ShowHeaderCheck";
		this.hiddenValuesCheck.TabIndex = 32;
		this.hiddenValuesCheck.Text = "Read the values of hidden fields";
		// 
		// phoneRemoveCssCheck
		// 
		this.phoneRemoveCssCheck.Location = new Point(390, 226);
		this.phoneRemoveCssCheck.Size = new Size(360, 20);
		this.phoneRemoveCssCheck.Name = "ShowFooterCheck";
		this.phoneRemoveCssCheck.TabIndex = 33;
		this.phoneRemoveCssCheck.Text = "Phone search: remove styles";
		this.phoneRemoveCssCheck.Checked = true;
		// 
		// phoneRemoveScriptsCheck
		// 
		this.phoneRemoveScriptsCheck.Location = new Point(390, 250);
		this.phoneRemoveScriptsCheck.Size = new Size(360, 20);
		this.phoneRemoveScriptsCheck.Name = "VerboseCheck";
		this.phoneRemoveScriptsCheck.TabIndex = 34;
		this.phoneRemoveScriptsCheck.Text = "Phone search: remove scripts";
		this.phoneRemoveScriptsCheck.Checked = true;
		// 
		// phoneRemoveEntitiesCheck
		// 
		this.phoneRemoveEntitiesCheck.Location = new Point(390, 274);
		this.phoneRemoveEntitiesCheck.Size = new Size(360, 20);
		this.phoneRemoveEntitiesCheck.Name = "TrimCheck";
		this.phoneRemoveEntitiesCheck.TabIndex = 35;
		this.phoneRemoveEntitiesCheck.Text = "Phone search: remove HTML entities";
		this.phoneRemoveEntitiesCheck.Checked = true;
		// 
		// emailRemoveCssCheck
		// 
		this.emailRemoveCssCheck.Location = new Point(390, 298);
		this.emailRemoveCssCheck.Size = new Size(360, 20);
		this.emailRemoveCssCheck.Name = "ShowDetailsCheck";
		this.emailRemoveCssCheck.TabIndex = 36;
		this.emailRemoveCssCheck.Text = "E-mail search: remove styles";
		// 
		// emailRemoveScriptsCheck
		// 
		this.emailRemoveScriptsCheck.Location = new Point(390, 322);
		this.emailRemoveScriptsCheck.Size = new Size(360, 20);
		this.emailRemoveScriptsCheck.Name = "checkSettingTwentyFour";
		this.emailRemoveScriptsCheck.TabIndex = 37;
		this.emailRemoveScriptsCheck.Text = "E-mail search: remove scripts";
		// 
		// pagesTab
		// 
		this.pagesTab.Controls.Add(this.skipUrlsGroup);
		this.pagesTab.Controls.Add(this.pageKeywordsGroup);
		this.pagesTab.Controls.Add(this.rejectWordsGroup);
		this.pagesTab.Controls.Add(this.urlMustHaveGroup);
		this.pagesTab.Controls.Add(this.urlMustNotHaveGroup);
		this.pagesTab.Controls.Add(this.pageKeywordsInTextCheck);
		this.pagesTab.Controls.Add(this.pageKeywordsAllCheck);
		this.pagesTab.Controls.Add(this.rejectWordsInTitleCheck);
		this.pagesTab.Controls.Add(this.rejectWordsAllCheck);
		this.pagesTab.Controls.Add(this.onlyUrlsWithWordCheck);
		this.pagesTab.Name = "tabDetails";
		this.pagesTab.TabIndex = 3;
		this.pagesTab.Text = "Pages";
		this.pagesTab.UseVisualStyleBackColor = true;
		// 
		// skipUrlsGroup
		// 
		this.skipUrlsGroup.Controls.Add(this.skipUrlsBox);
		this.skipUrlsGroup.Location = new Point(6, 6);
		this.skipUrlsGroup.Size = new Size(244, 192);
		this.skipUrlsGroup.Name = "groupOptionsExtra";
		this.skipUrlsGroup.TabIndex = 0;
		this.skipUrlsGroup.Text = "URLs to skip (one a line)";
		// 
		// skipUrlsBox
		// 
		this.skipUrlsBox.Name = "TitleBox";
		this.skipUrlsBox.TabIndex = 0;
		this.skipUrlsBox.Dock = DockStyle.Fill;
		// 
		// pageKeywordsGroup
		// 
		this.pageKeywordsGroup.Controls.Add(this.pageKeywordsBox);
		this.pageKeywordsGroup.Location = new Point(256, 6);
		this.pageKeywordsGroup.Size = new Size(244, 192);
		this.pageKeywordsGroup.Name = "groupMisc";
		this.pageKeywordsGroup.TabIndex = 1;
		this.pageKeywordsGroup.Text = "Page keywords (one a line)";
		// 
		// pageKeywordsBox
		// 
		this.pageKeywordsBox.Name = "MainTextBox";
		this.pageKeywordsBox.TabIndex = 0;
		this.pageKeywordsBox.Dock = DockStyle.Fill;
		// 
		// rejectWordsGroup
		// 
		this.rejectWordsGroup.Controls.Add(this.rejectWordsBox);
		this.rejectWordsGroup.Location = new Point(506, 6);
		this.rejectWordsGroup.Size = new Size(244, 192);
		this.rejectWordsGroup.Name = "groupDetails";
		this.rejectWordsGroup.TabIndex = 2;
		this.rejectWordsGroup.Text = "Words that reject a page (one a line)";
		// 
		// rejectWordsBox
		// 
		this.rejectWordsBox.Name = "TargetBox";
		this.rejectWordsBox.TabIndex = 0;
		this.rejectWordsBox.Dock = DockStyle.Fill;
		// 
		// urlMustHaveGroup
		// 
		this.urlMustHaveGroup.Controls.Add(this.urlMustHaveBox);
		this.urlMustHaveGroup.Location = new Point(6, 206);
		this.urlMustHaveGroup.Size = new Size(244, 192);
		this.urlMustHaveGroup.Name = "groupDetailsExtra";
		this.urlMustHaveGroup.TabIndex = 3;
		this.urlMustHaveGroup.Text = "URL must contain one of (one a line)";
		// 
		// urlMustHaveBox
		// 
		this.urlMustHaveBox.Name = "SubjectBox";
		this.urlMustHaveBox.TabIndex = 0;
		this.urlMustHaveBox.Dock = DockStyle.Fill;
		// 
		// urlMustNotHaveGroup
		// 
		this.urlMustNotHaveGroup.Controls.Add(this.urlMustNotHaveBox);
		this.urlMustNotHaveGroup.Location = new Point(256, 206);
		this.urlMustNotHaveGroup.Size = new Size(244, 192);
		this.urlMustNotHaveGroup.Name = "groupDetailsThree";
		this.urlMustNotHaveGroup.TabIndex = 4;
		this.urlMustNotHaveGroup.Text = "URL must not contain any of (one a line)";
		// 
		// urlMustNotHaveBox
		// 
		this.urlMustNotHaveBox.Name = "DescriptionBox";
		this.urlMustNotHaveBox.TabIndex = 0;
		this.urlMustNotHaveBox.Dock = DockStyle.Fill;
		// 
		// pageKeywordsInTextCheck
		// 
		this.pageKeywordsInTextCheck.Location = new Point(510, 206);
		this.pageKeywordsInTextCheck.Size = new Size(245, 20);
		this.pageKeywordsInTextCheck.Name = "checkDetailThree";
		this.pageKeywordsInTextCheck.TabIndex = 5;
		this.pageKeywordsInTextCheck.Text = "Page keywords: look in the text";
		// 
		// pageKeywordsAllCheck
		// 
		this.pageKeywordsAllCheck.Location = new Point(510, 230);
		this.pageKeywordsAllCheck.Size = new Size(245, 20);
		this.pageKeywordsAllCheck.Name = "checkDetailFour";
		this.pageKeywordsAllCheck.TabIndex = 6;
		this.pageKeywordsAllCheck.Text = "Page keywords: all must appear";
		// 
		// rejectWordsInTitleCheck
		// 
		this.rejectWordsInTitleCheck.Location = new Point(510, 254);
		this.rejectWordsInTitleCheck.Size = new Size(245, 20);
		this.rejectWordsInTitleCheck.Name = "checkDetailFive";
		this.rejectWordsInTitleCheck.TabIndex = 7;
		this.rejectWordsInTitleCheck.Text = "Reject words: look in the title";
		// 
		// rejectWordsAllCheck
		// 
		this.rejectWordsAllCheck.Location = new Point(510, 278);
		this.rejectWordsAllCheck.Size = new Size(245, 20);
		this.rejectWordsAllCheck.Name = "checkDetailSix";
		this.rejectWordsAllCheck.TabIndex = 8;
		this.rejectWordsAllCheck.Text = "Reject words: all must appear";
		// 
		// onlyUrlsWithWordCheck
		// 
		this.onlyUrlsWithWordCheck.Location = new Point(510, 302);
		this.onlyUrlsWithWordCheck.Size = new Size(245, 20);
		this.onlyUrlsWithWordCheck.Name = "RecursiveCheck";
		this.onlyUrlsWithWordCheck.TabIndex = 9;
		this.onlyUrlsWithWordCheck.Text = "Open only URLs with a word above";
		this.onlyUrlsWithWordCheck.AutoSize = false;
		// 
		// textRulesTab
		// 
		this.textRulesTab.Controls.Add(this.pageMustContainGroup);
		this.textRulesTab.Controls.Add(this.replacementsGroup);
		this.textRulesTab.Controls.Add(this.headerLinesGroup);
		this.textRulesTab.Controls.Add(this.requiredTermsGroup);
		this.textRulesTab.Controls.Add(this.optionalTermsGroup);
		this.textRulesTab.Controls.Add(this.mustContainInTitleCheck);
		this.textRulesTab.Controls.Add(this.mustContainAllCheck);
		this.textRulesTab.Name = "tabOutput";
		this.textRulesTab.TabIndex = 4;
		this.textRulesTab.Text = "Text rules";
		this.textRulesTab.UseVisualStyleBackColor = true;
		// 
		// pageMustContainGroup
		// 
		this.pageMustContainGroup.Controls.Add(this.pageMustContainBox);
		this.pageMustContainGroup.Location = new Point(6, 6);
		this.pageMustContainGroup.Size = new Size(244, 192);
		this.pageMustContainGroup.Name = "groupDetailsFour";
		this.pageMustContainGroup.TabIndex = 0;
		this.pageMustContainGroup.Text = "Page must contain (one a line)";
		// 
		// pageMustContainBox
		// 
		this.pageMustContainBox.Name = "PrefixBox";
		this.pageMustContainBox.TabIndex = 0;
		this.pageMustContainBox.Dock = DockStyle.Fill;
		// 
		// replacementsGroup
		// 
		this.replacementsGroup.Controls.Add(this.replacementsBox);
		this.replacementsGroup.Location = new Point(256, 6);
		this.replacementsGroup.Size = new Size(244, 192);
		this.replacementsGroup.Name = "groupDetailsFive";
		this.replacementsGroup.TabIndex = 1;
		this.replacementsGroup.Text = "Replacements (one a line)";
		// 
		// replacementsBox
		// 
		this.replacementsBox.Name = "SourceBox";
		this.replacementsBox.TabIndex = 0;
		this.replacementsBox.Dock = DockStyle.Fill;
		// 
		// headerLinesGroup
		// 
		this.headerLinesGroup.Controls.Add(this.headerLinesBox);
		this.headerLinesGroup.Location = new Point(506, 6);
		this.headerLinesGroup.Size = new Size(244, 192);
		this.headerLinesGroup.Name = "groupDetailsSix";
		this.headerLinesGroup.TabIndex = 2;
		this.headerLinesGroup.Text = "Header lines (one a line)";
		// 
		// headerLinesBox
		// 
		this.headerLinesBox.Name = "HeaderBox";
		this.headerLinesBox.TabIndex = 0;
		this.headerLinesBox.Dock = DockStyle.Fill;
		// 
		// requiredTermsGroup
		// 
		this.requiredTermsGroup.Controls.Add(this.requiredTermsBox);
		this.requiredTermsGroup.Location = new Point(6, 206);
		this.requiredTermsGroup.Size = new Size(244, 192);
		this.requiredTermsGroup.Name = "groupListActions";
		this.requiredTermsGroup.TabIndex = 3;
		this.requiredTermsGroup.Text = "Required terms (one a line)";
		// 
		// requiredTermsBox
		// 
		this.requiredTermsBox.Name = "ExpressionBox";
		this.requiredTermsBox.TabIndex = 0;
		this.requiredTermsBox.Dock = DockStyle.Fill;
		// 
		// optionalTermsGroup
		// 
		this.optionalTermsGroup.Controls.Add(this.optionalTermsBox);
		this.optionalTermsGroup.Location = new Point(256, 206);
		this.optionalTermsGroup.Size = new Size(244, 192);
		this.optionalTermsGroup.Name = "groupListEdit";
		this.optionalTermsGroup.TabIndex = 4;
		this.optionalTermsGroup.Text = "Optional terms (one a line)";
		// 
		// optionalTermsBox
		// 
		this.optionalTermsBox.Name = "FooterBox";
		this.optionalTermsBox.TabIndex = 0;
		this.optionalTermsBox.Dock = DockStyle.Fill;
		// 
		// mustContainInTitleCheck
		// 
		this.mustContainInTitleCheck.Location = new Point(510, 206);
		this.mustContainInTitleCheck.Size = new Size(245, 20);
		this.mustContainInTitleCheck.Name = "OverwriteCheck";
		this.mustContainInTitleCheck.TabIndex = 5;
		this.mustContainInTitleCheck.Text = "Must-contain: look in the title";
		this.mustContainInTitleCheck.CheckedChanged += this.OnMustContainInTitleChanged;
		// 
		// mustContainAllCheck
		// 
		this.mustContainAllCheck.Location = new Point(510, 230);
		this.mustContainAllCheck.Size = new Size(245, 20);
		this.mustContainAllCheck.Name = "PreserveTimeCheck";
		this.mustContainAllCheck.TabIndex = 6;
		this.mustContainAllCheck.Text = "Must-contain: all must appear";
		this.mustContainAllCheck.Enabled = false;
		// 
		// requestsTab
		// 
		this.requestsTab.Controls.Add(this.respectRobotsCheck);
		this.requestsTab.Controls.Add(this.ignoreRobotsIfRootDisallowedCheck);
		this.requestsTab.Controls.Add(this.metaNoFollowCheck);
		this.requestsTab.Controls.Add(this.xRobotsNoFollowCheck);
		this.requestsTab.Controls.Add(this.anchorNoFollowCheck);
		this.requestsTab.Controls.Add(this.sendCookiesCheck);
		this.requestsTab.Controls.Add(this.compressedResponsesCheck);
		this.requestsTab.Controls.Add(this.checkSslCheck);
		this.requestsTab.Controls.Add(this.retryFailedPagesCheck);
		this.requestsTab.Controls.Add(this.alwaysLoginCheck);
		this.requestsTab.Controls.Add(this.stopDomainCheck);
		this.requestsTab.Controls.Add(this.stopDomainResultsBox);
		this.requestsTab.Controls.Add(this.skipDomainCheck);
		this.requestsTab.Controls.Add(this.skipDomainFailuresBox);
		this.requestsTab.Controls.Add(this.adjustSearchDelayCheck);
		this.requestsTab.Controls.Add(this.searchDelayFromLabel);
		this.requestsTab.Controls.Add(this.searchDelayFromBox);
		this.requestsTab.Controls.Add(this.searchDelayToLabel);
		this.requestsTab.Controls.Add(this.searchDelayToBox);
		this.requestsTab.Controls.Add(this.searchDelayNoteLabel);
		this.requestsTab.Name = "tabAdvanced";
		this.requestsTab.TabIndex = 5;
		this.requestsTab.Text = "Requests";
		this.requestsTab.UseVisualStyleBackColor = true;
		// 
		// respectRobotsCheck
		// 
		this.respectRobotsCheck.Location = new Point(10, 12);
		this.respectRobotsCheck.Size = new Size(420, 20);
		this.respectRobotsCheck.Name = "ShowErrorsCheck";
		this.respectRobotsCheck.TabIndex = 0;
		this.respectRobotsCheck.Text = "Respect robots.txt";
		this.respectRobotsCheck.Checked = true;
		// 
		// ignoreRobotsIfRootDisallowedCheck
		// 
		this.ignoreRobotsIfRootDisallowedCheck.Location = new Point(10, 36);
		this.ignoreRobotsIfRootDisallowedCheck.Size = new Size(420, 20);
		this.ignoreRobotsIfRootDisallowedCheck.Name = "NotifyCheck";
		this.ignoreRobotsIfRootDisallowedCheck.TabIndex = 1;
		this.ignoreRobotsIfRootDisallowedCheck.Text = "Ignore robots.txt when it disallows the whole site";
		// 
		// metaNoFollowCheck
		// 
		this.metaNoFollowCheck.Location = new Point(10, 60);
		this.metaNoFollowCheck.Size = new Size(420, 20);
		this.metaNoFollowCheck.Name = "CaseSensitiveCheck";
		this.metaNoFollowCheck.TabIndex = 2;
		this.metaNoFollowCheck.Text = "Respect nofollow in meta robots tags";
		// 
		// xRobotsNoFollowCheck
		// 
		this.xRobotsNoFollowCheck.Location = new Point(10, 84);
		this.xRobotsNoFollowCheck.Size = new Size(420, 20);
		this.xRobotsNoFollowCheck.Name = "EncryptCheck";
		this.xRobotsNoFollowCheck.TabIndex = 3;
		this.xRobotsNoFollowCheck.Text = "Respect nofollow in X-Robots-Tag headers";
		// 
		// anchorNoFollowCheck
		// 
		this.anchorNoFollowCheck.Location = new Point(10, 108);
		this.anchorNoFollowCheck.Size = new Size(420, 20);
		this.anchorNoFollowCheck.Name = "checkExtrasOne";
		this.anchorNoFollowCheck.TabIndex = 4;
		this.anchorNoFollowCheck.Text = "Respect rel=nofollow on links";
		// 
		// sendCookiesCheck
		// 
		this.sendCookiesCheck.Location = new Point(10, 132);
		this.sendCookiesCheck.Size = new Size(420, 20);
		this.sendCookiesCheck.Name = "ConfirmDeleteCheck";
		this.sendCookiesCheck.TabIndex = 5;
		this.sendCookiesCheck.Text = "Send cookies";
		this.sendCookiesCheck.Checked = true;
		// 
		// compressedResponsesCheck
		// 
		this.compressedResponsesCheck.Location = new Point(10, 156);
		this.compressedResponsesCheck.Size = new Size(420, 20);
		this.compressedResponsesCheck.Name = "CompressCheck";
		this.compressedResponsesCheck.TabIndex = 6;
		this.compressedResponsesCheck.Text = "Accept compressed responses";
		this.compressedResponsesCheck.Checked = true;
		// 
		// checkSslCheck
		// 
		this.checkSslCheck.Location = new Point(10, 180);
		this.checkSslCheck.Size = new Size(420, 20);
		this.checkSslCheck.Name = "ValidateLinksCheck";
		this.checkSslCheck.TabIndex = 7;
		this.checkSslCheck.Text = "Check SSL certificates";
		// 
		// retryFailedPagesCheck
		// 
		this.retryFailedPagesCheck.Location = new Point(10, 204);
		this.retryFailedPagesCheck.Size = new Size(420, 20);
		this.retryFailedPagesCheck.Name = "ShowStatsCheck";
		this.retryFailedPagesCheck.TabIndex = 8;
		this.retryFailedPagesCheck.Text = "Retry failed pages and ask to keep results";
		this.retryFailedPagesCheck.Checked = true;
		// 
		// alwaysLoginCheck
		// 
		this.alwaysLoginCheck.Location = new Point(10, 228);
		this.alwaysLoginCheck.Size = new Size(420, 20);
		this.alwaysLoginCheck.Name = "checkSettingTwentyFive";
		this.alwaysLoginCheck.TabIndex = 9;
		this.alwaysLoginCheck.Text = "Log in on every request (phone search: remove scripts)";
		// 
		// stopDomainCheck
		// 
		this.stopDomainCheck.Location = new Point(440, 12);
		this.stopDomainCheck.Size = new Size(240, 20);
		this.stopDomainCheck.Name = "UseBufferCheck";
		this.stopDomainCheck.TabIndex = 10;
		this.stopDomainCheck.Text = "Stop a domain after this many results:";
		this.stopDomainCheck.CheckedChanged += this.OnStopDomainChanged;
		// 
		// stopDomainResultsBox
		// 
		this.stopDomainResultsBox.Location = new Point(685, 12);
		this.stopDomainResultsBox.Size = new Size(60, 20);
		this.stopDomainResultsBox.Name = "BufferSizeBox";
		this.stopDomainResultsBox.TabIndex = 11;
		this.stopDomainResultsBox.Text = "10";
		this.stopDomainResultsBox.Enabled = false;
		// 
		// skipDomainCheck
		// 
		this.skipDomainCheck.Location = new Point(440, 40);
		this.skipDomainCheck.Size = new Size(240, 20);
		this.skipDomainCheck.Name = "KeepBackupCheck";
		this.skipDomainCheck.TabIndex = 12;
		this.skipDomainCheck.Text = "Skip a domain after this many failed pages:";
		this.skipDomainCheck.CheckedChanged += this.OnSkipDomainChanged;
		// 
		// skipDomainFailuresBox
		// 
		this.skipDomainFailuresBox.Location = new Point(685, 40);
		this.skipDomainFailuresBox.Size = new Size(60, 20);
		this.skipDomainFailuresBox.Name = "RetryBox";
		this.skipDomainFailuresBox.TabIndex = 13;
		this.skipDomainFailuresBox.Text = "5";
		this.skipDomainFailuresBox.Enabled = false;
		// 
		// adjustSearchDelayCheck
		// 
		this.adjustSearchDelayCheck.Location = new Point(440, 76);
		this.adjustSearchDelayCheck.Size = new Size(310, 20);
		this.adjustSearchDelayCheck.Name = "LoggingCheck";
		this.adjustSearchDelayCheck.TabIndex = 14;
		this.adjustSearchDelayCheck.Text = "Search engines: adjust the delay";
		this.adjustSearchDelayCheck.CheckedChanged += this.OnAdjustSearchDelayChanged;
		// 
		// searchDelayFromLabel
		// 
		this.searchDelayFromLabel.Location = new Point(440, 105);
		this.searchDelayFromLabel.Size = new Size(140, 17);
		this.searchDelayFromLabel.Name = "labelSettingFive";
		this.searchDelayFromLabel.TabIndex = 15;
		this.searchDelayFromLabel.Text = "Delay from (ms):";
		this.searchDelayFromLabel.Enabled = false;
		// 
		// searchDelayFromBox
		// 
		this.searchDelayFromBox.Location = new Point(585, 102);
		this.searchDelayFromBox.Size = new Size(70, 20);
		this.searchDelayFromBox.Name = "LowerLimitBox";
		this.searchDelayFromBox.TabIndex = 16;
		this.searchDelayFromBox.Text = "2000";
		this.searchDelayFromBox.Enabled = false;
		// 
		// searchDelayToLabel
		// 
		this.searchDelayToLabel.Location = new Point(440, 133);
		this.searchDelayToLabel.Size = new Size(140, 17);
		this.searchDelayToLabel.Name = "labelSettingSix";
		this.searchDelayToLabel.TabIndex = 17;
		this.searchDelayToLabel.Text = "Delay to (ms):";
		this.searchDelayToLabel.Enabled = false;
		// 
		// searchDelayToBox
		// 
		this.searchDelayToBox.Location = new Point(585, 130);
		this.searchDelayToBox.Size = new Size(70, 20);
		this.searchDelayToBox.Name = "UpperLimitBox";
		this.searchDelayToBox.TabIndex = 18;
		this.searchDelayToBox.Text = "5000";
		this.searchDelayToBox.Enabled = false;
		// 
		// searchDelayNoteLabel
		// 
		this.searchDelayNoteLabel.Location = new Point(440, 161);
		this.searchDelayNoteLabel.Size = new Size(310, 17);
		this.searchDelayNoteLabel.Name = "labelSettingSeven";
		this.searchDelayNoteLabel.TabIndex = 19;
		this.searchDelayNoteLabel.Text = "between two result pages";
		this.searchDelayNoteLabel.Enabled = false;
		// 
		// browserTab
		// 
		this.browserTab.Controls.Add(this.browserForSearchEnginesCheck);
		this.browserTab.Controls.Add(this.browserScrollSearchPagesCheck);
		this.browserTab.Controls.Add(this.browserForEverySiteCheck);
		this.browserTab.Controls.Add(this.browserPageLimitCheck);
		this.browserTab.Controls.Add(this.browserPageLimitLabel);
		this.browserTab.Controls.Add(this.browserPageLimitCombo);
		this.browserTab.Controls.Add(this.browserScrollPagesCheck);
		this.browserTab.Controls.Add(this.firstBrowserJobCheck);
		this.browserTab.Controls.Add(this.StripCommentsCheck);
		this.browserTab.Controls.Add(this.checkExtrasThree);
		this.browserTab.Controls.Add(this.checkExtrasFourteen);
		this.browserTab.Controls.Add(this.labelLimitThree);
		this.browserTab.Controls.Add(this.DelayBox);
		this.browserTab.Controls.Add(this.labelLimitFour);
		this.browserTab.Controls.Add(this.SortCombo);
		this.browserTab.Controls.Add(this.labelLimitOne);
		this.browserTab.Controls.Add(this.TimeoutBox);
		this.browserTab.Controls.Add(this.labelLimitTwo);
		this.browserTab.Controls.Add(this.ThreadsBox);
		this.browserTab.Name = "tabExtras";
		this.browserTab.TabIndex = 6;
		this.browserTab.Text = "Browser";
		this.browserTab.UseVisualStyleBackColor = true;
		// 
		// browserForSearchEnginesCheck
		// 
		this.browserForSearchEnginesCheck.Location = new Point(10, 12);
		this.browserForSearchEnginesCheck.Size = new Size(400, 20);
		this.browserForSearchEnginesCheck.Name = "ShowProgressCheck";
		this.browserForSearchEnginesCheck.TabIndex = 0;
		this.browserForSearchEnginesCheck.Text = "Use the browser for search engines";
		// 
		// browserScrollSearchPagesCheck
		// 
		this.browserScrollSearchPagesCheck.Location = new Point(10, 36);
		this.browserScrollSearchPagesCheck.Size = new Size(400, 20);
		this.browserScrollSearchPagesCheck.Name = "ReplaceCheck";
		this.browserScrollSearchPagesCheck.TabIndex = 1;
		this.browserScrollSearchPagesCheck.Text = "Scroll search-engine pages in the browser";
		// 
		// browserForEverySiteCheck
		// 
		this.browserForEverySiteCheck.Location = new Point(10, 60);
		this.browserForEverySiteCheck.Size = new Size(400, 20);
		this.browserForEverySiteCheck.Name = "UseHeaderCheck";
		this.browserForEverySiteCheck.TabIndex = 2;
		this.browserForEverySiteCheck.Text = "Use the browser for every site";
		// 
		// browserPageLimitCheck
		// 
		this.browserPageLimitCheck.Location = new Point(10, 92);
		this.browserPageLimitCheck.Size = new Size(240, 20);
		this.browserPageLimitCheck.Name = "AppendCheck";
		this.browserPageLimitCheck.TabIndex = 3;
		this.browserPageLimitCheck.Text = "Set the page limit of browser runs";
		this.browserPageLimitCheck.CheckedChanged += this.OnBrowserPageLimitChanged;
		// 
		// browserPageLimitLabel
		// 
		this.browserPageLimitLabel.Location = new Point(255, 95);
		this.browserPageLimitLabel.Size = new Size(70, 17);
		this.browserPageLimitLabel.Name = "labelExtrasFifteen";
		this.browserPageLimitLabel.TabIndex = 4;
		this.browserPageLimitLabel.Text = "Page limit:";
		// 
		// browserPageLimitCombo
		// 
		this.browserPageLimitCombo.Location = new Point(330, 92);
		this.browserPageLimitCombo.Size = new Size(60, 21);
		this.browserPageLimitCombo.Name = "StartIndexCombo";
		this.browserPageLimitCombo.TabIndex = 5;
		this.browserPageLimitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.browserPageLimitCombo.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50" });
		this.browserPageLimitCombo.SelectedIndex = 9;
		// 
		// browserScrollPagesCheck
		// 
		this.browserScrollPagesCheck.Location = new Point(30, 118);
		this.browserScrollPagesCheck.Size = new Size(380, 20);
		this.browserScrollPagesCheck.Name = "AppendOutputCheck";
		this.browserScrollPagesCheck.TabIndex = 6;
		this.browserScrollPagesCheck.Text = "Scroll whole pages in the browser";
		this.browserScrollPagesCheck.CheckedChanged += this.OnBrowserScrollPagesChanged;
		// 
		// firstBrowserJobCheck
		// 
		this.firstBrowserJobCheck.Location = new Point(10, 142);
		this.firstBrowserJobCheck.Size = new Size(400, 20);
		this.firstBrowserJobCheck.Name = "SkipHeaderCheck";
		this.firstBrowserJobCheck.TabIndex = 7;
		this.firstBrowserJobCheck.Text = "Start with the first browser job";
		this.firstBrowserJobCheck.Checked = true;
		this.firstBrowserJobCheck.CheckedChanged += this.OnFirstBrowserJobChanged;
		// 
		// StripCommentsCheck
		// 
		this.StripCommentsCheck.Location = new Point(30, 166);
		this.StripCommentsCheck.Size = new Size(300, 20);
		this.StripCommentsCheck.Name = "StripCommentsCheck";
		this.StripCommentsCheck.TabIndex = 8;
		this.StripCommentsCheck.Text = "";
		this.StripCommentsCheck.Visible = false;
		// 
		// checkExtrasThree
		// 
		this.checkExtrasThree.Location = new Point(30, 166);
		this.checkExtrasThree.Size = new Size(300, 20);
		this.checkExtrasThree.Name = "checkExtrasThree";
		this.checkExtrasThree.TabIndex = 9;
		this.checkExtrasThree.Text = "";
		this.checkExtrasThree.Visible = false;
		this.checkExtrasThree.CheckedChanged += this.SyncVisibility;
		// 
		// checkExtrasFourteen
		// 
		this.checkExtrasFourteen.Location = new Point(30, 166);
		this.checkExtrasFourteen.Size = new Size(300, 20);
		this.checkExtrasFourteen.Name = "checkExtrasFourteen";
		this.checkExtrasFourteen.TabIndex = 10;
		this.checkExtrasFourteen.Text = "";
		this.checkExtrasFourteen.Visible = false;
		// 
		// labelLimitThree
		// 
		this.labelLimitThree.Location = new Point(10, 166);
		this.labelLimitThree.Size = new Size(10, 17);
		this.labelLimitThree.Name = "labelLimitThree";
		this.labelLimitThree.TabIndex = 11;
		this.labelLimitThree.Text = "";
		this.labelLimitThree.Visible = false;
		// 
		// DelayBox
		// 
		this.DelayBox.Location = new Point(10, 166);
		this.DelayBox.Size = new Size(10, 20);
		this.DelayBox.Name = "DelayBox";
		this.DelayBox.TabIndex = 12;
		this.DelayBox.Text = "";
		this.DelayBox.Visible = false;
		// 
		// labelLimitFour
		// 
		this.labelLimitFour.Location = new Point(10, 166);
		this.labelLimitFour.Size = new Size(10, 17);
		this.labelLimitFour.Name = "labelLimitFour";
		this.labelLimitFour.TabIndex = 13;
		this.labelLimitFour.Text = "";
		this.labelLimitFour.Visible = false;
		// 
		// SortCombo
		// 
		this.SortCombo.Location = new Point(10, 166);
		this.SortCombo.Size = new Size(10, 21);
		this.SortCombo.Name = "SortCombo";
		this.SortCombo.TabIndex = 14;
		this.SortCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.SortCombo.Items.AddRange(new object[] {  });
		this.SortCombo.Visible = false;
		// 
		// labelLimitOne
		// 
		this.labelLimitOne.Location = new Point(10, 166);
		this.labelLimitOne.Size = new Size(10, 17);
		this.labelLimitOne.Name = "labelLimitOne";
		this.labelLimitOne.TabIndex = 15;
		this.labelLimitOne.Text = "";
		this.labelLimitOne.Visible = false;
		// 
		// TimeoutBox
		// 
		this.TimeoutBox.Location = new Point(10, 166);
		this.TimeoutBox.Size = new Size(10, 20);
		this.TimeoutBox.Name = "TimeoutBox";
		this.TimeoutBox.TabIndex = 16;
		this.TimeoutBox.Text = "";
		this.TimeoutBox.Visible = false;
		// 
		// labelLimitTwo
		// 
		this.labelLimitTwo.Location = new Point(10, 166);
		this.labelLimitTwo.Size = new Size(10, 17);
		this.labelLimitTwo.Name = "labelLimitTwo";
		this.labelLimitTwo.TabIndex = 17;
		this.labelLimitTwo.Text = "";
		this.labelLimitTwo.Visible = false;
		// 
		// ThreadsBox
		// 
		this.ThreadsBox.Location = new Point(10, 166);
		this.ThreadsBox.Size = new Size(10, 20);
		this.ThreadsBox.Name = "ThreadsBox";
		this.ThreadsBox.TabIndex = 18;
		this.ThreadsBox.Text = "";
		this.ThreadsBox.Visible = false;
		// 
		// proxiesTab
		// 
		this.proxiesTab.Controls.Add(this.useProxiesCheck);
		this.proxiesTab.Controls.Add(this.proxyList);
		this.proxiesTab.Controls.Add(this.importProxiesButton);
		this.proxiesTab.Controls.Add(this.testProxiesButton);
		this.proxiesTab.Controls.Add(this.proxyTestStatusLabel);
		this.proxiesTab.Controls.Add(this.proxyTestUrlLabel);
		this.proxiesTab.Controls.Add(this.proxyTestUrlBox);
		this.proxiesTab.Controls.Add(this.proxyHostLabel);
		this.proxiesTab.Controls.Add(this.proxyHostBox);
		this.proxiesTab.Controls.Add(this.proxyPortLabel);
		this.proxiesTab.Controls.Add(this.proxyPortBox);
		this.proxiesTab.Controls.Add(this.proxyUserLabel);
		this.proxiesTab.Controls.Add(this.proxyUserBox);
		this.proxiesTab.Controls.Add(this.proxyPasswordLabel);
		this.proxiesTab.Controls.Add(this.proxyPasswordBox);
		this.proxiesTab.Controls.Add(this.clearProxyInputsButton);
		this.proxiesTab.Name = "tabSettings";
		this.proxiesTab.TabIndex = 7;
		this.proxiesTab.Text = "Proxies";
		this.proxiesTab.UseVisualStyleBackColor = true;
		// 
		// useProxiesCheck
		// 
		this.useProxiesCheck.Location = new Point(10, 8);
		this.useProxiesCheck.Size = new Size(300, 20);
		this.useProxiesCheck.Name = "checkSettingTwelve";
		this.useProxiesCheck.TabIndex = 0;
		this.useProxiesCheck.Text = "Use the ticked proxies";
		// 
		// proxyList
		// 
		this.proxyList.Location = new Point(10, 34);
		this.proxyList.Size = new Size(740, 300);
		this.proxyList.Name = "FilterList";
		this.proxyList.TabIndex = 1;
		this.proxyList.CheckBoxes = true;
		this.proxyList.FullRowSelect = true;
		this.proxyList.OwnerDraw = true;
		this.proxyList.View = View.Details;
		this.proxyList.Columns.Add("", 24);
		this.proxyList.Columns.Add("Host", 200);
		this.proxyList.Columns.Add("Type", 80);
		this.proxyList.Columns.Add("Port", 70);
		this.proxyList.Columns.Add("User", 150);
		this.proxyList.Columns.Add("Password", 150);
		this.proxyList.DrawColumnHeader += this.DrawHeaderCheckBox;
		this.proxyList.DrawItem += this.DrawItemDefault;
		this.proxyList.DrawSubItem += this.DrawSubItemDefault;
		this.proxyList.ColumnClick += this.ToggleAllProxies;
		this.proxyList.ItemChecked += this.RefreshProxyList;
		// 
		// importProxiesButton
		// 
		this.importProxiesButton.Location = new Point(10, 342);
		this.importProxiesButton.Size = new Size(150, 26);
		this.importProxiesButton.Name = "buttonSettingFour";
		this.importProxiesButton.TabIndex = 2;
		this.importProxiesButton.Text = "Import (type:host:port)";
		this.importProxiesButton.Click += this.ImportProxies;
		// 
		// testProxiesButton
		// 
		this.testProxiesButton.Location = new Point(170, 342);
		this.testProxiesButton.Size = new Size(120, 26);
		this.testProxiesButton.Name = "buttonSettingFive";
		this.testProxiesButton.TabIndex = 3;
		this.testProxiesButton.Text = "Test the ticked";
		this.testProxiesButton.Click += this.StartProxyTest;
		// 
		// proxyTestStatusLabel
		// 
		this.proxyTestStatusLabel.Location = new Point(300, 347);
		this.proxyTestStatusLabel.Size = new Size(450, 17);
		this.proxyTestStatusLabel.Name = "labelSettingTwentySix";
		this.proxyTestStatusLabel.TabIndex = 4;
		this.proxyTestStatusLabel.Text = "";
		this.proxyTestStatusLabel.Visible = false;
		// 
		// proxyTestUrlLabel
		// 
		this.proxyTestUrlLabel.Location = new Point(10, 381);
		this.proxyTestUrlLabel.Size = new Size(100, 17);
		this.proxyTestUrlLabel.Name = "labelListNine";
		this.proxyTestUrlLabel.TabIndex = 5;
		this.proxyTestUrlLabel.Text = "Test address:";
		// 
		// proxyTestUrlBox
		// 
		this.proxyTestUrlBox.Location = new Point(115, 378);
		this.proxyTestUrlBox.Size = new Size(300, 20);
		this.proxyTestUrlBox.Name = "textSettingSixteen";
		this.proxyTestUrlBox.TabIndex = 6;
		this.proxyTestUrlBox.Text = "http://example.com/";
		// 
		// proxyHostLabel
		// 
		this.proxyHostLabel.Location = new Point(10, 415);
		this.proxyHostLabel.Size = new Size(65, 17);
		this.proxyHostLabel.Name = "labelListTen";
		this.proxyHostLabel.TabIndex = 7;
		this.proxyHostLabel.Text = "Host:";
		// 
		// proxyHostBox
		// 
		this.proxyHostBox.Location = new Point(75, 412);
		this.proxyHostBox.Size = new Size(120, 20);
		this.proxyHostBox.Name = "HostInput";
		this.proxyHostBox.TabIndex = 8;
		this.proxyHostBox.Text = "";
		// 
		// proxyPortLabel
		// 
		this.proxyPortLabel.Location = new Point(205, 415);
		this.proxyPortLabel.Size = new Size(65, 17);
		this.proxyPortLabel.Name = "labelListEleven";
		this.proxyPortLabel.TabIndex = 9;
		this.proxyPortLabel.Text = "Port:";
		// 
		// proxyPortBox
		// 
		this.proxyPortBox.Location = new Point(270, 412);
		this.proxyPortBox.Size = new Size(60, 20);
		this.proxyPortBox.Name = "CountInput";
		this.proxyPortBox.TabIndex = 10;
		this.proxyPortBox.Text = "";
		// 
		// proxyUserLabel
		// 
		this.proxyUserLabel.Location = new Point(340, 415);
		this.proxyUserLabel.Size = new Size(65, 17);
		this.proxyUserLabel.Name = "labelListTwelve";
		this.proxyUserLabel.TabIndex = 11;
		this.proxyUserLabel.Text = "User:";
		// 
		// proxyUserBox
		// 
		this.proxyUserBox.Location = new Point(405, 412);
		this.proxyUserBox.Size = new Size(90, 20);
		this.proxyUserBox.Name = "PathInput";
		this.proxyUserBox.TabIndex = 12;
		this.proxyUserBox.Text = "";
		// 
		// proxyPasswordLabel
		// 
		this.proxyPasswordLabel.Location = new Point(505, 415);
		this.proxyPasswordLabel.Size = new Size(65, 17);
		this.proxyPasswordLabel.Name = "labelSettingOne";
		this.proxyPasswordLabel.TabIndex = 13;
		this.proxyPasswordLabel.Text = "Password:";
		// 
		// proxyPasswordBox
		// 
		this.proxyPasswordBox.Location = new Point(570, 412);
		this.proxyPasswordBox.Size = new Size(90, 20);
		this.proxyPasswordBox.Name = "AgentInput";
		this.proxyPasswordBox.TabIndex = 14;
		this.proxyPasswordBox.Text = "";
		// 
		// clearProxyInputsButton
		// 
		this.clearProxyInputsButton.Location = new Point(670, 409);
		this.clearProxyInputsButton.Size = new Size(70, 26);
		this.clearProxyInputsButton.Name = "buttonSettingThree";
		this.clearProxyInputsButton.TabIndex = 15;
		this.clearProxyInputsButton.Text = "Clear";
		this.clearProxyInputsButton.Click += this.ClearProxyInputs;
		// 
		// listsTab
		// 
		this.listsTab.Controls.Add(this.datePatternsGroup);
		this.listsTab.Controls.Add(this.entriesGroup);
		this.listsTab.Controls.Add(this.restoreDefaultsButton);
		this.listsTab.Controls.Add(this.saveListsButton);
		this.listsTab.Controls.Add(this.fontButton);
		this.listsTab.Name = "tabList";
		this.listsTab.TabIndex = 8;
		this.listsTab.Text = "Lists";
		this.listsTab.UseVisualStyleBackColor = true;
		// 
		// datePatternsGroup
		// 
		this.datePatternsGroup.Controls.Add(this.datePatternList);
		this.datePatternsGroup.Controls.Add(this.datePatternBox);
		this.datePatternsGroup.Controls.Add(this.addDatePatternsButton);
		this.datePatternsGroup.Controls.Add(this.editDatePatternsButton);
		this.datePatternsGroup.Controls.Add(this.deleteDatePatternsButton);
		this.datePatternsGroup.Location = new Point(6, 6);
		this.datePatternsGroup.Size = new Size(372, 420);
		this.datePatternsGroup.Name = "groupListNotes";
		this.datePatternsGroup.TabIndex = 0;
		this.datePatternsGroup.Text = "Date patterns (ticked ones are not taken for numbers)";
		// 
		// datePatternList
		// 
		this.datePatternList.Location = new Point(8, 20);
		this.datePatternList.Size = new Size(356, 220);
		this.datePatternList.Name = "listExtras";
		this.datePatternList.TabIndex = 0;
		this.datePatternList.CheckBoxes = true;
		this.datePatternList.FullRowSelect = true;
		this.datePatternList.View = View.Details;
		this.datePatternList.HeaderStyle = ColumnHeaderStyle.None;
		this.datePatternList.Columns.Add("", 330);
		// 
		// datePatternBox
		// 
		this.datePatternBox.Location = new Point(8, 248);
		this.datePatternBox.Size = new Size(356, 120);
		this.datePatternBox.Name = "textExtrasTwo";
		this.datePatternBox.TabIndex = 1;
		this.datePatternBox.Text = "";
		this.datePatternBox.Multiline = true;
		this.datePatternBox.ScrollBars = ScrollBars.Vertical;
		// 
		// addDatePatternsButton
		// 
		this.addDatePatternsButton.Location = new Point(8, 376);
		this.addDatePatternsButton.Size = new Size(110, 26);
		this.addDatePatternsButton.Name = "buttonExtrasOne";
		this.addDatePatternsButton.TabIndex = 2;
		this.addDatePatternsButton.Text = "Add / change";
		this.addDatePatternsButton.Click += this.AddDatePatterns;
		// 
		// editDatePatternsButton
		// 
		this.editDatePatternsButton.Location = new Point(126, 376);
		this.editDatePatternsButton.Size = new Size(110, 26);
		this.editDatePatternsButton.Name = "buttonExtrasTwo";
		this.editDatePatternsButton.TabIndex = 3;
		this.editDatePatternsButton.Text = "Edit the ticked";
		this.editDatePatternsButton.Click += this.EditCheckedDatePatterns;
		// 
		// deleteDatePatternsButton
		// 
		this.deleteDatePatternsButton.Location = new Point(244, 376);
		this.deleteDatePatternsButton.Size = new Size(120, 26);
		this.deleteDatePatternsButton.Name = "buttonExtrasThree";
		this.deleteDatePatternsButton.TabIndex = 4;
		this.deleteDatePatternsButton.Text = "Delete selected";
		this.deleteDatePatternsButton.Click += this.DeleteSelectedDatePatterns;
		// 
		// entriesGroup
		// 
		this.entriesGroup.Controls.Add(this.entryList);
		this.entriesGroup.Controls.Add(this.entryNameLabel);
		this.entriesGroup.Controls.Add(this.entryNameBox);
		this.entriesGroup.Controls.Add(this.entryValuesBox);
		this.entriesGroup.Controls.Add(this.saveEntryButton);
		this.entriesGroup.Controls.Add(this.deleteEntriesButton);
		this.entriesGroup.Location = new Point(384, 6);
		this.entriesGroup.Size = new Size(370, 420);
		this.entriesGroup.Name = "groupListOther";
		this.entriesGroup.TabIndex = 1;
		this.entriesGroup.Text = "Named entries";
		// 
		// entryList
		// 
		this.entryList.Location = new Point(8, 20);
		this.entryList.Size = new Size(354, 220);
		this.entryList.Name = "ConfigList";
		this.entryList.TabIndex = 0;
		this.entryList.FullRowSelect = true;
		this.entryList.View = View.Details;
		this.entryList.Columns.Add("Name", 120);
		this.entryList.Columns.Add("Value", 214);
		this.entryList.SelectedIndexChanged += this.LoadSelectedEntry;
		this.entryList.SizeChanged += this.ResizeEntryColumns;
		// 
		// entryNameLabel
		// 
		this.entryNameLabel.Location = new Point(8, 251);
		this.entryNameLabel.Size = new Size(50, 17);
		this.entryNameLabel.Name = "labelSettingTwo";
		this.entryNameLabel.TabIndex = 1;
		this.entryNameLabel.Text = "Name:";
		// 
		// entryNameBox
		// 
		this.entryNameBox.Location = new Point(60, 248);
		this.entryNameBox.Size = new Size(302, 20);
		this.entryNameBox.Name = "textLimitFour";
		this.entryNameBox.TabIndex = 2;
		this.entryNameBox.Text = "";
		// 
		// entryValuesBox
		// 
		this.entryValuesBox.Location = new Point(8, 274);
		this.entryValuesBox.Size = new Size(354, 94);
		this.entryValuesBox.Name = "textExtras";
		this.entryValuesBox.TabIndex = 3;
		this.entryValuesBox.Text = "";
		this.entryValuesBox.Multiline = true;
		this.entryValuesBox.ScrollBars = ScrollBars.Vertical;
		// 
		// saveEntryButton
		// 
		this.saveEntryButton.Location = new Point(8, 376);
		this.saveEntryButton.Size = new Size(110, 26);
		this.saveEntryButton.Name = "buttonLimitOne";
		this.saveEntryButton.TabIndex = 4;
		this.saveEntryButton.Text = "Save entry";
		this.saveEntryButton.Click += this.SaveEntry;
		// 
		// deleteEntriesButton
		// 
		this.deleteEntriesButton.Location = new Point(126, 376);
		this.deleteEntriesButton.Size = new Size(120, 26);
		this.deleteEntriesButton.Name = "buttonLimitTwo";
		this.deleteEntriesButton.TabIndex = 5;
		this.deleteEntriesButton.Text = "Delete selected";
		this.deleteEntriesButton.Click += this.DeleteSelectedEntries;
		// 
		// restoreDefaultsButton
		// 
		this.restoreDefaultsButton.Location = new Point(6, 434);
		this.restoreDefaultsButton.Size = new Size(150, 26);
		this.restoreDefaultsButton.Name = "buttonExtrasFour";
		this.restoreDefaultsButton.TabIndex = 2;
		this.restoreDefaultsButton.Text = "Restore default lists";
		this.restoreDefaultsButton.Click += this.RestoreDefaultLists;
		// 
		// saveListsButton
		// 
		this.saveListsButton.Location = new Point(164, 434);
		this.saveListsButton.Size = new Size(110, 26);
		this.saveListsButton.Name = "buttonExtrasFive";
		this.saveListsButton.TabIndex = 3;
		this.saveListsButton.Text = "Save lists";
		this.saveListsButton.Click += this.OnSaveListsClick;
		// 
		// fontButton
		// 
		this.fontButton.Location = new Point(282, 434);
		this.fontButton.Size = new Size(90, 26);
		this.fontButton.Name = "buttonExtrasSix";
		this.fontButton.TabIndex = 4;
		this.fontButton.Text = "Font...";
		this.fontButton.Click += this.OnChooseFontClick;
		// 
		// okButton
		// 
		this.okButton.Location = new Point(588, 544);
		this.okButton.Size = new Size(90, 26);
		this.okButton.Name = "buttonApply";
		this.okButton.TabIndex = 1;
		this.okButton.Text = "OK";
		this.okButton.Click += this.AcceptOptions;
		// 
		// cancelButton
		// 
		this.cancelButton.Location = new Point(684, 544);
		this.cancelButton.Size = new Size(90, 26);
		this.cancelButton.Name = "buttonReset";
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.DialogResult = DialogResult.Cancel;
		// 
		// SettingsForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new Size(780, 580);
		this.Controls.Add(this.MainTabs);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SettingsForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Options";
		this.Load += this.LoadSavedFont;
		this.VisibleChanged += this.LoadOptions;
		this.entriesGroup.ResumeLayout(false);
		this.entriesGroup.PerformLayout();
		this.datePatternsGroup.ResumeLayout(false);
		this.datePatternsGroup.PerformLayout();
		this.listsTab.ResumeLayout(false);
		this.listsTab.PerformLayout();
		this.proxiesTab.ResumeLayout(false);
		this.proxiesTab.PerformLayout();
		this.browserTab.ResumeLayout(false);
		this.browserTab.PerformLayout();
		this.requestsTab.ResumeLayout(false);
		this.requestsTab.PerformLayout();
		this.optionalTermsGroup.ResumeLayout(false);
		this.optionalTermsGroup.PerformLayout();
		this.requiredTermsGroup.ResumeLayout(false);
		this.requiredTermsGroup.PerformLayout();
		this.headerLinesGroup.ResumeLayout(false);
		this.headerLinesGroup.PerformLayout();
		this.replacementsGroup.ResumeLayout(false);
		this.replacementsGroup.PerformLayout();
		this.pageMustContainGroup.ResumeLayout(false);
		this.pageMustContainGroup.PerformLayout();
		this.textRulesTab.ResumeLayout(false);
		this.textRulesTab.PerformLayout();
		this.urlMustNotHaveGroup.ResumeLayout(false);
		this.urlMustNotHaveGroup.PerformLayout();
		this.urlMustHaveGroup.ResumeLayout(false);
		this.urlMustHaveGroup.PerformLayout();
		this.rejectWordsGroup.ResumeLayout(false);
		this.rejectWordsGroup.PerformLayout();
		this.pageKeywordsGroup.ResumeLayout(false);
		this.pageKeywordsGroup.PerformLayout();
		this.skipUrlsGroup.ResumeLayout(false);
		this.skipUrlsGroup.PerformLayout();
		this.pagesTab.ResumeLayout(false);
		this.pagesTab.PerformLayout();
		this.extractionTab.ResumeLayout(false);
		this.extractionTab.PerformLayout();
		this.requiredEmailWordsGroup.ResumeLayout(false);
		this.requiredEmailWordsGroup.PerformLayout();
		this.emailKeywordsGroup.ResumeLayout(false);
		this.emailKeywordsGroup.PerformLayout();
		this.excludedEmailDomainsGroup.ResumeLayout(false);
		this.excludedEmailDomainsGroup.PerformLayout();
		this.blockedUrlsGroup.ResumeLayout(false);
		this.blockedUrlsGroup.PerformLayout();
		this.excludedWordsGroup.ResumeLayout(false);
		this.excludedWordsGroup.PerformLayout();
		this.blockedWordsGroup.ResumeLayout(false);
		this.blockedWordsGroup.PerformLayout();
		this.excludedTermsGroup.ResumeLayout(false);
		this.excludedTermsGroup.PerformLayout();
		this.filterWordsGroup.ResumeLayout(false);
		this.filterWordsGroup.PerformLayout();
		this.filtersTab.ResumeLayout(false);
		this.filtersTab.PerformLayout();
		this.crawlTab.ResumeLayout(false);
		this.crawlTab.PerformLayout();
		this.MainTabs.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
