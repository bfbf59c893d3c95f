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
		this.tabGeneral = new TabPage();
		this.labelOutput = new System.Windows.Forms.Label();
		this.MinSizeBox = new TextBox();
		this.labelMode = new System.Windows.Forms.Label();
		this.MinAgeBox = new TextBox();
		this.labelPriority = new System.Windows.Forms.Label();
		this.MaxSizeBox = new TextBox();
		this.labelLevel = new System.Windows.Forms.Label();
		this.MaxAgeBox = new TextBox();
		this.labelTarget = new System.Windows.Forms.Label();
		this.MarginLeftBox = new TextBox();
		this.labelFilter = new System.Windows.Forms.Label();
		this.MarginTopBox = new TextBox();
		this.labelSort = new System.Windows.Forms.Label();
		this.MarginRightBox = new TextBox();
		this.labelFieldTwo = new System.Windows.Forms.Label();
		this.MarginBottomBox = new TextBox();
		this.labelFieldThree = new System.Windows.Forms.Label();
		this.RetryTimeoutBox = new TextBox();
		this.labelFieldFour = new System.Windows.Forms.Label();
		this.textFieldThree = new TextBox();
		this.labelFieldFive = new System.Windows.Forms.Label();
		this.AgentCombo = new ComboBox();
		this.RotateCheckBox = new CheckBox();
		this.labelFieldSix = new System.Windows.Forms.Label();
		this.textFieldOne = new TextBox();
		this.labelFieldSeven = new System.Windows.Forms.Label();
		this.textFieldTwo = new TextBox();
		this.labelFieldEight = new System.Windows.Forms.Label();
		this.textFieldFive = new TextBox();
		this.labelFieldNine = new System.Windows.Forms.Label();
		this.textFieldSix = new TextBox();
		this.SyncCheck = new CheckBox();
		this.checkExtrasSeven = new CheckBox();
		this.KeepOnTopCheck = new CheckBox();
		this.checkExtrasFive = new CheckBox();
		this.tabFilters = new TabPage();
		this.groupGeneral = new GroupBox();
		this.ProfileBox = new RichTextBox();
		this.groupNetwork = new GroupBox();
		this.SuffixBox = new RichTextBox();
		this.groupLogging = new GroupBox();
		this.NotesBox = new RichTextBox();
		this.groupSecurity = new GroupBox();
		this.ExcerptBox = new RichTextBox();
		this.groupOptions = new GroupBox();
		this.SignatureBox = new RichTextBox();
		this.groupFilter = new GroupBox();
		this.OutputBox = new RichTextBox();
		this.groupInclude = new GroupBox();
		this.LogBox = new RichTextBox();
		this.groupExclude = new GroupBox();
		this.ReportBox = new RichTextBox();
		this.labelDetailOne = new System.Windows.Forms.Label();
		this.comboMode = new ComboBox();
		this.labelDetailTwo = new System.Windows.Forms.Label();
		this.SourceCombo = new ComboBox();
		this.labelDetailThree = new System.Windows.Forms.Label();
		this.ModeCombo = new ComboBox();
		this.tabOptions = new TabPage();
		this.checkOptionOne = new CheckBox();
		this.ShowTitleCheck = new CheckBox();
		this.checkOptionThree = new CheckBox();
		this.labelDetailFour = new System.Windows.Forms.Label();
		this.ImageWidthCombo = new ComboBox();
		this.labelDetailFive = new System.Windows.Forms.Label();
		this.ImageHeightCombo = new ComboBox();
		this.checkOptionFour = new CheckBox();
		this.labelList = new System.Windows.Forms.Label();
		this.ThumbWidthCombo = new ComboBox();
		this.labelListTwo = new System.Windows.Forms.Label();
		this.ThumbHeightCombo = new ComboBox();
		this.checkOptionFive = new CheckBox();
		this.checkOptionSix = new CheckBox();
		this.checkOptionSeven = new CheckBox();
		this.labelListThree = new System.Windows.Forms.Label();
		this.QualityCombo = new ComboBox();
		this.labelListFour = new System.Windows.Forms.Label();
		this.LevelCombo = new ComboBox();
		this.labelListFive = new System.Windows.Forms.Label();
		this.PriorityCombo = new ComboBox();
		this.labelListSix = new System.Windows.Forms.Label();
		this.comboSettingTwo = new ComboBox();
		this.AllowMultipleCheck = new CheckBox();
		this.MinimizedCheck = new CheckBox();
		this.labelListSeven = new System.Windows.Forms.Label();
		this.ColumnsBox = new TextBox();
		this.labelListEight = new System.Windows.Forms.Label();
		this.RowsBox = new TextBox();
		this.DryRunCheck = new CheckBox();
		this.LinkCheck = new CheckBox();
		this.checkExtrasTwo = new CheckBox();
		this.ShowHeaderCheck = new CheckBox();
		this.ShowFooterCheck = new CheckBox();
		this.VerboseCheck = new CheckBox();
		this.TrimCheck = new CheckBox();
		this.ShowDetailsCheck = new CheckBox();
		this.checkSettingTwentyFour = new CheckBox();
		this.tabDetails = new TabPage();
		this.groupOptionsExtra = new GroupBox();
		this.TitleBox = new RichTextBox();
		this.groupMisc = new GroupBox();
		this.MainTextBox = new RichTextBox();
		this.groupDetails = new GroupBox();
		this.TargetBox = new RichTextBox();
		this.groupDetailsExtra = new GroupBox();
		this.SubjectBox = new RichTextBox();
		this.groupDetailsThree = new GroupBox();
		this.DescriptionBox = new RichTextBox();
		this.checkDetailThree = new CheckBox();
		this.checkDetailFour = new CheckBox();
		this.checkDetailFive = new CheckBox();
		this.checkDetailSix = new CheckBox();
		this.RecursiveCheck = new CheckBox();
		this.tabOutput = new TabPage();
		this.groupDetailsFour = new GroupBox();
		this.PrefixBox = new RichTextBox();
		this.groupDetailsFive = new GroupBox();
		this.SourceBox = new RichTextBox();
		this.groupDetailsSix = new GroupBox();
		this.HeaderBox = new RichTextBox();
		this.groupListActions = new GroupBox();
		this.ExpressionBox = new RichTextBox();
		this.groupListEdit = new GroupBox();
		this.FooterBox = new RichTextBox();
		this.OverwriteCheck = new CheckBox();
		this.PreserveTimeCheck = new CheckBox();
		this.tabAdvanced = new TabPage();
		this.ShowErrorsCheck = new CheckBox();
		this.NotifyCheck = new CheckBox();
		this.CaseSensitiveCheck = new CheckBox();
		this.EncryptCheck = new CheckBox();
		this.checkExtrasOne = new CheckBox();
		this.ConfirmDeleteCheck = new CheckBox();
		this.CompressCheck = new CheckBox();
		this.ValidateLinksCheck = new CheckBox();
		this.ShowStatsCheck = new CheckBox();
		this.checkSettingTwentyFive = new CheckBox();
		this.UseBufferCheck = new CheckBox();
		this.BufferSizeBox = new TextBox();
		this.KeepBackupCheck = new CheckBox();
		this.RetryBox = new TextBox();
		this.LoggingCheck = new CheckBox();
		this.labelSettingFive = new System.Windows.Forms.Label();
		this.LowerLimitBox = new TextBox();
		this.labelSettingSix = new System.Windows.Forms.Label();
		this.UpperLimitBox = new TextBox();
		this.labelSettingSeven = new System.Windows.Forms.Label();
		this.tabExtras = new TabPage();
		this.ShowProgressCheck = new CheckBox();
		this.ReplaceCheck = new CheckBox();
		this.UseHeaderCheck = new CheckBox();
		this.AppendCheck = new CheckBox();
		this.labelExtrasFifteen = new System.Windows.Forms.Label();
		this.StartIndexCombo = new ComboBox();
		this.AppendOutputCheck = new CheckBox();
		this.SkipHeaderCheck = new CheckBox();
		this.StripCommentsCheck = new CheckBox();
		this.checkExtrasThree = new CheckBox();
		this.checkExtrasFourteen = new CheckBox();
		this.labelLimitThree = new System.Windows.Forms.Label();
		this.DelayBox = new TextBox();
		this.labelLimitFour = new System.Windows.Forms.Label();
		this.SortCombo = new ComboBox();
		this.labelLimitOne = new System.Windows.Forms.Label();
		this.TimeoutBox = new TextBox();
		this.labelLimitTwo = new System.Windows.Forms.Label();
		this.ThreadsBox = new TextBox();
		this.tabSettings = new TabPage();
		this.checkSettingTwelve = new CheckBox();
		this.FilterList = new ListView();
		this.buttonSettingFour = new Button();
		this.buttonSettingFive = new Button();
		this.labelSettingTwentySix = new System.Windows.Forms.Label();
		this.labelListNine = new System.Windows.Forms.Label();
		this.textSettingSixteen = new TextBox();
		this.labelListTen = new System.Windows.Forms.Label();
		this.HostInput = new TextBox();
		this.labelListEleven = new System.Windows.Forms.Label();
		this.CountInput = new TextBox();
		this.labelListTwelve = new System.Windows.Forms.Label();
		this.PathInput = new TextBox();
		this.labelSettingOne = new System.Windows.Forms.Label();
		this.AgentInput = new TextBox();
		this.buttonSettingThree = new Button();
		this.tabList = new TabPage();
		this.groupListNotes = new GroupBox();
		this.listExtras = new ListView();
		this.textExtrasTwo = new TextBox();
		this.buttonExtrasOne = new Button();
		this.buttonExtrasTwo = new Button();
		this.buttonExtrasThree = new Button();
		this.groupListOther = new GroupBox();
		this.ConfigList = new ListView();
		this.labelSettingTwo = new System.Windows.Forms.Label();
		this.textLimitFour = new TextBox();
		this.textExtras = new TextBox();
		this.buttonLimitOne = new Button();
		this.buttonLimitTwo = new Button();
		this.buttonExtrasFour = new Button();
		this.buttonExtrasFive = new Button();
		this.buttonExtrasSix = new Button();
		this.buttonApply = new Button();
		this.buttonReset = new Button();
		this.MainTabs.SuspendLayout();
		this.tabGeneral.SuspendLayout();
		this.tabFilters.SuspendLayout();
		this.groupGeneral.SuspendLayout();
		this.groupNetwork.SuspendLayout();
		this.groupLogging.SuspendLayout();
		this.groupSecurity.SuspendLayout();
		this.groupOptions.SuspendLayout();
		this.groupFilter.SuspendLayout();
		this.groupInclude.SuspendLayout();
		this.groupExclude.SuspendLayout();
		this.tabOptions.SuspendLayout();
		this.tabDetails.SuspendLayout();
		this.groupOptionsExtra.SuspendLayout();
		this.groupMisc.SuspendLayout();
		this.groupDetails.SuspendLayout();
		this.groupDetailsExtra.SuspendLayout();
		this.groupDetailsThree.SuspendLayout();
		this.tabOutput.SuspendLayout();
		this.groupDetailsFour.SuspendLayout();
		this.groupDetailsFive.SuspendLayout();
		this.groupDetailsSix.SuspendLayout();
		this.groupListActions.SuspendLayout();
		this.groupListEdit.SuspendLayout();
		this.tabAdvanced.SuspendLayout();
		this.tabExtras.SuspendLayout();
		this.tabSettings.SuspendLayout();
		this.tabList.SuspendLayout();
		this.groupListNotes.SuspendLayout();
		this.groupListOther.SuspendLayout();
		this.SuspendLayout();
		// 
		// MainTabs
		// 
		this.MainTabs.Controls.Add(this.tabGeneral);
		this.MainTabs.Controls.Add(this.tabFilters);
		this.MainTabs.Controls.Add(this.tabOptions);
		this.MainTabs.Controls.Add(this.tabDetails);
		this.MainTabs.Controls.Add(this.tabOutput);
		this.MainTabs.Controls.Add(this.tabAdvanced);
		this.MainTabs.Controls.Add(this.tabExtras);
		this.MainTabs.Controls.Add(this.tabSettings);
		this.MainTabs.Controls.Add(this.tabList);
		this.MainTabs.Location = new Point(6, 6);
		this.MainTabs.Size = new Size(768, 530);
		this.MainTabs.Name = "MainTabs";
		this.MainTabs.TabIndex = 0;
		// 
		// tabGeneral
		// 
		this.tabGeneral.Controls.Add(this.labelOutput);
		this.tabGeneral.Controls.Add(this.MinSizeBox);
		this.tabGeneral.Controls.Add(this.labelMode);
		this.tabGeneral.Controls.Add(this.MinAgeBox);
		this.tabGeneral.Controls.Add(this.labelPriority);
		this.tabGeneral.Controls.Add(this.MaxSizeBox);
		this.tabGeneral.Controls.Add(this.labelLevel);
		this.tabGeneral.Controls.Add(this.MaxAgeBox);
		this.tabGeneral.Controls.Add(this.labelTarget);
		this.tabGeneral.Controls.Add(this.MarginLeftBox);
		this.tabGeneral.Controls.Add(this.labelFilter);
		this.tabGeneral.Controls.Add(this.MarginTopBox);
		this.tabGeneral.Controls.Add(this.labelSort);
		this.tabGeneral.Controls.Add(this.MarginRightBox);
		this.tabGeneral.Controls.Add(this.labelFieldTwo);
		this.tabGeneral.Controls.Add(this.MarginBottomBox);
		this.tabGeneral.Controls.Add(this.labelFieldThree);
		this.tabGeneral.Controls.Add(this.RetryTimeoutBox);
		this.tabGeneral.Controls.Add(this.labelFieldFour);
		this.tabGeneral.Controls.Add(this.textFieldThree);
		this.tabGeneral.Controls.Add(this.labelFieldFive);
		this.tabGeneral.Controls.Add(this.AgentCombo);
		this.tabGeneral.Controls.Add(this.RotateCheckBox);
		this.tabGeneral.Controls.Add(this.labelFieldSix);
		this.tabGeneral.Controls.Add(this.textFieldOne);
		this.tabGeneral.Controls.Add(this.labelFieldSeven);
		this.tabGeneral.Controls.Add(this.textFieldTwo);
		this.tabGeneral.Controls.Add(this.labelFieldEight);
		this.tabGeneral.Controls.Add(this.textFieldFive);
		this.tabGeneral.Controls.Add(this.labelFieldNine);
		this.tabGeneral.Controls.Add(this.textFieldSix);
		this.tabGeneral.Controls.Add(this.SyncCheck);
		this.tabGeneral.Controls.Add(this.checkExtrasSeven);
		this.tabGeneral.Controls.Add(this.KeepOnTopCheck);
		this.tabGeneral.Controls.Add(this.checkExtrasFive);
		this.tabGeneral.Name = "tabGeneral";
		this.tabGeneral.TabIndex = 0;
		this.tabGeneral.Text = "Crawl";
		this.tabGeneral.UseVisualStyleBackColor = true;
		// 
		// labelOutput
		// 
		this.labelOutput.Location = new Point(10, 19);
		this.labelOutput.Size = new Size(260, 17);
		this.labelOutput.Name = "labelOutput";
		this.labelOutput.TabIndex = 0;
		this.labelOutput.Text = "Pages to crawl at most (0: no limit):";
		// 
		// MinSizeBox
		// 
		this.MinSizeBox.Location = new Point(275, 16);
		this.MinSizeBox.Size = new Size(90, 20);
		this.MinSizeBox.Name = "MinSizeBox";
		this.MinSizeBox.TabIndex = 1;
		this.MinSizeBox.Text = "1000";
		// 
		// labelMode
		// 
		this.labelMode.Location = new Point(10, 49);
		this.labelMode.Size = new Size(260, 17);
		this.labelMode.Name = "labelMode";
		this.labelMode.TabIndex = 2;
		this.labelMode.Text = "Pages per domain at most (0: no limit):";
		// 
		// MinAgeBox
		// 
		this.MinAgeBox.Location = new Point(275, 46);
		this.MinAgeBox.Size = new Size(90, 20);
		this.MinAgeBox.Name = "MinAgeBox";
		this.MinAgeBox.TabIndex = 3;
		this.MinAgeBox.Text = "0";
		// 
		// labelPriority
		// 
		this.labelPriority.Location = new Point(10, 79);
		this.labelPriority.Size = new Size(260, 17);
		this.labelPriority.Name = "labelPriority";
		this.labelPriority.TabIndex = 4;
		this.labelPriority.Text = "Result pages per search engine:";
		// 
		// MaxSizeBox
		// 
		this.MaxSizeBox.Location = new Point(275, 76);
		this.MaxSizeBox.Size = new Size(90, 20);
		this.MaxSizeBox.Name = "MaxSizeBox";
		this.MaxSizeBox.TabIndex = 5;
		this.MaxSizeBox.Text = "10";
		// 
		// labelLevel
		// 
		this.labelLevel.Location = new Point(10, 109);
		this.labelLevel.Size = new Size(260, 17);
		this.labelLevel.Name = "labelLevel";
		this.labelLevel.TabIndex = 6;
		this.labelLevel.Text = "Delay between requests to a domain (ms):";
		// 
		// MaxAgeBox
		// 
		this.MaxAgeBox.Location = new Point(275, 106);
		this.MaxAgeBox.Size = new Size(90, 20);
		this.MaxAgeBox.Name = "MaxAgeBox";
		this.MaxAgeBox.TabIndex = 7;
		this.MaxAgeBox.Text = "1000";
		// 
		// labelTarget
		// 
		this.labelTarget.Location = new Point(10, 139);
		this.labelTarget.Size = new Size(260, 17);
		this.labelTarget.Name = "labelTarget";
		this.labelTarget.TabIndex = 8;
		this.labelTarget.Text = "Links per page at most (0: no limit):";
		// 
		// MarginLeftBox
		// 
		this.MarginLeftBox.Location = new Point(275, 136);
		this.MarginLeftBox.Size = new Size(90, 20);
		this.MarginLeftBox.Name = "MarginLeftBox";
		this.MarginLeftBox.TabIndex = 9;
		this.MarginLeftBox.Text = "0";
		// 
		// labelFilter
		// 
		this.labelFilter.Location = new Point(10, 169);
		this.labelFilter.Size = new Size(260, 17);
		this.labelFilter.Name = "labelFilter";
		this.labelFilter.TabIndex = 10;
		this.labelFilter.Text = "Connections per host:";
		// 
		// MarginTopBox
		// 
		this.MarginTopBox.Location = new Point(275, 166);
		this.MarginTopBox.Size = new Size(90, 20);
		this.MarginTopBox.Name = "MarginTopBox";
		this.MarginTopBox.TabIndex = 11;
		this.MarginTopBox.Text = "2";
		// 
		// labelSort
		// 
		this.labelSort.Location = new Point(10, 199);
		this.labelSort.Size = new Size(260, 17);
		this.labelSort.Name = "labelSort";
		this.labelSort.TabIndex = 12;
		this.labelSort.Text = "Memory in MB at most (0: no limit):";
		// 
		// MarginRightBox
		// 
		this.MarginRightBox.Location = new Point(275, 196);
		this.MarginRightBox.Size = new Size(90, 20);
		this.MarginRightBox.Name = "MarginRightBox";
		this.MarginRightBox.TabIndex = 13;
		this.MarginRightBox.Text = "0";
		// 
		// labelFieldTwo
		// 
		this.labelFieldTwo.Location = new Point(10, 229);
		this.labelFieldTwo.Size = new Size(260, 17);
		this.labelFieldTwo.Name = "labelFieldTwo";
		this.labelFieldTwo.TabIndex = 14;
		this.labelFieldTwo.Text = "Request timeout (seconds, below 300):";
		// 
		// MarginBottomBox
		// 
		this.MarginBottomBox.Location = new Point(275, 226);
		this.MarginBottomBox.Size = new Size(90, 20);
		this.MarginBottomBox.Name = "MarginBottomBox";
		this.MarginBottomBox.TabIndex = 15;
		this.MarginBottomBox.Text = "30";
		this.MarginBottomBox.TextChanged += this.ClampPortInput;
		// 
		// labelFieldThree
		// 
		this.labelFieldThree.Location = new Point(10, 259);
		this.labelFieldThree.Size = new Size(260, 17);
		this.labelFieldThree.Name = "labelFieldThree";
		this.labelFieldThree.TabIndex = 16;
		this.labelFieldThree.Text = "Save the results every (new rows):";
		// 
		// RetryTimeoutBox
		// 
		this.RetryTimeoutBox.Location = new Point(275, 256);
		this.RetryTimeoutBox.Size = new Size(90, 20);
		this.RetryTimeoutBox.Name = "RetryTimeoutBox";
		this.RetryTimeoutBox.TabIndex = 17;
		this.RetryTimeoutBox.Text = "50";
		// 
		// labelFieldFour
		// 
		this.labelFieldFour.Location = new Point(390, 16);
		this.labelFieldFour.Size = new Size(360, 17);
		this.labelFieldFour.Name = "labelFieldFour";
		this.labelFieldFour.TabIndex = 18;
		this.labelFieldFour.Text = "Content types to download (empty: the default list):";
		// 
		// textFieldThree
		// 
		this.textFieldThree.Location = new Point(390, 36);
		this.textFieldThree.Size = new Size(360, 20);
		this.textFieldThree.Name = "textFieldThree";
		this.textFieldThree.TabIndex = 19;
		this.textFieldThree.Text = "";
		// 
		// labelFieldFive
		// 
		this.labelFieldFive.Location = new Point(390, 66);
		this.labelFieldFive.Size = new Size(360, 17);
		this.labelFieldFive.Name = "labelFieldFive";
		this.labelFieldFive.TabIndex = 20;
		this.labelFieldFive.Text = "User agent:";
		// 
		// AgentCombo
		// 
		this.AgentCombo.Location = new Point(390, 86);
		this.AgentCombo.Size = new Size(360, 21);
		this.AgentCombo.Name = "AgentCombo";
		this.AgentCombo.TabIndex = 21;
		this.AgentCombo.Items.AddRange(new object[] { "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36", "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:121.0) Gecko/20100101 Firefox/121.0", "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36" });
		this.AgentCombo.SelectedIndex = 0;
		// 
		// RotateCheckBox
		// 
		this.RotateCheckBox.Location = new Point(390, 112);
		this.RotateCheckBox.Size = new Size(360, 20);
		this.RotateCheckBox.Name = "RotateCheckBox";
		this.RotateCheckBox.TabIndex = 22;
		this.RotateCheckBox.Text = "Change the user agent every 30 seconds";
		// 
		// labelFieldSix
		// 
		this.labelFieldSix.Location = new Point(390, 142);
		this.labelFieldSix.Size = new Size(360, 17);
		this.labelFieldSix.Name = "labelFieldSix";
		this.labelFieldSix.TabIndex = 23;
		this.labelFieldSix.Text = "Extra keywords or top-level domains (separated by !):";
		// 
		// textFieldOne
		// 
		this.textFieldOne.Location = new Point(390, 162);
		this.textFieldOne.Size = new Size(360, 20);
		this.textFieldOne.Name = "textFieldOne";
		this.textFieldOne.TabIndex = 24;
		this.textFieldOne.Text = "";
		// 
		// labelFieldSeven
		// 
		this.labelFieldSeven.Location = new Point(390, 192);
		this.labelFieldSeven.Size = new Size(360, 17);
		this.labelFieldSeven.Name = "labelFieldSeven";
		this.labelFieldSeven.TabIndex = 25;
		this.labelFieldSeven.Text = "Project name (written at the top of the log):";
		// 
		// textFieldTwo
		// 
		this.textFieldTwo.Location = new Point(390, 212);
		this.textFieldTwo.Size = new Size(360, 20);
		this.textFieldTwo.Name = "textFieldTwo";
		this.textFieldTwo.TabIndex = 26;
		this.textFieldTwo.Text = "";
		// 
		// labelFieldEight
		// 
		this.labelFieldEight.Location = new Point(390, 245);
		this.labelFieldEight.Size = new Size(110, 17);
		this.labelFieldEight.Name = "labelFieldEight";
		this.labelFieldEight.TabIndex = 27;
		this.labelFieldEight.Text = "Login user:";
		// 
		// textFieldFive
		// 
		this.textFieldFive.Location = new Point(505, 242);
		this.textFieldFive.Size = new Size(245, 20);
		this.textFieldFive.Name = "textFieldFive";
		this.textFieldFive.TabIndex = 28;
		this.textFieldFive.Text = "";
		// 
		// labelFieldNine
		// 
		this.labelFieldNine.Location = new Point(390, 273);
		this.labelFieldNine.Size = new Size(110, 17);
		this.labelFieldNine.Name = "labelFieldNine";
		this.labelFieldNine.TabIndex = 29;
		this.labelFieldNine.Text = "Login password:";
		// 
		// textFieldSix
		// 
		this.textFieldSix.Location = new Point(505, 270);
		this.textFieldSix.Size = new Size(245, 20);
		this.textFieldSix.Name = "textFieldSix";
		this.textFieldSix.TabIndex = 30;
		this.textFieldSix.Text = "";
		this.textFieldSix.PasswordChar = '*';
		// 
		// SyncCheck
		// 
		this.SyncCheck.Location = new Point(390, 304);
		this.SyncCheck.Size = new Size(360, 20);
		this.SyncCheck.Name = "SyncCheck";
		this.SyncCheck.TabIndex = 31;
		this.SyncCheck.Text = "Save the results while crawling";
		this.SyncCheck.Checked = true;
		// 
		// checkExtrasSeven
		// 
		this.checkExtrasSeven.Location = new Point(390, 328);
		this.checkExtrasSeven.Size = new Size(360, 20);
		this.checkExtrasSeven.Name = "checkExtrasSeven";
		this.checkExtrasSeven.TabIndex = 32;
		this.checkExtrasSeven.Text = "Keep the results on disk";
		this.checkExtrasSeven.Checked = true;
		// 
		// KeepOnTopCheck
		// 
		this.KeepOnTopCheck.Location = new Point(390, 352);
		this.KeepOnTopCheck.Size = new Size(360, 20);
		this.KeepOnTopCheck.Name = "KeepOnTopCheck";
		this.KeepOnTopCheck.TabIndex = 33;
		this.KeepOnTopCheck.Text = "Save the links found";
		// 
		// checkExtrasFive
		// 
		this.checkExtrasFive.Location = new Point(390, 376);
		this.checkExtrasFive.Size = new Size(360, 20);
		this.checkExtrasFive.Name = "checkExtrasFive";
		this.checkExtrasFive.TabIndex = 34;
		this.checkExtrasFive.Text = "Empty the preview file at each start";
		// 
		// tabFilters
		// 
		this.tabFilters.Controls.Add(this.groupGeneral);
		this.tabFilters.Controls.Add(this.groupNetwork);
		this.tabFilters.Controls.Add(this.groupLogging);
		this.tabFilters.Controls.Add(this.groupSecurity);
		this.tabFilters.Controls.Add(this.groupOptions);
		this.tabFilters.Controls.Add(this.groupFilter);
		this.tabFilters.Controls.Add(this.groupInclude);
		this.tabFilters.Controls.Add(this.groupExclude);
		this.tabFilters.Controls.Add(this.labelDetailOne);
		this.tabFilters.Controls.Add(this.comboMode);
		this.tabFilters.Controls.Add(this.labelDetailTwo);
		this.tabFilters.Controls.Add(this.SourceCombo);
		this.tabFilters.Controls.Add(this.labelDetailThree);
		this.tabFilters.Controls.Add(this.ModeCombo);
		this.tabFilters.Name = "tabFilters";
		this.tabFilters.TabIndex = 1;
		this.tabFilters.Text = "Filters";
		this.tabFilters.UseVisualStyleBackColor = true;
		// 
		// groupGeneral
		// 
		this.groupGeneral.Controls.Add(this.ProfileBox);
		this.groupGeneral.Location = new Point(6, 6);
		this.groupGeneral.Size = new Size(182, 192);
		this.groupGeneral.Name = "groupGeneral";
		this.groupGeneral.TabIndex = 0;
		this.groupGeneral.Text = "Filter words";
		// 
		// ProfileBox
		// 
		this.ProfileBox.Name = "ProfileBox";
		this.ProfileBox.TabIndex = 0;
		this.ProfileBox.Dock = DockStyle.Fill;
		// 
		// groupNetwork
		// 
		this.groupNetwork.Controls.Add(this.SuffixBox);
		this.groupNetwork.Location = new Point(194, 6);
		this.groupNetwork.Size = new Size(182, 192);
		this.groupNetwork.Name = "groupNetwork";
		this.groupNetwork.TabIndex = 1;
		this.groupNetwork.Text = "Excluded terms";
		// 
		// SuffixBox
		// 
		this.SuffixBox.Name = "SuffixBox";
		this.SuffixBox.TabIndex = 0;
		this.SuffixBox.Dock = DockStyle.Fill;
		// 
		// groupLogging
		// 
		this.groupLogging.Controls.Add(this.NotesBox);
		this.groupLogging.Location = new Point(382, 6);
		this.groupLogging.Size = new Size(182, 192);
		this.groupLogging.Name = "groupLogging";
		this.groupLogging.TabIndex = 2;
		this.groupLogging.Text = "Blocked words";
		// 
		// NotesBox
		// 
		this.NotesBox.Name = "NotesBox";
		this.NotesBox.TabIndex = 0;
		this.NotesBox.Dock = DockStyle.Fill;
		// 
		// groupSecurity
		// 
		this.groupSecurity.Controls.Add(this.ExcerptBox);
		this.groupSecurity.Location = new Point(570, 6);
		this.groupSecurity.Size = new Size(182, 192);
		this.groupSecurity.Name = "groupSecurity";
		this.groupSecurity.TabIndex = 3;
		this.groupSecurity.Text = "Excluded words";
		// 
		// ExcerptBox
		// 
		this.ExcerptBox.Name = "ExcerptBox";
		this.ExcerptBox.TabIndex = 0;
		this.ExcerptBox.Dock = DockStyle.Fill;
		// 
		// groupOptions
		// 
		this.groupOptions.Controls.Add(this.SignatureBox);
		this.groupOptions.Location = new Point(6, 206);
		this.groupOptions.Size = new Size(182, 192);
		this.groupOptions.Name = "groupOptions";
		this.groupOptions.TabIndex = 4;
		this.groupOptions.Text = "Blocked URLs";
		// 
		// SignatureBox
		// 
		this.SignatureBox.Name = "SignatureBox";
		this.SignatureBox.TabIndex = 0;
		this.SignatureBox.Dock = DockStyle.Fill;
		// 
		// groupFilter
		// 
		this.groupFilter.Controls.Add(this.OutputBox);
		this.groupFilter.Location = new Point(194, 206);
		this.groupFilter.Size = new Size(182, 192);
		this.groupFilter.Name = "groupFilter";
		this.groupFilter.TabIndex = 5;
		this.groupFilter.Text = "Excluded e-mail domains";
		// 
		// OutputBox
		// 
		this.OutputBox.Name = "OutputBox";
		this.OutputBox.TabIndex = 0;
		this.OutputBox.Dock = DockStyle.Fill;
		// 
		// groupInclude
		// 
		this.groupInclude.Controls.Add(this.LogBox);
		this.groupInclude.Location = new Point(382, 206);
		this.groupInclude.Size = new Size(182, 192);
		this.groupInclude.Name = "groupInclude";
		this.groupInclude.TabIndex = 6;
		this.groupInclude.Text = "E-mail keywords";
		// 
		// LogBox
		// 
		this.LogBox.Name = "LogBox";
		this.LogBox.TabIndex = 0;
		this.LogBox.Dock = DockStyle.Fill;
		// 
		// groupExclude
		// 
		this.groupExclude.Controls.Add(this.ReportBox);
		this.groupExclude.Location = new Point(570, 206);
		this.groupExclude.Size = new Size(182, 192);
		this.groupExclude.Name = "groupExclude";
		this.groupExclude.TabIndex = 7;
		this.groupExclude.Text = "Required e-mail words";
		// 
		// ReportBox
		// 
		this.ReportBox.Name = "ReportBox";
		this.ReportBox.TabIndex = 0;
		this.ReportBox.Dock = DockStyle.Fill;
		// 
		// labelDetailOne
		// 
		this.labelDetailOne.Location = new Point(10, 415);
		this.labelDetailOne.Size = new Size(170, 17);
		this.labelDetailOne.Name = "labelDetailOne";
		this.labelDetailOne.TabIndex = 8;
		this.labelDetailOne.Text = "Filter words match:";
		// 
		// comboMode
		// 
		this.comboMode.Location = new Point(185, 412);
		this.comboMode.Size = new Size(120, 21);
		this.comboMode.Name = "comboMode";
		this.comboMode.TabIndex = 9;
		this.comboMode.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboMode.Items.AddRange(new object[] { "at the start", "at the end", "anywhere", "not at all" });
		this.comboMode.SelectedIndex = 2;
		// 
		// labelDetailTwo
		// 
		this.labelDetailTwo.Location = new Point(320, 415);
		this.labelDetailTwo.Size = new Size(170, 17);
		this.labelDetailTwo.Name = "labelDetailTwo";
		this.labelDetailTwo.TabIndex = 10;
		this.labelDetailTwo.Text = "E-mail keywords match:";
		// 
		// SourceCombo
		// 
		this.SourceCombo.Location = new Point(495, 412);
		this.SourceCombo.Size = new Size(120, 21);
		this.SourceCombo.Name = "SourceCombo";
		this.SourceCombo.TabIndex = 11;
		this.SourceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.SourceCombo.Items.AddRange(new object[] { "at the start", "at the end", "anywhere", "not at all" });
		this.SourceCombo.SelectedIndex = 2;
		// 
		// labelDetailThree
		// 
		this.labelDetailThree.Location = new Point(320, 445);
		this.labelDetailThree.Size = new Size(170, 17);
		this.labelDetailThree.Name = "labelDetailThree";
		this.labelDetailThree.TabIndex = 12;
		this.labelDetailThree.Text = "Excluded domains match:";
		// 
		// ModeCombo
		// 
		this.ModeCombo.Location = new Point(495, 442);
		this.ModeCombo.Size = new Size(120, 21);
		this.ModeCombo.Name = "ModeCombo";
		this.ModeCombo.TabIndex = 13;
		this.ModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ModeCombo.Items.AddRange(new object[] { "at the start", "at the end", "anywhere", "not at all" });
		this.ModeCombo.SelectedIndex = 2;
		// 
		// tabOptions
		// 
		this.tabOptions.Controls.Add(this.checkOptionOne);
		this.tabOptions.Controls.Add(this.ShowTitleCheck);
		this.tabOptions.Controls.Add(this.checkOptionThree);
		this.tabOptions.Controls.Add(this.labelDetailFour);
		this.tabOptions.Controls.Add(this.ImageWidthCombo);
		this.tabOptions.Controls.Add(this.labelDetailFive);
		this.tabOptions.Controls.Add(this.ImageHeightCombo);
		this.tabOptions.Controls.Add(this.checkOptionFour);
		this.tabOptions.Controls.Add(this.labelList);
		this.tabOptions.Controls.Add(this.ThumbWidthCombo);
		this.tabOptions.Controls.Add(this.labelListTwo);
		this.tabOptions.Controls.Add(this.ThumbHeightCombo);
		this.tabOptions.Controls.Add(this.checkOptionFive);
		this.tabOptions.Controls.Add(this.checkOptionSix);
		this.tabOptions.Controls.Add(this.checkOptionSeven);
		this.tabOptions.Controls.Add(this.labelListThree);
		this.tabOptions.Controls.Add(this.QualityCombo);
		this.tabOptions.Controls.Add(this.labelListFour);
		this.tabOptions.Controls.Add(this.LevelCombo);
		this.tabOptions.Controls.Add(this.labelListFive);
		this.tabOptions.Controls.Add(this.PriorityCombo);
		this.tabOptions.Controls.Add(this.labelListSix);
		this.tabOptions.Controls.Add(this.comboSettingTwo);
		this.tabOptions.Controls.Add(this.AllowMultipleCheck);
		this.tabOptions.Controls.Add(this.MinimizedCheck);
		this.tabOptions.Controls.Add(this.labelListSeven);
		this.tabOptions.Controls.Add(this.ColumnsBox);
		this.tabOptions.Controls.Add(this.labelListEight);
		this.tabOptions.Controls.Add(this.RowsBox);
		this.tabOptions.Controls.Add(this.DryRunCheck);
		this.tabOptions.Controls.Add(this.LinkCheck);
		this.tabOptions.Controls.Add(this.checkExtrasTwo);
		this.tabOptions.Controls.Add(this.ShowHeaderCheck);
		this.tabOptions.Controls.Add(this.ShowFooterCheck);
		this.tabOptions.Controls.Add(this.VerboseCheck);
		this.tabOptions.Controls.Add(this.TrimCheck);
		this.tabOptions.Controls.Add(this.ShowDetailsCheck);
		this.tabOptions.Controls.Add(this.checkSettingTwentyFour);
		this.tabOptions.Name = "tabOptions";
		this.tabOptions.TabIndex = 2;
		this.tabOptions.Text = "Extraction";
		this.tabOptions.UseVisualStyleBackColor = true;
		// 
		// checkOptionOne
		// 
		this.checkOptionOne.Location = new Point(10, 12);
		this.checkOptionOne.Size = new Size(360, 20);
		this.checkOptionOne.Name = "checkOptionOne";
		this.checkOptionOne.TabIndex = 0;
		this.checkOptionOne.Text = "Extract phone numbers";
		this.checkOptionOne.Checked = true;
		// 
		// ShowTitleCheck
		// 
		this.ShowTitleCheck.Location = new Point(10, 36);
		this.ShowTitleCheck.Size = new Size(360, 20);
		this.ShowTitleCheck.Name = "ShowTitleCheck";
		this.ShowTitleCheck.TabIndex = 1;
		this.ShowTitleCheck.Text = "Extract e-mail addresses and links";
		this.ShowTitleCheck.Checked = true;
		// 
		// checkOptionThree
		// 
		this.checkOptionThree.Location = new Point(10, 66);
		this.checkOptionThree.Size = new Size(150, 20);
		this.checkOptionThree.Name = "checkOptionThree";
		this.checkOptionThree.TabIndex = 2;
		this.checkOptionThree.Text = "Landline numbers";
		this.checkOptionThree.Checked = true;
		// 
		// labelDetailFour
		// 
		this.labelDetailFour.Location = new Point(165, 69);
		this.labelDetailFour.Size = new Size(80, 17);
		this.labelDetailFour.Name = "labelDetailFour";
		this.labelDetailFour.TabIndex = 3;
		this.labelDetailFour.Text = "digits from";
		// 
		// ImageWidthCombo
		// 
		this.ImageWidthCombo.Location = new Point(250, 66);
		this.ImageWidthCombo.Size = new Size(50, 21);
		this.ImageWidthCombo.Name = "ImageWidthCombo";
		this.ImageWidthCombo.TabIndex = 4;
		this.ImageWidthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ImageWidthCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.ImageWidthCombo.SelectedIndex = 4;
		// 
		// labelDetailFive
		// 
		this.labelDetailFive.Location = new Point(305, 69);
		this.labelDetailFive.Size = new Size(20, 17);
		this.labelDetailFive.Name = "labelDetailFive";
		this.labelDetailFive.TabIndex = 5;
		this.labelDetailFive.Text = "to";
		// 
		// ImageHeightCombo
		// 
		this.ImageHeightCombo.Location = new Point(330, 66);
		this.ImageHeightCombo.Size = new Size(50, 21);
		this.ImageHeightCombo.Name = "ImageHeightCombo";
		this.ImageHeightCombo.TabIndex = 6;
		this.ImageHeightCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ImageHeightCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.ImageHeightCombo.SelectedIndex = 9;
		// 
		// checkOptionFour
		// 
		this.checkOptionFour.Location = new Point(10, 94);
		this.checkOptionFour.Size = new Size(150, 20);
		this.checkOptionFour.Name = "checkOptionFour";
		this.checkOptionFour.TabIndex = 7;
		this.checkOptionFour.Text = "Mobile numbers";
		this.checkOptionFour.Checked = true;
		// 
		// labelList
		// 
		this.labelList.Location = new Point(165, 97);
		this.labelList.Size = new Size(80, 17);
		this.labelList.Name = "labelList";
		this.labelList.TabIndex = 8;
		this.labelList.Text = "digits from";
		// 
		// ThumbWidthCombo
		// 
		this.ThumbWidthCombo.Location = new Point(250, 94);
		this.ThumbWidthCombo.Size = new Size(50, 21);
		this.ThumbWidthCombo.Name = "ThumbWidthCombo";
		this.ThumbWidthCombo.TabIndex = 9;
		this.ThumbWidthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ThumbWidthCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.ThumbWidthCombo.SelectedIndex = 4;
		// 
		// labelListTwo
		// 
		this.labelListTwo.Location = new Point(305, 97);
		this.labelListTwo.Size = new Size(20, 17);
		this.labelListTwo.Name = "labelListTwo";
		this.labelListTwo.TabIndex = 10;
		this.labelListTwo.Text = "to";
		// 
		// ThumbHeightCombo
		// 
		this.ThumbHeightCombo.Location = new Point(330, 94);
		this.ThumbHeightCombo.Size = new Size(50, 21);
		this.ThumbHeightCombo.Name = "ThumbHeightCombo";
		this.ThumbHeightCombo.TabIndex = 11;
		this.ThumbHeightCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ThumbHeightCombo.Items.AddRange(new object[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
		this.ThumbHeightCombo.SelectedIndex = 10;
		// 
		// checkOptionFive
		// 
		this.checkOptionFive.Location = new Point(10, 124);
		this.checkOptionFive.Size = new Size(360, 20);
		this.checkOptionFive.Name = "checkOptionFive";
		this.checkOptionFive.TabIndex = 12;
		this.checkOptionFive.Text = "Allow one more digit";
		// 
		// checkOptionSix
		// 
		this.checkOptionSix.Location = new Point(10, 148);
		this.checkOptionSix.Size = new Size(360, 20);
		this.checkOptionSix.Name = "checkOptionSix";
		this.checkOptionSix.TabIndex = 13;
		this.checkOptionSix.Text = "Only numbers that begin with 0";
		// 
		// checkOptionSeven
		// 
		this.checkOptionSeven.Location = new Point(10, 172);
		this.checkOptionSeven.Size = new Size(360, 20);
		this.checkOptionSeven.Name = "checkOptionSeven";
		this.checkOptionSeven.TabIndex = 14;
		this.checkOptionSeven.Text = "Keep only numbers next to a filter word";
		// 
		// labelListThree
		// 
		this.labelListThree.Location = new Point(10, 205);
		this.labelListThree.Size = new Size(240, 17);
		this.labelListThree.Name = "labelListThree";
		this.labelListThree.TabIndex = 15;
		this.labelListThree.Text = "Hyphens in a number at most:";
		// 
		// QualityCombo
		// 
		this.QualityCombo.Location = new Point(255, 202);
		this.QualityCombo.Size = new Size(50, 21);
		this.QualityCombo.Name = "QualityCombo";
		this.QualityCombo.TabIndex = 16;
		this.QualityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.QualityCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.QualityCombo.SelectedIndex = 3;
		// 
		// labelListFour
		// 
		this.labelListFour.Location = new Point(10, 233);
		this.labelListFour.Size = new Size(240, 17);
		this.labelListFour.Name = "labelListFour";
		this.labelListFour.TabIndex = 17;
		this.labelListFour.Text = "Dots in a number at most:";
		// 
		// LevelCombo
		// 
		this.LevelCombo.Location = new Point(255, 230);
		this.LevelCombo.Size = new Size(50, 21);
		this.LevelCombo.Name = "LevelCombo";
		this.LevelCombo.TabIndex = 18;
		this.LevelCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.LevelCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.LevelCombo.SelectedIndex = 3;
		// 
		// labelListFive
		// 
		this.labelListFive.Location = new Point(10, 261);
		this.labelListFive.Size = new Size(240, 17);
		this.labelListFive.Name = "labelListFive";
		this.labelListFive.TabIndex = 19;
		this.labelListFive.Text = "Spaces in a number at most:";
		// 
		// PriorityCombo
		// 
		this.PriorityCombo.Location = new Point(255, 258);
		this.PriorityCombo.Size = new Size(50, 21);
		this.PriorityCombo.Name = "PriorityCombo";
		this.PriorityCombo.TabIndex = 20;
		this.PriorityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.PriorityCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.PriorityCombo.SelectedIndex = 4;
		// 
		// labelListSix
		// 
		this.labelListSix.Location = new Point(10, 289);
		this.labelListSix.Size = new Size(240, 17);
		this.labelListSix.Name = "labelListSix";
		this.labelListSix.TabIndex = 21;
		this.labelListSix.Text = "Commas in a number at most:";
		// 
		// comboSettingTwo
		// 
		this.comboSettingTwo.Location = new Point(255, 286);
		this.comboSettingTwo.Size = new Size(50, 21);
		this.comboSettingTwo.Name = "comboSettingTwo";
		this.comboSettingTwo.TabIndex = 22;
		this.comboSettingTwo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboSettingTwo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		this.comboSettingTwo.SelectedIndex = 0;
		// 
		// AllowMultipleCheck
		// 
		this.AllowMultipleCheck.Location = new Point(390, 12);
		this.AllowMultipleCheck.Size = new Size(360, 20);
		this.AllowMultipleCheck.Name = "AllowMultipleCheck";
		this.AllowMultipleCheck.TabIndex = 23;
		this.AllowMultipleCheck.Text = "E-mail domain must match the page's host";
		// 
		// MinimizedCheck
		// 
		this.MinimizedCheck.Location = new Point(390, 36);
		this.MinimizedCheck.Size = new Size(360, 20);
		this.MinimizedCheck.Name = "MinimizedCheck";
		this.MinimizedCheck.TabIndex = 24;
		this.MinimizedCheck.Text = "Check each e-mail domain before adding it";
		// 
		// labelListSeven
		// 
		this.labelListSeven.Location = new Point(390, 67);
		this.labelListSeven.Size = new Size(280, 17);
		this.labelListSeven.Name = "labelListSeven";
		this.labelListSeven.TabIndex = 25;
		this.labelListSeven.Text = "Characters before @ at most (0: no limit):";
		// 
		// ColumnsBox
		// 
		this.ColumnsBox.Location = new Point(675, 64);
		this.ColumnsBox.Size = new Size(60, 20);
		this.ColumnsBox.Name = "ColumnsBox";
		this.ColumnsBox.TabIndex = 26;
		this.ColumnsBox.Text = "0";
		// 
		// labelListEight
		// 
		this.labelListEight.Location = new Point(390, 95);
		this.labelListEight.Size = new Size(280, 17);
		this.labelListEight.Name = "labelListEight";
		this.labelListEight.TabIndex = 27;
		this.labelListEight.Text = "Characters after @ at most (0: no limit):";
		// 
		// RowsBox
		// 
		this.RowsBox.Location = new Point(675, 92);
		this.RowsBox.Size = new Size(60, 20);
		this.RowsBox.Name = "RowsBox";
		this.RowsBox.TabIndex = 28;
		this.RowsBox.Text = "0";
		// 
		// DryRunCheck
		// 
		this.DryRunCheck.Location = new Point(390, 124);
		this.DryRunCheck.Size = new Size(360, 20);
		this.DryRunCheck.Name = "DryRunCheck";
		this.DryRunCheck.TabIndex = 29;
		this.DryRunCheck.Text = "Find links written in the page text";
		// 
		// LinkCheck
		// 
		this.LinkCheck.Location = new Point(390, 148);
		this.LinkCheck.Size = new Size(360, 20);
		this.LinkCheck.Name = "LinkCheck";
		this.LinkCheck.TabIndex = 30;
		this.LinkCheck.Text = "Look for numbers in link addresses";
		// 
		// checkExtrasTwo
		// 
		this.checkExtrasTwo.Location = new Point(390, 172);
		this.checkExtrasTwo.Size = new Size(360, 20);
		this.checkExtrasTwo.Name = "checkExtrasTwo";
		this.checkExtrasTwo.TabIndex = 31;
		this.checkExtrasTwo.Text = "Download Word and Excel files";
		// 
		// ShowHeaderCheck
		// 
		this.ShowHeaderCheck.Location = new Point(390, 196);
		this.ShowHeaderCheck.Size = new Size(360, 20);
		this.ShowHeaderCheck.Name = "ShowHeaderCheck";
		this.ShowHeaderCheck.TabIndex = 32;
		this.ShowHeaderCheck.Text = "Read the values of hidden fields";
		// 
		// ShowFooterCheck
		// 
		this.ShowFooterCheck.Location = new Point(390, 226);
		this.ShowFooterCheck.Size = new Size(360, 20);
		this.ShowFooterCheck.Name = "ShowFooterCheck";
		this.ShowFooterCheck.TabIndex = 33;
		this.ShowFooterCheck.Text = "Phone search: remove styles";
		this.ShowFooterCheck.Checked = true;
		// 
		// VerboseCheck
		// 
		this.VerboseCheck.Location = new Point(390, 250);
		this.VerboseCheck.Size = new Size(360, 20);
		this.VerboseCheck.Name = "VerboseCheck";
		this.VerboseCheck.TabIndex = 34;
		this.VerboseCheck.Text = "Phone search: remove scripts";
		this.VerboseCheck.Checked = true;
		// 
		// TrimCheck
		// 
		this.TrimCheck.Location = new Point(390, 274);
		this.TrimCheck.Size = new Size(360, 20);
		this.TrimCheck.Name = "TrimCheck";
		this.TrimCheck.TabIndex = 35;
		this.TrimCheck.Text = "Phone search: remove HTML entities";
		this.TrimCheck.Checked = true;
		// 
		// ShowDetailsCheck
		// 
		this.ShowDetailsCheck.Location = new Point(390, 298);
		this.ShowDetailsCheck.Size = new Size(360, 20);
		this.ShowDetailsCheck.Name = "ShowDetailsCheck";
		this.ShowDetailsCheck.TabIndex = 36;
		this.ShowDetailsCheck.Text = "E-mail search: remove styles";
		// 
		// checkSettingTwentyFour
		// 
		this.checkSettingTwentyFour.Location = new Point(390, 322);
		this.checkSettingTwentyFour.Size = new Size(360, 20);
		this.checkSettingTwentyFour.Name = "checkSettingTwentyFour";
		this.checkSettingTwentyFour.TabIndex = 37;
		this.checkSettingTwentyFour.Text = "E-mail search: remove scripts";
		// 
		// tabDetails
		// 
		this.tabDetails.Controls.Add(this.groupOptionsExtra);
		this.tabDetails.Controls.Add(this.groupMisc);
		this.tabDetails.Controls.Add(this.groupDetails);
		this.tabDetails.Controls.Add(this.groupDetailsExtra);
		this.tabDetails.Controls.Add(this.groupDetailsThree);
		this.tabDetails.Controls.Add(this.checkDetailThree);
		this.tabDetails.Controls.Add(this.checkDetailFour);
		this.tabDetails.Controls.Add(this.checkDetailFive);
		this.tabDetails.Controls.Add(this.checkDetailSix);
		this.tabDetails.Controls.Add(this.RecursiveCheck);
		this.tabDetails.Name = "tabDetails";
		this.tabDetails.TabIndex = 3;
		this.tabDetails.Text = "Pages";
		this.tabDetails.UseVisualStyleBackColor = true;
		// 
		// groupOptionsExtra
		// 
		this.groupOptionsExtra.Controls.Add(this.TitleBox);
		this.groupOptionsExtra.Location = new Point(6, 6);
		this.groupOptionsExtra.Size = new Size(244, 192);
		this.groupOptionsExtra.Name = "groupOptionsExtra";
		this.groupOptionsExtra.TabIndex = 0;
		this.groupOptionsExtra.Text = "URLs to skip (one a line)";
		// 
		// TitleBox
		// 
		this.TitleBox.Name = "TitleBox";
		this.TitleBox.TabIndex = 0;
		this.TitleBox.Dock = DockStyle.Fill;
		// 
		// groupMisc
		// 
		this.groupMisc.Controls.Add(this.MainTextBox);
		this.groupMisc.Location = new Point(256, 6);
		this.groupMisc.Size = new Size(244, 192);
		this.groupMisc.Name = "groupMisc";
		this.groupMisc.TabIndex = 1;
		this.groupMisc.Text = "Page keywords (one a line)";
		// 
		// MainTextBox
		// 
		this.MainTextBox.Name = "MainTextBox";
		this.MainTextBox.TabIndex = 0;
		this.MainTextBox.Dock = DockStyle.Fill;
		// 
		// groupDetails
		// 
		this.groupDetails.Controls.Add(this.TargetBox);
		this.groupDetails.Location = new Point(506, 6);
		this.groupDetails.Size = new Size(244, 192);
		this.groupDetails.Name = "groupDetails";
		this.groupDetails.TabIndex = 2;
		this.groupDetails.Text = "Words that reject a page (one a line)";
		// 
		// TargetBox
		// 
		this.TargetBox.Name = "TargetBox";
		this.TargetBox.TabIndex = 0;
		this.TargetBox.Dock = DockStyle.Fill;
		// 
		// groupDetailsExtra
		// 
		this.groupDetailsExtra.Controls.Add(this.SubjectBox);
		this.groupDetailsExtra.Location = new Point(6, 206);
		this.groupDetailsExtra.Size = new Size(244, 192);
		this.groupDetailsExtra.Name = "groupDetailsExtra";
		this.groupDetailsExtra.TabIndex = 3;
		this.groupDetailsExtra.Text = "URL must contain one of (one a line)";
		// 
		// SubjectBox
		// 
		this.SubjectBox.Name = "SubjectBox";
		this.SubjectBox.TabIndex = 0;
		this.SubjectBox.Dock = DockStyle.Fill;
		// 
		// groupDetailsThree
		// 
		this.groupDetailsThree.Controls.Add(this.DescriptionBox);
		this.groupDetailsThree.Location = new Point(256, 206);
		this.groupDetailsThree.Size = new Size(244, 192);
		this.groupDetailsThree.Name = "groupDetailsThree";
		this.groupDetailsThree.TabIndex = 4;
		this.groupDetailsThree.Text = "URL must not contain any of (one a line)";
		// 
		// DescriptionBox
		// 
		this.DescriptionBox.Name = "DescriptionBox";
		this.DescriptionBox.TabIndex = 0;
		this.DescriptionBox.Dock = DockStyle.Fill;
		// 
		// checkDetailThree
		// 
		this.checkDetailThree.Location = new Point(510, 206);
		this.checkDetailThree.Size = new Size(245, 20);
		this.checkDetailThree.Name = "checkDetailThree";
		this.checkDetailThree.TabIndex = 5;
		this.checkDetailThree.Text = "Page keywords: look in the text";
		// 
		// checkDetailFour
		// 
		this.checkDetailFour.Location = new Point(510, 230);
		this.checkDetailFour.Size = new Size(245, 20);
		this.checkDetailFour.Name = "checkDetailFour";
		this.checkDetailFour.TabIndex = 6;
		this.checkDetailFour.Text = "Page keywords: all must appear";
		// 
		// checkDetailFive
		// 
		this.checkDetailFive.Location = new Point(510, 254);
		this.checkDetailFive.Size = new Size(245, 20);
		this.checkDetailFive.Name = "checkDetailFive";
		this.checkDetailFive.TabIndex = 7;
		this.checkDetailFive.Text = "Reject words: look in the title";
		// 
		// checkDetailSix
		// 
		this.checkDetailSix.Location = new Point(510, 278);
		this.checkDetailSix.Size = new Size(245, 20);
		this.checkDetailSix.Name = "checkDetailSix";
		this.checkDetailSix.TabIndex = 8;
		this.checkDetailSix.Text = "Reject words: all must appear";
		// 
		// RecursiveCheck
		// 
		this.RecursiveCheck.Location = new Point(510, 302);
		this.RecursiveCheck.Size = new Size(245, 20);
		this.RecursiveCheck.Name = "RecursiveCheck";
		this.RecursiveCheck.TabIndex = 9;
		this.RecursiveCheck.Text = "Open only URLs with a word above";
		this.RecursiveCheck.AutoSize = false;
		// 
		// tabOutput
		// 
		this.tabOutput.Controls.Add(this.groupDetailsFour);
		this.tabOutput.Controls.Add(this.groupDetailsFive);
		this.tabOutput.Controls.Add(this.groupDetailsSix);
		this.tabOutput.Controls.Add(this.groupListActions);
		this.tabOutput.Controls.Add(this.groupListEdit);
		this.tabOutput.Controls.Add(this.OverwriteCheck);
		this.tabOutput.Controls.Add(this.PreserveTimeCheck);
		this.tabOutput.Name = "tabOutput";
		this.tabOutput.TabIndex = 4;
		this.tabOutput.Text = "Text rules";
		this.tabOutput.UseVisualStyleBackColor = true;
		// 
		// groupDetailsFour
		// 
		this.groupDetailsFour.Controls.Add(this.PrefixBox);
		this.groupDetailsFour.Location = new Point(6, 6);
		this.groupDetailsFour.Size = new Size(244, 192);
		this.groupDetailsFour.Name = "groupDetailsFour";
		this.groupDetailsFour.TabIndex = 0;
		this.groupDetailsFour.Text = "Page must contain (one a line)";
		// 
		// PrefixBox
		// 
		this.PrefixBox.Name = "PrefixBox";
		this.PrefixBox.TabIndex = 0;
		this.PrefixBox.Dock = DockStyle.Fill;
		// 
		// groupDetailsFive
		// 
		this.groupDetailsFive.Controls.Add(this.SourceBox);
		this.groupDetailsFive.Location = new Point(256, 6);
		this.groupDetailsFive.Size = new Size(244, 192);
		this.groupDetailsFive.Name = "groupDetailsFive";
		this.groupDetailsFive.TabIndex = 1;
		this.groupDetailsFive.Text = "Replacements (one a line)";
		// 
		// SourceBox
		// 
		this.SourceBox.Name = "SourceBox";
		this.SourceBox.TabIndex = 0;
		this.SourceBox.Dock = DockStyle.Fill;
		// 
		// groupDetailsSix
		// 
		this.groupDetailsSix.Controls.Add(this.HeaderBox);
		this.groupDetailsSix.Location = new Point(506, 6);
		this.groupDetailsSix.Size = new Size(244, 192);
		this.groupDetailsSix.Name = "groupDetailsSix";
		this.groupDetailsSix.TabIndex = 2;
		this.groupDetailsSix.Text = "Header lines (one a line)";
		// 
		// HeaderBox
		// 
		this.HeaderBox.Name = "HeaderBox";
		this.HeaderBox.TabIndex = 0;
		this.HeaderBox.Dock = DockStyle.Fill;
		// 
		// groupListActions
		// 
		this.groupListActions.Controls.Add(this.ExpressionBox);
		this.groupListActions.Location = new Point(6, 206);
		this.groupListActions.Size = new Size(244, 192);
		this.groupListActions.Name = "groupListActions";
		this.groupListActions.TabIndex = 3;
		this.groupListActions.Text = "Required terms (one a line)";
		// 
		// ExpressionBox
		// 
		this.ExpressionBox.Name = "ExpressionBox";
		this.ExpressionBox.TabIndex = 0;
		this.ExpressionBox.Dock = DockStyle.Fill;
		// 
		// groupListEdit
		// 
		this.groupListEdit.Controls.Add(this.FooterBox);
		this.groupListEdit.Location = new Point(256, 206);
		this.groupListEdit.Size = new Size(244, 192);
		this.groupListEdit.Name = "groupListEdit";
		this.groupListEdit.TabIndex = 4;
		this.groupListEdit.Text = "Optional terms (one a line)";
		// 
		// FooterBox
		// 
		this.FooterBox.Name = "FooterBox";
		this.FooterBox.TabIndex = 0;
		this.FooterBox.Dock = DockStyle.Fill;
		// 
		// OverwriteCheck
		// 
		this.OverwriteCheck.Location = new Point(510, 206);
		this.OverwriteCheck.Size = new Size(245, 20);
		this.OverwriteCheck.Name = "OverwriteCheck";
		this.OverwriteCheck.TabIndex = 5;
		this.OverwriteCheck.Text = "Must-contain: look in the title";
		this.OverwriteCheck.CheckedChanged += this.SyncFieldEnabled;
		// 
		// PreserveTimeCheck
		// 
		this.PreserveTimeCheck.Location = new Point(510, 230);
		this.PreserveTimeCheck.Size = new Size(245, 20);
		this.PreserveTimeCheck.Name = "PreserveTimeCheck";
		this.PreserveTimeCheck.TabIndex = 6;
		this.PreserveTimeCheck.Text = "Must-contain: all must appear";
		this.PreserveTimeCheck.Enabled = false;
		// 
		// tabAdvanced
		// 
		this.tabAdvanced.Controls.Add(this.ShowErrorsCheck);
		this.tabAdvanced.Controls.Add(this.NotifyCheck);
		this.tabAdvanced.Controls.Add(this.CaseSensitiveCheck);
		this.tabAdvanced.Controls.Add(this.EncryptCheck);
		this.tabAdvanced.Controls.Add(this.checkExtrasOne);
		this.tabAdvanced.Controls.Add(this.ConfirmDeleteCheck);
		this.tabAdvanced.Controls.Add(this.CompressCheck);
		this.tabAdvanced.Controls.Add(this.ValidateLinksCheck);
		this.tabAdvanced.Controls.Add(this.ShowStatsCheck);
		this.tabAdvanced.Controls.Add(this.checkSettingTwentyFive);
		this.tabAdvanced.Controls.Add(this.UseBufferCheck);
		this.tabAdvanced.Controls.Add(this.BufferSizeBox);
		this.tabAdvanced.Controls.Add(this.KeepBackupCheck);
		this.tabAdvanced.Controls.Add(this.RetryBox);
		this.tabAdvanced.Controls.Add(this.LoggingCheck);
		this.tabAdvanced.Controls.Add(this.labelSettingFive);
		this.tabAdvanced.Controls.Add(this.LowerLimitBox);
		this.tabAdvanced.Controls.Add(this.labelSettingSix);
		this.tabAdvanced.Controls.Add(this.UpperLimitBox);
		this.tabAdvanced.Controls.Add(this.labelSettingSeven);
		this.tabAdvanced.Name = "tabAdvanced";
		this.tabAdvanced.TabIndex = 5;
		this.tabAdvanced.Text = "Requests";
		this.tabAdvanced.UseVisualStyleBackColor = true;
		// 
		// ShowErrorsCheck
		// 
		this.ShowErrorsCheck.Location = new Point(10, 12);
		this.ShowErrorsCheck.Size = new Size(420, 20);
		this.ShowErrorsCheck.Name = "ShowErrorsCheck";
		this.ShowErrorsCheck.TabIndex = 0;
		this.ShowErrorsCheck.Text = "Respect robots.txt";
		this.ShowErrorsCheck.Checked = true;
		// 
		// NotifyCheck
		// 
		this.NotifyCheck.Location = new Point(10, 36);
		this.NotifyCheck.Size = new Size(420, 20);
		this.NotifyCheck.Name = "NotifyCheck";
		this.NotifyCheck.TabIndex = 1;
		this.NotifyCheck.Text = "Ignore robots.txt when it disallows the whole site";
		// 
		// CaseSensitiveCheck
		// 
		this.CaseSensitiveCheck.Location = new Point(10, 60);
		this.CaseSensitiveCheck.Size = new Size(420, 20);
		this.CaseSensitiveCheck.Name = "CaseSensitiveCheck";
		this.CaseSensitiveCheck.TabIndex = 2;
		this.CaseSensitiveCheck.Text = "Respect nofollow in meta robots tags";
		// 
		// EncryptCheck
		// 
		this.EncryptCheck.Location = new Point(10, 84);
		this.EncryptCheck.Size = new Size(420, 20);
		this.EncryptCheck.Name = "EncryptCheck";
		this.EncryptCheck.TabIndex = 3;
		this.EncryptCheck.Text = "Respect nofollow in X-Robots-Tag headers";
		// 
		// checkExtrasOne
		// 
		this.checkExtrasOne.Location = new Point(10, 108);
		this.checkExtrasOne.Size = new Size(420, 20);
		this.checkExtrasOne.Name = "checkExtrasOne";
		this.checkExtrasOne.TabIndex = 4;
		this.checkExtrasOne.Text = "Respect rel=nofollow on links";
		// 
		// ConfirmDeleteCheck
		// 
		this.ConfirmDeleteCheck.Location = new Point(10, 132);
		this.ConfirmDeleteCheck.Size = new Size(420, 20);
		this.ConfirmDeleteCheck.Name = "ConfirmDeleteCheck";
		this.ConfirmDeleteCheck.TabIndex = 5;
		this.ConfirmDeleteCheck.Text = "Send cookies";
		this.ConfirmDeleteCheck.Checked = true;
		// 
		// CompressCheck
		// 
		this.CompressCheck.Location = new Point(10, 156);
		this.CompressCheck.Size = new Size(420, 20);
		this.CompressCheck.Name = "CompressCheck";
		this.CompressCheck.TabIndex = 6;
		this.CompressCheck.Text = "Accept compressed responses";
		this.CompressCheck.Checked = true;
		// 
		// ValidateLinksCheck
		// 
		this.ValidateLinksCheck.Location = new Point(10, 180);
		this.ValidateLinksCheck.Size = new Size(420, 20);
		this.ValidateLinksCheck.Name = "ValidateLinksCheck";
		this.ValidateLinksCheck.TabIndex = 7;
		this.ValidateLinksCheck.Text = "Check SSL certificates";
		// 
		// ShowStatsCheck
		// 
		this.ShowStatsCheck.Location = new Point(10, 204);
		this.ShowStatsCheck.Size = new Size(420, 20);
		this.ShowStatsCheck.Name = "ShowStatsCheck";
		this.ShowStatsCheck.TabIndex = 8;
		this.ShowStatsCheck.Text = "Retry failed pages and ask to keep results";
		this.ShowStatsCheck.Checked = true;
		// 
		// checkSettingTwentyFive
		// 
		this.checkSettingTwentyFive.Location = new Point(10, 228);
		this.checkSettingTwentyFive.Size = new Size(420, 20);
		this.checkSettingTwentyFive.Name = "checkSettingTwentyFive";
		this.checkSettingTwentyFive.TabIndex = 9;
		this.checkSettingTwentyFive.Text = "Log in on every request (phone search: remove scripts)";
		// 
		// UseBufferCheck
		// 
		this.UseBufferCheck.Location = new Point(440, 12);
		this.UseBufferCheck.Size = new Size(240, 20);
		this.UseBufferCheck.Name = "UseBufferCheck";
		this.UseBufferCheck.TabIndex = 10;
		this.UseBufferCheck.Text = "Stop a domain after this many results:";
		this.UseBufferCheck.CheckedChanged += this.OnPrimaryCheckChanged;
		// 
		// BufferSizeBox
		// 
		this.BufferSizeBox.Location = new Point(685, 12);
		this.BufferSizeBox.Size = new Size(60, 20);
		this.BufferSizeBox.Name = "BufferSizeBox";
		this.BufferSizeBox.TabIndex = 11;
		this.BufferSizeBox.Text = "10";
		this.BufferSizeBox.Enabled = false;
		// 
		// KeepBackupCheck
		// 
		this.KeepBackupCheck.Location = new Point(440, 40);
		this.KeepBackupCheck.Size = new Size(240, 20);
		this.KeepBackupCheck.Name = "KeepBackupCheck";
		this.KeepBackupCheck.TabIndex = 12;
		this.KeepBackupCheck.Text = "Skip a domain after this many failed pages:";
		this.KeepBackupCheck.CheckedChanged += this.OnSecondaryCheckChanged;
		// 
		// RetryBox
		// 
		this.RetryBox.Location = new Point(685, 40);
		this.RetryBox.Size = new Size(60, 20);
		this.RetryBox.Name = "RetryBox";
		this.RetryBox.TabIndex = 13;
		this.RetryBox.Text = "5";
		this.RetryBox.Enabled = false;
		// 
		// LoggingCheck
		// 
		this.LoggingCheck.Location = new Point(440, 76);
		this.LoggingCheck.Size = new Size(310, 20);
		this.LoggingCheck.Name = "LoggingCheck";
		this.LoggingCheck.TabIndex = 14;
		this.LoggingCheck.Text = "Search engines: adjust the delay";
		this.LoggingCheck.CheckedChanged += this.UpdateEnabledStates;
		// 
		// labelSettingFive
		// 
		this.labelSettingFive.Location = new Point(440, 105);
		this.labelSettingFive.Size = new Size(140, 17);
		this.labelSettingFive.Name = "labelSettingFive";
		this.labelSettingFive.TabIndex = 15;
		this.labelSettingFive.Text = "Delay from (ms):";
		this.labelSettingFive.Enabled = false;
		// 
		// LowerLimitBox
		// 
		this.LowerLimitBox.Location = new Point(585, 102);
		this.LowerLimitBox.Size = new Size(70, 20);
		this.LowerLimitBox.Name = "LowerLimitBox";
		this.LowerLimitBox.TabIndex = 16;
		this.LowerLimitBox.Text = "2000";
		this.LowerLimitBox.Enabled = false;
		// 
		// labelSettingSix
		// 
		this.labelSettingSix.Location = new Point(440, 133);
		this.labelSettingSix.Size = new Size(140, 17);
		this.labelSettingSix.Name = "labelSettingSix";
		this.labelSettingSix.TabIndex = 17;
		this.labelSettingSix.Text = "Delay to (ms):";
		this.labelSettingSix.Enabled = false;
		// 
		// UpperLimitBox
		// 
		this.UpperLimitBox.Location = new Point(585, 130);
		this.UpperLimitBox.Size = new Size(70, 20);
		this.UpperLimitBox.Name = "UpperLimitBox";
		this.UpperLimitBox.TabIndex = 18;
		this.UpperLimitBox.Text = "5000";
		this.UpperLimitBox.Enabled = false;
		// 
		// labelSettingSeven
		// 
		this.labelSettingSeven.Location = new Point(440, 161);
		this.labelSettingSeven.Size = new Size(310, 17);
		this.labelSettingSeven.Name = "labelSettingSeven";
		this.labelSettingSeven.TabIndex = 19;
		this.labelSettingSeven.Text = "between two result pages";
		this.labelSettingSeven.Enabled = false;
		// 
		// tabExtras
		// 
		this.tabExtras.Controls.Add(this.ShowProgressCheck);
		this.tabExtras.Controls.Add(this.ReplaceCheck);
		this.tabExtras.Controls.Add(this.UseHeaderCheck);
		this.tabExtras.Controls.Add(this.AppendCheck);
		this.tabExtras.Controls.Add(this.labelExtrasFifteen);
		this.tabExtras.Controls.Add(this.StartIndexCombo);
		this.tabExtras.Controls.Add(this.AppendOutputCheck);
		this.tabExtras.Controls.Add(this.SkipHeaderCheck);
		this.tabExtras.Controls.Add(this.StripCommentsCheck);
		this.tabExtras.Controls.Add(this.checkExtrasThree);
		this.tabExtras.Controls.Add(this.checkExtrasFourteen);
		this.tabExtras.Controls.Add(this.labelLimitThree);
		this.tabExtras.Controls.Add(this.DelayBox);
		this.tabExtras.Controls.Add(this.labelLimitFour);
		this.tabExtras.Controls.Add(this.SortCombo);
		this.tabExtras.Controls.Add(this.labelLimitOne);
		this.tabExtras.Controls.Add(this.TimeoutBox);
		this.tabExtras.Controls.Add(this.labelLimitTwo);
		this.tabExtras.Controls.Add(this.ThreadsBox);
		this.tabExtras.Name = "tabExtras";
		this.tabExtras.TabIndex = 6;
		this.tabExtras.Text = "Browser";
		this.tabExtras.UseVisualStyleBackColor = true;
		// 
		// ShowProgressCheck
		// 
		this.ShowProgressCheck.Location = new Point(10, 12);
		this.ShowProgressCheck.Size = new Size(400, 20);
		this.ShowProgressCheck.Name = "ShowProgressCheck";
		this.ShowProgressCheck.TabIndex = 0;
		this.ShowProgressCheck.Text = "Use the browser for search engines";
		// 
		// ReplaceCheck
		// 
		this.ReplaceCheck.Location = new Point(10, 36);
		this.ReplaceCheck.Size = new Size(400, 20);
		this.ReplaceCheck.Name = "ReplaceCheck";
		this.ReplaceCheck.TabIndex = 1;
		this.ReplaceCheck.Text = "Scroll search-engine pages in the browser";
		// 
		// UseHeaderCheck
		// 
		this.UseHeaderCheck.Location = new Point(10, 60);
		this.UseHeaderCheck.Size = new Size(400, 20);
		this.UseHeaderCheck.Name = "UseHeaderCheck";
		this.UseHeaderCheck.TabIndex = 2;
		this.UseHeaderCheck.Text = "Use the browser for every site";
		// 
		// AppendCheck
		// 
		this.AppendCheck.Location = new Point(10, 92);
		this.AppendCheck.Size = new Size(240, 20);
		this.AppendCheck.Name = "AppendCheck";
		this.AppendCheck.TabIndex = 3;
		this.AppendCheck.Text = "Set the page limit of browser runs";
		this.AppendCheck.CheckedChanged += this.RefreshStates;
		// 
		// labelExtrasFifteen
		// 
		this.labelExtrasFifteen.Location = new Point(255, 95);
		this.labelExtrasFifteen.Size = new Size(70, 17);
		this.labelExtrasFifteen.Name = "labelExtrasFifteen";
		this.labelExtrasFifteen.TabIndex = 4;
		this.labelExtrasFifteen.Text = "Page limit:";
		// 
		// StartIndexCombo
		// 
		this.StartIndexCombo.Location = new Point(330, 92);
		this.StartIndexCombo.Size = new Size(60, 21);
		this.StartIndexCombo.Name = "StartIndexCombo";
		this.StartIndexCombo.TabIndex = 5;
		this.StartIndexCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.StartIndexCombo.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50" });
		this.StartIndexCombo.SelectedIndex = 9;
		// 
		// AppendOutputCheck
		// 
		this.AppendOutputCheck.Location = new Point(30, 118);
		this.AppendOutputCheck.Size = new Size(380, 20);
		this.AppendOutputCheck.Name = "AppendOutputCheck";
		this.AppendOutputCheck.TabIndex = 6;
		this.AppendOutputCheck.Text = "Scroll whole pages in the browser";
		this.AppendOutputCheck.CheckedChanged += this.UpdateOptionStates;
		// 
		// SkipHeaderCheck
		// 
		this.SkipHeaderCheck.Location = new Point(10, 142);
		this.SkipHeaderCheck.Size = new Size(400, 20);
		this.SkipHeaderCheck.Name = "SkipHeaderCheck";
		this.SkipHeaderCheck.TabIndex = 7;
		this.SkipHeaderCheck.Text = "Start with the first browser job";
		this.SkipHeaderCheck.Checked = true;
		this.SkipHeaderCheck.CheckedChanged += this.SyncDependentCheckBoxes;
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
		// tabSettings
		// 
		this.tabSettings.Controls.Add(this.checkSettingTwelve);
		this.tabSettings.Controls.Add(this.FilterList);
		this.tabSettings.Controls.Add(this.buttonSettingFour);
		this.tabSettings.Controls.Add(this.buttonSettingFive);
		this.tabSettings.Controls.Add(this.labelSettingTwentySix);
		this.tabSettings.Controls.Add(this.labelListNine);
		this.tabSettings.Controls.Add(this.textSettingSixteen);
		this.tabSettings.Controls.Add(this.labelListTen);
		this.tabSettings.Controls.Add(this.HostInput);
		this.tabSettings.Controls.Add(this.labelListEleven);
		this.tabSettings.Controls.Add(this.CountInput);
		this.tabSettings.Controls.Add(this.labelListTwelve);
		this.tabSettings.Controls.Add(this.PathInput);
		this.tabSettings.Controls.Add(this.labelSettingOne);
		this.tabSettings.Controls.Add(this.AgentInput);
		this.tabSettings.Controls.Add(this.buttonSettingThree);
		this.tabSettings.Name = "tabSettings";
		this.tabSettings.TabIndex = 7;
		this.tabSettings.Text = "Proxies";
		this.tabSettings.UseVisualStyleBackColor = true;
		// 
		// checkSettingTwelve
		// 
		this.checkSettingTwelve.Location = new Point(10, 8);
		this.checkSettingTwelve.Size = new Size(300, 20);
		this.checkSettingTwelve.Name = "checkSettingTwelve";
		this.checkSettingTwelve.TabIndex = 0;
		this.checkSettingTwelve.Text = "Use the ticked proxies";
		// 
		// FilterList
		// 
		this.FilterList.Location = new Point(10, 34);
		this.FilterList.Size = new Size(740, 300);
		this.FilterList.Name = "FilterList";
		this.FilterList.TabIndex = 1;
		this.FilterList.CheckBoxes = true;
		this.FilterList.FullRowSelect = true;
		this.FilterList.OwnerDraw = true;
		this.FilterList.View = View.Details;
		this.FilterList.Columns.Add("", 24);
		this.FilterList.Columns.Add("Host", 200);
		this.FilterList.Columns.Add("Type", 80);
		this.FilterList.Columns.Add("Port", 70);
		this.FilterList.Columns.Add("User", 150);
		this.FilterList.Columns.Add("Password", 150);
		this.FilterList.DrawColumnHeader += this.DrawHeaderCheckBox;
		this.FilterList.DrawItem += this.DrawItemDefault;
		this.FilterList.DrawSubItem += this.DrawSubItemDefault;
		this.FilterList.ColumnClick += this.ToggleColumnCheck;
		this.FilterList.ItemChecked += this.RefreshList;
		// 
		// buttonSettingFour
		// 
		this.buttonSettingFour.Location = new Point(10, 342);
		this.buttonSettingFour.Size = new Size(150, 26);
		this.buttonSettingFour.Name = "buttonSettingFour";
		this.buttonSettingFour.TabIndex = 2;
		this.buttonSettingFour.Text = "Import (type:host:port)";
		this.buttonSettingFour.Click += this.ImportEntriesFromFile;
		// 
		// buttonSettingFive
		// 
		this.buttonSettingFive.Location = new Point(170, 342);
		this.buttonSettingFive.Size = new Size(120, 26);
		this.buttonSettingFive.Name = "buttonSettingFive";
		this.buttonSettingFive.TabIndex = 3;
		this.buttonSettingFive.Text = "Test the ticked";
		this.buttonSettingFive.Click += this.StartCheckThread;
		// 
		// labelSettingTwentySix
		// 
		this.labelSettingTwentySix.Location = new Point(300, 347);
		this.labelSettingTwentySix.Size = new Size(450, 17);
		this.labelSettingTwentySix.Name = "labelSettingTwentySix";
		this.labelSettingTwentySix.TabIndex = 4;
		this.labelSettingTwentySix.Text = "";
		this.labelSettingTwentySix.Visible = false;
		// 
		// labelListNine
		// 
		this.labelListNine.Location = new Point(10, 381);
		this.labelListNine.Size = new Size(100, 17);
		this.labelListNine.Name = "labelListNine";
		this.labelListNine.TabIndex = 5;
		this.labelListNine.Text = "Test address:";
		// 
		// textSettingSixteen
		// 
		this.textSettingSixteen.Location = new Point(115, 378);
		this.textSettingSixteen.Size = new Size(300, 20);
		this.textSettingSixteen.Name = "textSettingSixteen";
		this.textSettingSixteen.TabIndex = 6;
		this.textSettingSixteen.Text = "http://example.com/";
		// 
		// labelListTen
		// 
		this.labelListTen.Location = new Point(10, 415);
		this.labelListTen.Size = new Size(65, 17);
		this.labelListTen.Name = "labelListTen";
		this.labelListTen.TabIndex = 7;
		this.labelListTen.Text = "Host:";
		// 
		// HostInput
		// 
		this.HostInput.Location = new Point(75, 412);
		this.HostInput.Size = new Size(120, 20);
		this.HostInput.Name = "HostInput";
		this.HostInput.TabIndex = 8;
		this.HostInput.Text = "";
		// 
		// labelListEleven
		// 
		this.labelListEleven.Location = new Point(205, 415);
		this.labelListEleven.Size = new Size(65, 17);
		this.labelListEleven.Name = "labelListEleven";
		this.labelListEleven.TabIndex = 9;
		this.labelListEleven.Text = "Port:";
		// 
		// CountInput
		// 
		this.CountInput.Location = new Point(270, 412);
		this.CountInput.Size = new Size(60, 20);
		this.CountInput.Name = "CountInput";
		this.CountInput.TabIndex = 10;
		this.CountInput.Text = "";
		// 
		// labelListTwelve
		// 
		this.labelListTwelve.Location = new Point(340, 415);
		this.labelListTwelve.Size = new Size(65, 17);
		this.labelListTwelve.Name = "labelListTwelve";
		this.labelListTwelve.TabIndex = 11;
		this.labelListTwelve.Text = "User:";
		// 
		// PathInput
		// 
		this.PathInput.Location = new Point(405, 412);
		this.PathInput.Size = new Size(90, 20);
		this.PathInput.Name = "PathInput";
		this.PathInput.TabIndex = 12;
		this.PathInput.Text = "";
		// 
		// labelSettingOne
		// 
		this.labelSettingOne.Location = new Point(505, 415);
		this.labelSettingOne.Size = new Size(65, 17);
		this.labelSettingOne.Name = "labelSettingOne";
		this.labelSettingOne.TabIndex = 13;
		this.labelSettingOne.Text = "Password:";
		// 
		// AgentInput
		// 
		this.AgentInput.Location = new Point(570, 412);
		this.AgentInput.Size = new Size(90, 20);
		this.AgentInput.Name = "AgentInput";
		this.AgentInput.TabIndex = 14;
		this.AgentInput.Text = "";
		// 
		// buttonSettingThree
		// 
		this.buttonSettingThree.Location = new Point(670, 409);
		this.buttonSettingThree.Size = new Size(70, 26);
		this.buttonSettingThree.Name = "buttonSettingThree";
		this.buttonSettingThree.TabIndex = 15;
		this.buttonSettingThree.Text = "Clear";
		this.buttonSettingThree.Click += this.ClearInputs;
		// 
		// tabList
		// 
		this.tabList.Controls.Add(this.groupListNotes);
		this.tabList.Controls.Add(this.groupListOther);
		this.tabList.Controls.Add(this.buttonExtrasFour);
		this.tabList.Controls.Add(this.buttonExtrasFive);
		this.tabList.Controls.Add(this.buttonExtrasSix);
		this.tabList.Name = "tabList";
		this.tabList.TabIndex = 8;
		this.tabList.Text = "Lists";
		this.tabList.UseVisualStyleBackColor = true;
		// 
		// groupListNotes
		// 
		this.groupListNotes.Controls.Add(this.listExtras);
		this.groupListNotes.Controls.Add(this.textExtrasTwo);
		this.groupListNotes.Controls.Add(this.buttonExtrasOne);
		this.groupListNotes.Controls.Add(this.buttonExtrasTwo);
		this.groupListNotes.Controls.Add(this.buttonExtrasThree);
		this.groupListNotes.Location = new Point(6, 6);
		this.groupListNotes.Size = new Size(372, 420);
		this.groupListNotes.Name = "groupListNotes";
		this.groupListNotes.TabIndex = 0;
		this.groupListNotes.Text = "Date patterns (ticked ones are not taken for numbers)";
		// 
		// listExtras
		// 
		this.listExtras.Location = new Point(8, 20);
		this.listExtras.Size = new Size(356, 220);
		this.listExtras.Name = "listExtras";
		this.listExtras.TabIndex = 0;
		this.listExtras.CheckBoxes = true;
		this.listExtras.FullRowSelect = true;
		this.listExtras.View = View.Details;
		this.listExtras.HeaderStyle = ColumnHeaderStyle.None;
		this.listExtras.Columns.Add("", 330);
		// 
		// textExtrasTwo
		// 
		this.textExtrasTwo.Location = new Point(8, 248);
		this.textExtrasTwo.Size = new Size(356, 120);
		this.textExtrasTwo.Name = "textExtrasTwo";
		this.textExtrasTwo.TabIndex = 1;
		this.textExtrasTwo.Text = "";
		this.textExtrasTwo.Multiline = true;
		this.textExtrasTwo.ScrollBars = ScrollBars.Vertical;
		// 
		// buttonExtrasOne
		// 
		this.buttonExtrasOne.Location = new Point(8, 376);
		this.buttonExtrasOne.Size = new Size(110, 26);
		this.buttonExtrasOne.Name = "buttonExtrasOne";
		this.buttonExtrasOne.TabIndex = 2;
		this.buttonExtrasOne.Text = "Add / change";
		this.buttonExtrasOne.Click += this.AddProxyEntries;
		// 
		// buttonExtrasTwo
		// 
		this.buttonExtrasTwo.Location = new Point(126, 376);
		this.buttonExtrasTwo.Size = new Size(110, 26);
		this.buttonExtrasTwo.Name = "buttonExtrasTwo";
		this.buttonExtrasTwo.TabIndex = 3;
		this.buttonExtrasTwo.Text = "Edit the ticked";
		this.buttonExtrasTwo.Click += this.CopyCheckedToInput;
		// 
		// buttonExtrasThree
		// 
		this.buttonExtrasThree.Location = new Point(244, 376);
		this.buttonExtrasThree.Size = new Size(120, 26);
		this.buttonExtrasThree.Name = "buttonExtrasThree";
		this.buttonExtrasThree.TabIndex = 4;
		this.buttonExtrasThree.Text = "Delete selected";
		this.buttonExtrasThree.Click += this.DeleteCheckedProxies;
		// 
		// groupListOther
		// 
		this.groupListOther.Controls.Add(this.ConfigList);
		this.groupListOther.Controls.Add(this.labelSettingTwo);
		this.groupListOther.Controls.Add(this.textLimitFour);
		this.groupListOther.Controls.Add(this.textExtras);
		this.groupListOther.Controls.Add(this.buttonLimitOne);
		this.groupListOther.Controls.Add(this.buttonLimitTwo);
		this.groupListOther.Location = new Point(384, 6);
		this.groupListOther.Size = new Size(370, 420);
		this.groupListOther.Name = "groupListOther";
		this.groupListOther.TabIndex = 1;
		this.groupListOther.Text = "Named entries";
		// 
		// ConfigList
		// 
		this.ConfigList.Location = new Point(8, 20);
		this.ConfigList.Size = new Size(354, 220);
		this.ConfigList.Name = "ConfigList";
		this.ConfigList.TabIndex = 0;
		this.ConfigList.FullRowSelect = true;
		this.ConfigList.View = View.Details;
		this.ConfigList.Columns.Add("Name", 120);
		this.ConfigList.Columns.Add("Value", 214);
		this.ConfigList.SelectedIndexChanged += this.LoadSelectedEntry;
		this.ConfigList.SizeChanged += this.ResizeColumns;
		// 
		// labelSettingTwo
		// 
		this.labelSettingTwo.Location = new Point(8, 251);
		this.labelSettingTwo.Size = new Size(50, 17);
		this.labelSettingTwo.Name = "labelSettingTwo";
		this.labelSettingTwo.TabIndex = 1;
		this.labelSettingTwo.Text = "Name:";
		// 
		// textLimitFour
		// 
		this.textLimitFour.Location = new Point(60, 248);
		this.textLimitFour.Size = new Size(302, 20);
		this.textLimitFour.Name = "textLimitFour";
		this.textLimitFour.TabIndex = 2;
		this.textLimitFour.Text = "";
		// 
		// textExtras
		// 
		this.textExtras.Location = new Point(8, 274);
		this.textExtras.Size = new Size(354, 94);
		this.textExtras.Name = "textExtras";
		this.textExtras.TabIndex = 3;
		this.textExtras.Text = "";
		this.textExtras.Multiline = true;
		this.textExtras.ScrollBars = ScrollBars.Vertical;
		// 
		// buttonLimitOne
		// 
		this.buttonLimitOne.Location = new Point(8, 376);
		this.buttonLimitOne.Size = new Size(110, 26);
		this.buttonLimitOne.Name = "buttonLimitOne";
		this.buttonLimitOne.TabIndex = 4;
		this.buttonLimitOne.Text = "Save entry";
		this.buttonLimitOne.Click += this.SaveEntry;
		// 
		// buttonLimitTwo
		// 
		this.buttonLimitTwo.Location = new Point(126, 376);
		this.buttonLimitTwo.Size = new Size(120, 26);
		this.buttonLimitTwo.Name = "buttonLimitTwo";
		this.buttonLimitTwo.TabIndex = 5;
		this.buttonLimitTwo.Text = "Delete selected";
		this.buttonLimitTwo.Click += this.DeleteSelectedEntries;
		// 
		// buttonExtrasFour
		// 
		this.buttonExtrasFour.Location = new Point(6, 434);
		this.buttonExtrasFour.Size = new Size(150, 26);
		this.buttonExtrasFour.Name = "buttonExtrasFour";
		this.buttonExtrasFour.TabIndex = 2;
		this.buttonExtrasFour.Text = "Restore default lists";
		this.buttonExtrasFour.Click += this.CopyFilesToDirectory;
		// 
		// buttonExtrasFive
		// 
		this.buttonExtrasFive.Location = new Point(164, 434);
		this.buttonExtrasFive.Size = new Size(110, 26);
		this.buttonExtrasFive.Name = "buttonExtrasFive";
		this.buttonExtrasFive.TabIndex = 3;
		this.buttonExtrasFive.Text = "Save lists";
		this.buttonExtrasFive.Click += this.ShowAbout;
		// 
		// buttonExtrasSix
		// 
		this.buttonExtrasSix.Location = new Point(282, 434);
		this.buttonExtrasSix.Size = new Size(90, 26);
		this.buttonExtrasSix.Name = "buttonExtrasSix";
		this.buttonExtrasSix.TabIndex = 4;
		this.buttonExtrasSix.Text = "Font...";
		this.buttonExtrasSix.Click += this.OnChooseFontClick;
		// 
		// buttonApply
		// 
		this.buttonApply.Location = new Point(588, 544);
		this.buttonApply.Size = new Size(90, 26);
		this.buttonApply.Name = "buttonApply";
		this.buttonApply.TabIndex = 1;
		this.buttonApply.Text = "OK";
		this.buttonApply.Click += this.AcceptOptions;
		// 
		// buttonReset
		// 
		this.buttonReset.Location = new Point(684, 544);
		this.buttonReset.Size = new Size(90, 26);
		this.buttonReset.Name = "buttonReset";
		this.buttonReset.TabIndex = 2;
		this.buttonReset.Text = "Cancel";
		this.buttonReset.DialogResult = DialogResult.Cancel;
		// 
		// SettingsForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.buttonReset;
		this.ClientSize = new Size(780, 580);
		this.Controls.Add(this.MainTabs);
		this.Controls.Add(this.buttonApply);
		this.Controls.Add(this.buttonReset);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SettingsForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Options";
		this.Load += this.LoadSavedFont;
		this.VisibleChanged += this.LoadOptions;
		this.groupListOther.ResumeLayout(false);
		this.groupListOther.PerformLayout();
		this.groupListNotes.ResumeLayout(false);
		this.groupListNotes.PerformLayout();
		this.tabList.ResumeLayout(false);
		this.tabList.PerformLayout();
		this.tabSettings.ResumeLayout(false);
		this.tabSettings.PerformLayout();
		this.tabExtras.ResumeLayout(false);
		this.tabExtras.PerformLayout();
		this.tabAdvanced.ResumeLayout(false);
		this.tabAdvanced.PerformLayout();
		this.groupListEdit.ResumeLayout(false);
		this.groupListEdit.PerformLayout();
		this.groupListActions.ResumeLayout(false);
		this.groupListActions.PerformLayout();
		this.groupDetailsSix.ResumeLayout(false);
		this.groupDetailsSix.PerformLayout();
		this.groupDetailsFive.ResumeLayout(false);
		this.groupDetailsFive.PerformLayout();
		this.groupDetailsFour.ResumeLayout(false);
		this.groupDetailsFour.PerformLayout();
		this.tabOutput.ResumeLayout(false);
		this.tabOutput.PerformLayout();
		this.groupDetailsThree.ResumeLayout(false);
		this.groupDetailsThree.PerformLayout();
		this.groupDetailsExtra.ResumeLayout(false);
		this.groupDetailsExtra.PerformLayout();
		this.groupDetails.ResumeLayout(false);
		this.groupDetails.PerformLayout();
		this.groupMisc.ResumeLayout(false);
		this.groupMisc.PerformLayout();
		this.groupOptionsExtra.ResumeLayout(false);
		this.groupOptionsExtra.PerformLayout();
		this.tabDetails.ResumeLayout(false);
		this.tabDetails.PerformLayout();
		this.tabOptions.ResumeLayout(false);
		this.tabOptions.PerformLayout();
		this.groupExclude.ResumeLayout(false);
		this.groupExclude.PerformLayout();
		this.groupInclude.ResumeLayout(false);
		this.groupInclude.PerformLayout();
		this.groupFilter.ResumeLayout(false);
		this.groupFilter.PerformLayout();
		this.groupOptions.ResumeLayout(false);
		this.groupOptions.PerformLayout();
		this.groupSecurity.ResumeLayout(false);
		this.groupSecurity.PerformLayout();
		this.groupLogging.ResumeLayout(false);
		this.groupLogging.PerformLayout();
		this.groupNetwork.ResumeLayout(false);
		this.groupNetwork.PerformLayout();
		this.groupGeneral.ResumeLayout(false);
		this.groupGeneral.PerformLayout();
		this.tabFilters.ResumeLayout(false);
		this.tabFilters.PerformLayout();
		this.tabGeneral.ResumeLayout(false);
		this.tabGeneral.PerformLayout();
		this.MainTabs.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
