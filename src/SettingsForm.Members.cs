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

	private List<int> changeModeIndexes = new List<int>();

	private List<int> editedDatePatternIndexes = new List<int>();

	private int editedEntryIndex = -1;

	private Random agentRandom = new Random();

	public SettingsForm(CrawlerForm form)
	{
		InitializeComponent();
		crawlerForm = form;
		LoadLists();
		UpdateBrowserStates();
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

	public bool IsTextLinksEnabled()
	{
		return textLinksCheck.Checked;
	}

	public bool IsLimitEnabled()
	{
		return IsAppendEnabled();
	}

	public bool IsRotationEnabled()
	{
		return rotateUserAgentCheck.Checked;
	}

	public void PickRandomAgent()
	{
		if (userAgentCombo.Items.Count > 0)
		{
			Encoding = userAgentCombo.Items[agentRandom.Next(userAgentCombo.Items.Count)].ToString();
		}
	}

	public void SelectTab(int index)
	{
		MainTabs.SelectedIndex = index;
	}

	private void LoadLists()
	{
		datePatternList.Items.Clear();
		LoadDatePatterns();
		entryList.Items.Clear();
		LoadEntriesFromIni();
	}

	private void SaveAllLists()
	{
		SaveEntriesToIni();
		SaveDatePatterns();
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
		Exchange(maxPagesBox, ref MinSize, save);
		Exchange(maxPagesPerDomainBox, ref MinAge, save);
		Exchange(searchEnginePagesBox, ref EndOffset, save);
		Exchange(crawlDelayBox, ref MaxAge, save);
		Exchange(maxLinksPerPageBox, ref Height, save);
		Exchange(connectionsPerHostBox, ref MarginTop, save);
		Exchange(maxMemoryBox, ref MarginRight, save);
		Exchange(requestTimeoutBox, ref MarginBottom2, save);
		Exchange(autoSaveRowsBox, ref RetryTimeout, save);
		Exchange(contentTypesBox, ref Message, save);
		Exchange(userAgentCombo, ref Encoding, save);
		Exchange(extraKeywordsBox, ref Mode, save);
		Exchange(projectNameBox, ref ExcludePattern, save);
		Exchange(loginUserBox, ref Caption, save);
		Exchange(loginPasswordBox, ref Hint, save);
		Exchange(autoSaveCheck, ref LogToFile, save);
		Exchange(keepResultsOnDiskCheck, ref IsDirty, save);
		Exchange(saveLinksCheck, ref EnableNotifications, save);
		Exchange(clearPreviewFileCheck, ref ShowPreview2, save);
		Exchange(filterWordsBox, ref category, save);
		Exchange(excludedTermsBox, ref keywords, save);
		Exchange(blockedWordsBox, ref notes, save);
		Exchange(excludedWordsBox, ref version, save);
		Exchange(blockedUrlsBox, ref comment, save);
		Exchange(excludedEmailDomainsBox, ref owner, save);
		Exchange(emailKeywordsBox, ref location, save);
		Exchange(requiredEmailWordsBox, ref reference, save);
		ExchangeIndex(emailKeywordsMatchCombo, ref SortIndex, save);
		ExchangeIndex(excludedDomainsMatchCombo, ref ModeIndex, save);
		Exchange(extractPhonesCheck, ref ShowSubtitle, save);
		Exchange(extractEmailsCheck, ref ShowTitle, save);
		Exchange(landlineCheck, ref CaseSensitive2, save);
		Exchange(mobileCheck, ref IsCancelled, save);
		Exchange(minPhoneDigitsCombo, ref ImageWidth, save);
		Exchange(maxPhoneDigitsCombo, ref ImageHeight, save);
		Exchange(minMobileDigitsCombo, ref FirstColumnCount, save);
		Exchange(maxMobileDigitsCombo, ref FirstRowCount, save);
		Exchange(allowExtraDigitCheck, ref IsPaused, save);
		Exchange(leadingZeroCheck, ref HasErrors, save);
		ExchangeIndex(maxHyphensCombo, ref LevelOneIndex, save);
		ExchangeIndex(maxDotsCombo, ref Level, save);
		ExchangeIndex(maxSpacesCombo, ref LevelTwoIndex, save);
		ExchangeIndex(maxCommasCombo, ref LevelFourIndex, save);
		ExchangeIndex(filterWordsMatchCombo, ref Timeout, save);
		Exchange(requireFilterWordCheck, ref EnableShadow, save);
		Exchange(sameDomainEmailsCheck, ref AllowMultiple, save);
		Exchange(verifyEmailDomainsCheck, ref Minimized, save);
		Exchange(maxEmailUserLengthBox, ref Columns, save);
		Exchange(maxEmailDomainLengthBox, ref MarginBottom, save);
		Exchange(numbersInLinksCheck, ref AllowUpload, save);
		Exchange(officeFilesCheck, ref EnableOutline, save);
		Exchange(hiddenValuesCheck, ref ShowHidden, save);
		Exchange(phoneRemoveCssCheck, ref AutoStart, save);
		Exchange(phoneRemoveScriptsCheck, ref Verbose, save);
		Exchange(phoneRemoveEntitiesCheck, ref IsEnabled, save);
		Exchange(alwaysLoginCheck, ref Compact, save);
		Exchange(emailRemoveCssCheck, ref ShowDetails, save);
		Exchange(emailRemoveScriptsCheck, ref UseCache, save);
		Exchange(skipUrlsBox, ref title, save);
		Exchange(pageKeywordsBox, ref path, save);
		Exchange(pageKeywordsInTextCheck, ref IsVisible, save);
		Exchange(pageKeywordsAllCheck, ref IsActive, save);
		Exchange(rejectWordsBox, ref Target, save);
		Exchange(rejectWordsInTitleCheck, ref IsExpanded, save);
		Exchange(rejectWordsAllCheck, ref IsSelected, save);
		Exchange(urlMustHaveBox, ref author, save);
		Exchange(onlyUrlsWithWordCheck, ref ReplaceExisting, save);
		Exchange(urlMustNotHaveBox, ref label, save);
		Exchange(pageMustContainBox, ref Prefix, save);
		Exchange(mustContainInTitleCheck, ref OverwriteExisting, save);
		Exchange(mustContainAllCheck, ref ShowPreview, save);
		Exchange(replacementsBox, ref source, save);
		Exchange(headerLinesBox, ref tag, save);
		Exchange(requiredTermsBox, ref Format, save);
		Exchange(optionalTermsBox, ref FooterText, save);
		Exchange(respectRobotsCheck, ref ShowErrors, save);
		Exchange(ignoreRobotsIfRootDisallowedCheck, ref Notify, save);
		Exchange(metaNoFollowCheck, ref CaseSensitive, save);
		Exchange(xRobotsNoFollowCheck, ref EncryptOutput, save);
		Exchange(anchorNoFollowCheck, ref UseRegex, save);
		Exchange(sendCookiesCheck, ref ConfirmBeforeDelete, save);
		Exchange(compressedResponsesCheck, ref IsValid, save);
		Exchange(checkSslCheck, ref AllowMultiple2, save);
		Exchange(retryFailedPagesCheck, ref ShowStatistics, save);
		Exchange(stopDomainCheck, ref UseBuffer, save);
		Exchange(stopDomainResultsBox, ref BufferSize2, save);
		Exchange(skipDomainCheck, ref IncludeSubfolders, save);
		Exchange(skipDomainFailuresBox, ref BufferSize, save);
		Exchange(adjustSearchDelayCheck, ref EnableLogging, save);
		Exchange(searchDelayFromBox, ref LowerLimit, save);
		Exchange(searchDelayToBox, ref ProcessedBytes, save);
		Exchange(browserForSearchEnginesCheck, ref EnableLogging2, save);
		Exchange(browserScrollSearchPagesCheck, ref ConfirmExit, save);
		Exchange(browserForEverySiteCheck, ref CompressData, save);
		Exchange(browserScrollPagesCheck, ref AppendOutput, save);
		Exchange(useProxiesCheck, ref IsReadOnly, save);
		Exchange(proxyTestUrlBox, ref subtitle, save);
		if (save)
		{
			UpdateLimit();
			PendingLines = datePatternList.CheckedItems.Cast<ListViewItem>().Select(item => item.Text.Trim()).Where(line => line.Length > 0).ToList();
			List<ListViewItem> proxies = proxyList.CheckedItems.Cast<ListViewItem>().ToList();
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
