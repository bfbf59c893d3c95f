using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The options dialog's constructor and the members CrawlerForm reads that the other parts lack.
/// The option fields are copied from their controls when the dialog is accepted (and once at
/// construction, so they hold the defaults), and copied back into the controls whenever it opens.
/// The names CrawlerForm.StartButton.cs and CrawlerForm.FontsAndFiles.cs use reach the same options.
/// </summary>
public partial class SettingsForm : Form
{
	public int MaxEmailUserLength;

	public bool IncludeOfficeFiles;

	public bool RequireFilterWord;

	public int MinMobileDigits;

	public int MaxMobileDigits;

	public int MinLandlineDigits;

	public int MaxLandlineDigits;

	public int MaxDotsIndex;

	public int MaxHyphensIndex;

	public int MaxSpacesIndex;

	public int MaxCommasIndex;

	public int Limit;

	public int MaxEmailDomainLength;

	public bool VerifyEmailDomains;

	public int ExcludedDomainsMatchIndex;

	public int EmailKeywordsMatchIndex;

	public List<string> TickedDatePatterns = new List<string>();

	public bool ExtractPhoneNumbers;

	public bool ExtractEmailsAndLinks;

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
		return IsPageLimitChecked();
	}

	public bool IsRotationEnabled()
	{
		return rotateUserAgentCheck.Checked;
	}

	public void PickRandomAgent()
	{
		if (userAgentCombo.Items.Count > 0)
		{
			UserAgent = userAgentCombo.Items[agentRandom.Next(userAgentCombo.Items.Count)].ToString();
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
		Exchange(maxPagesBox, ref MaxPagesToCrawl, save);
		Exchange(maxPagesPerDomainBox, ref MaxPagesPerDomain, save);
		Exchange(searchEnginePagesBox, ref MaxPagesPerSearchEngine, save);
		Exchange(crawlDelayBox, ref MinCrawlDelay, save);
		Exchange(maxLinksPerPageBox, ref MaxLinksPerPage, save);
		Exchange(connectionsPerHostBox, ref ConnectionLimit, save);
		Exchange(maxMemoryBox, ref MaxMemoryMb, save);
		Exchange(requestTimeoutBox, ref RequestTimeoutSeconds, save);
		Exchange(autoSaveRowsBox, ref AutoSaveRows, save);
		Exchange(contentTypesBox, ref ContentTypes, save);
		Exchange(userAgentCombo, ref UserAgent, save);
		Exchange(extraKeywordsBox, ref ExtraKeywords, save);
		Exchange(projectNameBox, ref ProjectName, save);
		Exchange(loginUserBox, ref LoginUser, save);
		Exchange(loginPasswordBox, ref LoginPassword, save);
		Exchange(autoSaveCheck, ref AutoSave, save);
		Exchange(keepResultsOnDiskCheck, ref KeepResultsOnDisk, save);
		Exchange(saveLinksCheck, ref SaveLinks, save);
		Exchange(clearPreviewFileCheck, ref ClearSharedFile, save);
		Exchange(filterWordsBox, ref filterWordsText, save);
		Exchange(excludedTermsBox, ref excludedTermsText, save);
		Exchange(blockedWordsBox, ref blockedWordsText, save);
		Exchange(excludedWordsBox, ref excludedWordsText, save);
		Exchange(blockedUrlsBox, ref blockedUrlsText, save);
		Exchange(excludedEmailDomainsBox, ref excludedEmailDomainsText, save);
		Exchange(emailKeywordsBox, ref emailKeywordsText, save);
		Exchange(requiredEmailWordsBox, ref requiredEmailWordsText, save);
		ExchangeIndex(emailKeywordsMatchCombo, ref EmailKeywordsMatchIndex, save);
		ExchangeIndex(excludedDomainsMatchCombo, ref ExcludedDomainsMatchIndex, save);
		Exchange(extractPhonesCheck, ref ExtractPhoneNumbers, save);
		Exchange(extractEmailsCheck, ref ExtractEmailsAndLinks, save);
		Exchange(landlineCheck, ref ExtractLandlines, save);
		Exchange(mobileCheck, ref ExtractMobiles, save);
		Exchange(minLandlineDigitsCombo, ref MinLandlineDigits, save);
		Exchange(maxLandlineDigitsCombo, ref MaxLandlineDigits, save);
		Exchange(minMobileDigitsCombo, ref MinMobileDigits, save);
		Exchange(maxMobileDigitsCombo, ref MaxMobileDigits, save);
		Exchange(allowExtraDigitCheck, ref AllowExtraDigit, save);
		Exchange(leadingZeroCheck, ref RequireLeadingZero, save);
		ExchangeIndex(maxHyphensCombo, ref MaxHyphensIndex, save);
		ExchangeIndex(maxDotsCombo, ref MaxDotsIndex, save);
		ExchangeIndex(maxSpacesCombo, ref MaxSpacesIndex, save);
		ExchangeIndex(maxCommasCombo, ref MaxCommasIndex, save);
		ExchangeIndex(filterWordsMatchCombo, ref MatchMode, save);
		Exchange(requireFilterWordCheck, ref RequireFilterWord, save);
		Exchange(sameDomainEmailsCheck, ref SameDomainEmailsOnly, save);
		Exchange(verifyEmailDomainsCheck, ref VerifyEmailDomains, save);
		Exchange(maxEmailUserLengthBox, ref MaxEmailUserLength, save);
		Exchange(maxEmailDomainLengthBox, ref MaxEmailDomainLength, save);
		Exchange(numbersInLinksCheck, ref NumbersInLinks, save);
		Exchange(officeFilesCheck, ref IncludeOfficeFiles, save);
		Exchange(hiddenValuesCheck, ref ReadHiddenValues, save);
		Exchange(phoneRemoveCssCheck, ref PhoneRemoveCss, save);
		Exchange(phoneRemoveScriptsCheck, ref PhoneRemoveScripts, save);
		Exchange(phoneRemoveEntitiesCheck, ref PhoneRemoveEntities, save);
		Exchange(alwaysLoginCheck, ref AlwaysLogin, save);
		Exchange(emailRemoveCssCheck, ref EmailRemoveCss, save);
		Exchange(emailRemoveScriptsCheck, ref EmailRemoveScripts, save);
		Exchange(skipUrlsBox, ref skipUrlsText, save);
		Exchange(pageKeywordsBox, ref pageKeywordsText, save);
		Exchange(pageKeywordsInTextCheck, ref PageKeywordsInText, save);
		Exchange(pageKeywordsAllCheck, ref PageKeywordsAll, save);
		Exchange(rejectWordsBox, ref RejectWordsText, save);
		Exchange(rejectWordsInTitleCheck, ref RejectWordsInTitle, save);
		Exchange(rejectWordsAllCheck, ref RejectWordsAll, save);
		Exchange(urlMustHaveBox, ref urlMustHaveText, save);
		Exchange(onlyUrlsWithWordCheck, ref OnlyUrlsWithWord, save);
		Exchange(urlMustNotHaveBox, ref urlMustNotHaveText, save);
		Exchange(pageMustContainBox, ref PageMustContainText, save);
		Exchange(mustContainInTitleCheck, ref MustContainInTitle, save);
		Exchange(mustContainAllCheck, ref MustContainAll, save);
		Exchange(replacementsBox, ref replacementsText, save);
		Exchange(headerLinesBox, ref headerLinesText, save);
		Exchange(requiredTermsBox, ref RequiredTermsText, save);
		Exchange(optionalTermsBox, ref OptionalTermsText, save);
		Exchange(respectRobotsCheck, ref RespectRobotsTxt, save);
		Exchange(ignoreRobotsIfRootDisallowedCheck, ref IgnoreRobotsIfRootDisallowed, save);
		Exchange(metaNoFollowCheck, ref RespectMetaNoFollow, save);
		Exchange(xRobotsNoFollowCheck, ref RespectXRobotsNoFollow, save);
		Exchange(anchorNoFollowCheck, ref RespectAnchorNoFollow, save);
		Exchange(sendCookiesCheck, ref SendCookies, save);
		Exchange(compressedResponsesCheck, ref AcceptCompressed, save);
		Exchange(checkSslCheck, ref ValidateSslCertificates, save);
		Exchange(retryFailedPagesCheck, ref AskToResume, save);
		Exchange(stopDomainCheck, ref StopDomainAfterResults, save);
		Exchange(stopDomainResultsBox, ref StopDomainResultCount, save);
		Exchange(skipDomainCheck, ref SkipDomainAfterFailures, save);
		Exchange(skipDomainFailuresBox, ref SkipDomainFailureCount, save);
		Exchange(adjustSearchDelayCheck, ref AdjustSearchEngineDelay, save);
		Exchange(searchDelayFromBox, ref SearchEngineMinDelay, save);
		Exchange(searchDelayToBox, ref SearchEngineMaxDelay, save);
		Exchange(browserForSearchEnginesCheck, ref BrowserForSearchEngines, save);
		Exchange(browserScrollSearchPagesCheck, ref BrowserScrollSearchPages, save);
		Exchange(browserForEverySiteCheck, ref BrowserForEverySite, save);
		Exchange(browserScrollPagesCheck, ref BrowserScrollPages, save);
		Exchange(useProxiesCheck, ref UseProxies, save);
		Exchange(proxyTestUrlBox, ref proxyTestUrl, save);
		if (save)
		{
			UpdateLimit();
			TickedDatePatterns = datePatternList.CheckedItems.Cast<ListViewItem>().Select(item => item.Text.Trim()).Where(line => line.Length > 0).ToList();
			List<ListViewItem> proxies = proxyList.CheckedItems.Cast<ListViewItem>().ToList();
			ProxyHosts = string.Join("\r", proxies.Select(item => item.SubItems[1].Text.Trim()));
			ProxyPorts = string.Join("\r", proxies.Select(item => item.SubItems[3].Text.Trim()));
			ProxyUsers = string.Join("\r", proxies.Select(item => item.SubItems[4].Text.Trim()));
			ProxyPasswords = string.Join("\r", proxies.Select(item => item.SubItems[5].Text.Trim()));
			ProxyTypes = string.Join("\r", proxies.Select(item => item.SubItems[2].Text.Trim()));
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

	public bool RequireFilters => ExtractPhoneNumbers;

	public string AllowedDomainsText => ExcludedEmailDomainsText;

	public string KeywordFiltersText => EmailKeywordsText;

	public string BlockedWords2Text => RequiredEmailWordsText;

	public string SkipPatternsText => PageMustContainText;

	public bool HasPageLimit()
	{
		return IsLimitEnabled();
	}

	public int PageLimit => Limit;

	public bool UseSavedJob => BrowserForSearchEngines;

	public bool UseSearchEngines => AdjustSearchEngineDelay;

	public bool MonitorEnabled => VerifyEmailDomains;
}
