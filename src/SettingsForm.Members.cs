using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The options dialog's constructor and the members CrawlerForm reads that the other parts lack.
/// The option fields are copied from their controls when the dialog is accepted (and once at
/// construction, so they hold the defaults), and copied back into the controls whenever it opens.
/// The names CrawlerForm.9.cs and CrawlerForm.12.cs use reach the same options.
/// </summary>
public partial class SettingsForm : Form
{
	public int Columns;

	public bool EnableOutline;

	public bool EnableShadow;

	public int FirstColumnCount;

	public int FirstRowCount;

	public int ImageWidth;

	public int ImageHeight;

	public int Level;

	public int LevelOneIndex;

	public int LevelTwoIndex;

	public int LevelFourIndex;

	public int Limit;

	public int MarginBottom;

	public bool Minimized;

	public int ModeIndex;

	public int SortIndex;

	public List<string> PendingLines = new List<string>();

	public bool ShowSubtitle;

	public bool ShowTitle;

	private List<int> fontSizeChoices = new List<int>();

	private List<int> lineChoices = new List<int>();

	private int lastCheckedIndex = -1;

	private Random agentRandom = new Random();

	public SettingsForm(CrawlerForm form)
	{
		InitializeComponent();
		crawlerForm = form;
		LoadConfiguration();
		UpdateAllStates();
		ExchangeOptions(true);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && Components != null)
		{
			Components.Dispose();
		}
		base.Dispose(disposing);
	}

	public bool IsDryRunEnabled()
	{
		return DryRunCheck.Checked;
	}

	public bool IsLimitEnabled()
	{
		return IsAppendEnabled();
	}

	public bool IsRotationEnabled()
	{
		return RotateCheckBox.Checked;
	}

	public void PickRandomAgent()
	{
		if (AgentCombo.Items.Count > 0)
		{
			Encoding = AgentCombo.Items[agentRandom.Next(AgentCombo.Items.Count)].ToString();
		}
	}

	public void SelectTab(int index)
	{
		MainTabs.SelectedIndex = index;
	}

	private void LoadConfiguration()
	{
		listExtras.Items.Clear();
		LoadProxyList();
		ConfigList.Items.Clear();
		LoadEntriesFromIni();
	}

	private void SaveEntriesToFile()
	{
		SaveEntriesToIni();
		SaveProxyList();
	}

	private void AcceptOptions(object sender, EventArgs e)
	{
		ExchangeOptions(true);
		DialogResult = DialogResult.OK;
	}

	private void LoadOptions(object sender, EventArgs e)
	{
		if (Visible)
		{
			ExchangeOptions(false);
		}
	}

	/// <summary>
	/// Copies every option from its control (save) or into it (load).
	/// </summary>
	private void ExchangeOptions(bool save)
	{
		Exchange(MinSizeBox, ref MinSize, save);
		Exchange(MinAgeBox, ref MinAge, save);
		Exchange(MaxSizeBox, ref EndOffset, save);
		Exchange(MaxAgeBox, ref MaxAge, save);
		Exchange(MarginLeftBox, ref Height, save);
		Exchange(MarginTopBox, ref MarginTop, save);
		Exchange(MarginRightBox, ref MarginRight, save);
		Exchange(MarginBottomBox, ref MarginBottom2, save);
		Exchange(RetryTimeoutBox, ref RetryTimeout, save);
		Exchange(textFieldThree, ref Message, save);
		Exchange(AgentCombo, ref Encoding, save);
		Exchange(textFieldOne, ref Mode, save);
		Exchange(textFieldTwo, ref ExcludePattern, save);
		Exchange(textFieldFive, ref Caption, save);
		Exchange(textFieldSix, ref Hint, save);
		Exchange(SyncCheck, ref LogToFile, save);
		Exchange(checkExtrasSeven, ref IsDirty, save);
		Exchange(KeepOnTopCheck, ref EnableNotifications, save);
		Exchange(checkExtrasFive, ref ShowPreview2, save);
		Exchange(ProfileBox, ref category, save);
		Exchange(SuffixBox, ref keywords, save);
		Exchange(NotesBox, ref notes, save);
		Exchange(ExcerptBox, ref version, save);
		Exchange(SignatureBox, ref comment, save);
		Exchange(OutputBox, ref owner, save);
		Exchange(LogBox, ref location, save);
		Exchange(ReportBox, ref reference, save);
		ExchangeIndex(SourceCombo, ref SortIndex, save);
		ExchangeIndex(ModeCombo, ref ModeIndex, save);
		Exchange(checkOptionOne, ref ShowSubtitle, save);
		Exchange(ShowTitleCheck, ref ShowTitle, save);
		Exchange(checkOptionThree, ref CaseSensitive2, save);
		Exchange(checkOptionFour, ref IsCancelled, save);
		Exchange(ImageWidthCombo, ref ImageWidth, save);
		Exchange(ImageHeightCombo, ref ImageHeight, save);
		Exchange(ThumbWidthCombo, ref FirstColumnCount, save);
		Exchange(ThumbHeightCombo, ref FirstRowCount, save);
		Exchange(checkOptionFive, ref IsPaused, save);
		Exchange(checkOptionSix, ref HasErrors, save);
		ExchangeIndex(QualityCombo, ref LevelOneIndex, save);
		ExchangeIndex(LevelCombo, ref Level, save);
		ExchangeIndex(PriorityCombo, ref LevelTwoIndex, save);
		ExchangeIndex(comboSettingTwo, ref LevelFourIndex, save);
		ExchangeIndex(comboMode, ref Timeout, save);
		Exchange(checkOptionSeven, ref EnableShadow, save);
		Exchange(AllowMultipleCheck, ref AllowMultiple, save);
		Exchange(MinimizedCheck, ref Minimized, save);
		Exchange(ColumnsBox, ref Columns, save);
		Exchange(RowsBox, ref MarginBottom, save);
		Exchange(LinkCheck, ref AllowUpload, save);
		Exchange(checkExtrasTwo, ref EnableOutline, save);
		Exchange(ShowHeaderCheck, ref ShowHidden, save);
		Exchange(ShowFooterCheck, ref AutoStart, save);
		Exchange(VerboseCheck, ref Verbose, save);
		Exchange(TrimCheck, ref IsEnabled, save);
		Exchange(checkSettingTwentyFive, ref Compact, save);
		Exchange(ShowDetailsCheck, ref ShowDetails, save);
		Exchange(checkSettingTwentyFour, ref UseCache, save);
		Exchange(TitleBox, ref title, save);
		Exchange(MainTextBox, ref path, save);
		Exchange(checkDetailThree, ref IsVisible, save);
		Exchange(checkDetailFour, ref IsActive, save);
		Exchange(TargetBox, ref Target, save);
		Exchange(checkDetailFive, ref IsExpanded, save);
		Exchange(checkDetailSix, ref IsSelected, save);
		Exchange(SubjectBox, ref author, save);
		Exchange(RecursiveCheck, ref ReplaceExisting, save);
		Exchange(DescriptionBox, ref label, save);
		Exchange(PrefixBox, ref Prefix, save);
		Exchange(OverwriteCheck, ref OverwriteExisting, save);
		Exchange(PreserveTimeCheck, ref ShowPreview, save);
		Exchange(SourceBox, ref source, save);
		Exchange(HeaderBox, ref tag, save);
		Exchange(ExpressionBox, ref Format, save);
		Exchange(FooterBox, ref FooterText, save);
		Exchange(ShowErrorsCheck, ref ShowErrors, save);
		Exchange(NotifyCheck, ref Notify, save);
		Exchange(CaseSensitiveCheck, ref CaseSensitive, save);
		Exchange(EncryptCheck, ref EncryptOutput, save);
		Exchange(checkExtrasOne, ref UseRegex, save);
		Exchange(ConfirmDeleteCheck, ref ConfirmBeforeDelete, save);
		Exchange(CompressCheck, ref IsValid, save);
		Exchange(ValidateLinksCheck, ref AllowMultiple2, save);
		Exchange(ShowStatsCheck, ref ShowStatistics, save);
		Exchange(UseBufferCheck, ref UseBuffer, save);
		Exchange(BufferSizeBox, ref BufferSize2, save);
		Exchange(KeepBackupCheck, ref IncludeSubfolders, save);
		Exchange(RetryBox, ref BufferSize, save);
		Exchange(LoggingCheck, ref EnableLogging, save);
		Exchange(LowerLimitBox, ref LowerLimit, save);
		Exchange(UpperLimitBox, ref ProcessedBytes, save);
		Exchange(ShowProgressCheck, ref EnableLogging2, save);
		Exchange(ReplaceCheck, ref ConfirmExit, save);
		Exchange(UseHeaderCheck, ref CompressData, save);
		Exchange(AppendOutputCheck, ref AppendOutput, save);
		Exchange(checkSettingTwelve, ref IsReadOnly, save);
		Exchange(textSettingSixteen, ref subtitle, save);
		if (save)
		{
			UpdateLimit();
			PendingLines = listExtras.CheckedItems.Cast<ListViewItem>().Select(item => item.Text.Trim()).Where(line => line.Length > 0).ToList();
			List<ListViewItem> proxies = FilterList.CheckedItems.Cast<ListViewItem>().ToList();
			NameList = string.Join("\r", proxies.Select(item => item.SubItems[1].Text.Trim()));
			Password = string.Join("\r", proxies.Select(item => item.SubItems[3].Text.Trim()));
			Host = string.Join("\r", proxies.Select(item => item.SubItems[4].Text.Trim()));
			DateList = string.Join("\r", proxies.Select(item => item.SubItems[5].Text.Trim()));
			Domain = string.Join("\r", proxies.Select(item => item.SubItems[2].Text.Trim()));
		}
	}

	private static void Exchange(Control control, ref string option, bool save)
	{
		if (save)
		{
			option = control.Text.Trim();
		}
		else
		{
			control.Text = option;
		}
	}

	private static void Exchange(Control control, ref int option, bool save)
	{
		if (save)
		{
			int.TryParse(control.Text.Trim(), out option);
		}
		else
		{
			control.Text = option.ToString();
		}
	}

	private static void Exchange(Control control, ref long option, bool save)
	{
		if (save)
		{
			long.TryParse(control.Text.Trim(), out option);
		}
		else
		{
			control.Text = option.ToString();
		}
	}

	private static void Exchange(CheckBox control, ref bool option, bool save)
	{
		if (save)
		{
			option = control.Checked;
		}
		else
		{
			control.Checked = option;
		}
	}

	private static void ExchangeIndex(ComboBox control, ref int option, bool save)
	{
		if (save)
		{
			option = control.SelectedIndex;
		}
		else
		{
			control.SelectedIndex = option;
		}
	}

	public string FilterWordsText => Category;

	public string ExcludedTermsText => Keywords;

	public string BlockedWordsText => Notes;

	public bool ExtractPhones => CaseSensitive2;

	public bool ExtractMobiles => IsCancelled;

	public int MinPhoneDigits => ImageWidth;

	public int MaxPhoneDigits => ImageHeight;

	public int MinMobileDigits => FirstColumnCount;

	public int MaxMobileDigits => FirstRowCount;

	public int MatchMode => Timeout;

	public bool RequireFilters => ShowSubtitle;

	public string ExcludedWordsText => Version;

	public string BlockedUrlsText => Comment;

	public string AllowedDomainsText => Owner;

	public string KeywordFiltersText => Location;

	public string BlockedWords2Text => Reference;

	public string ExtraKeywords => Mode;

	public string ProjectName => ExcludePattern;

	public bool ClearSharedFile => ShowPreview2;

	public string SkipPatternsText => Prefix;

	public string ReplacePatternsText => Source;

	public string HeaderLinesText => Tag;

	public string RequiredTermsText => Format;

	public string OptionalTermsText => FooterText;

	public bool AskToResume => ShowStatistics;

	public bool HasPageLimit()
	{
		return IsLimitEnabled();
	}

	public int PageLimit => Limit;

	public bool UseSavedJob => EnableLogging2;

	public bool UseSearchEngines => EnableLogging;

	public bool MonitorEnabled => Minimized;

	public bool EtaChecked => ShowSubtitle;

	public bool ZetaChecked => ShowTitle;
}
