/*
 * Builds a crawler from the form's settings, runs it, and restores the UI when the crawl ends or
 * is stopped. CreateCrawler turns check boxes, combos and options into a CrawlConfiguration.
 * DoWork then gives the start URLs, filter lists and event handlers to the form's crawler field
 * and runs Crawl. When Crawl returns or throws, FinishCrawl flushes results, re-enables the tabs
 * and shows the queued link count. The Stop button calls StopCrawler and starts
 * WaitForCrawlerStop, which later calls ResetAfterStop; resultsFlushed stops the two paths from
 * flushing twice, and Pause and Resume suspend and resume crawlThread directly.
 */
using LorbeRen.Properties;
using Abot.Crawler;
using Abot.Poco;
using log4net.Config;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ThreadState = System.Threading.ThreadState;

public partial class BrowserForm : Form, CefSharp.IRequestHandler
{
	/// <summary>
	/// With resume false the crawl caches are reset first; with resume true they are kept and the
	/// flag is passed on to PoliteWebCrawler. Any exception shows an error code with the stack
	/// trace and returns null, so callers must handle a null crawler.
	/// </summary>
	private IWebCrawler CreateCrawler(bool isSearchEngine, bool resume = false)
	{
		try
		{
			if (!resume)
			{
				InitializeCrawlCaches();
			}
			// Crawl modes: 1 = links only, 2 = the default for e-mail crawls and search results, 3
			// = from radioAll. A search-engine crawl drops to mode 1 when linksOnlyCheck is checked.
			int crawlMode = 2;
			// Only a search-engine crawl reads linksOnlyCheck, and only a site crawl reads the
			// radio buttons; any other radio choice keeps mode 2.
			if (!isSearchEngine)
			{
				if (this.radioLinks.Checked)
				{
					crawlMode = 1;
				}
				else if (this.radioAll.Checked)
				{
					crawlMode = 3;
				}
			}
			else if (this.linksOnlyCheck.Checked)
			{
				crawlMode = 1;
			}
			CrawlConfiguration crawlConfiguration = new CrawlConfiguration
			{
				CrawlTimeoutSeconds = 0,
				DownloadableContentTypes = ((this.options.ContentTypes == "") ? UiText.DefaultContentTypes : this.options.ContentTypes),
				IsExternalPageCrawlingEnabled = true,
				IsExternalPageLinksCrawlingEnabled = true,
				MaxRetryCount = (this.options.RetryFailedPages ? 2 : 0),
				IsMaxEmailsPerDomainEnabled = this.options.LimitEmailsPerDomain,
				IsStopCrawlingDomainWithNoResults = this.options.StopDomainWithNoResults,
				MaxCrawlDepth = ((!this.wholeWebsiteCheck.Checked || isSearchEngine || this.radioAll.Checked || (this.mainTabs.SelectedIndex != 1 && this.mainTabs.SelectedIndex != 3)) ? System.Convert.ToInt32(this.crawlDepthCombo.SelectedItem) : 5000),
				ExternalWebsiteCrawlDepth = ((isSearchEngine && !this.linksOnlyCheck.Checked) || (!isSearchEngine && this.radioExternal.Checked) ? System.Convert.ToInt32(this.externalDepthCombo.SelectedItem) : 0),
				crawlType = crawlMode,
				IsOnlyParseURLHaving = (this.options.OnlyParseUrlsHaving && this.options.UrlMustHave.Length > 0),
				MaxConcurrentThreads = System.Convert.ToInt32(this.threadsCombo.SelectedItem)
			};
			// Without documents, the PDF and Office entries are removed from the content-type list
			// by plain text replacement.
			if (!this.options.IncludeDocuments)
			{
				crawlConfiguration.DownloadableContentTypes = crawlConfiguration.DownloadableContentTypes.Replace(UiText.PdfContentTypeEntry, "").Replace(UiText.OfficeContentTypeEntries, "");
			}
			if (!isSearchEngine)
			{
				// MaxConcurrentThreads is taken from threadsCombo. A non-numeric
				// entry falls back to 10 threads here, but the initializer has already converted
				// the same item, so such an entry throws there first.
				crawlConfiguration.MaxConcurrentThreads = (IsNumeric(this.threadsCombo.SelectedItem.ToString()) ? System.Convert.ToInt32(this.threadsCombo.SelectedItem) : 10);
				// DoWork reads lastCrawlMode later to decide whether to register the start hosts
				// as parent domains.
				this.lastCrawlMode = crawlMode;
				switch (crawlMode)
				{
				// Links only: external pages are fetched but their links are not followed. A
				// checked whole-website box lifts the depth to 5000 on any tab.
				case 1:
					crawlConfiguration.IsExternalPageCrawlingEnabled = true;
					crawlConfiguration.IsExternalPageLinksCrawlingEnabled = false;
					crawlConfiguration.ExternalWebsiteCrawlDepth = 0;
					crawlConfiguration.MaxCrawlDepth = (this.wholeWebsiteCheck.Checked ? 5000 : System.Convert.ToInt32(this.crawlDepthCombo.SelectedItem));
					break;
				// Mode 2 follows external links and uses externalDepthCombo for their depth,
				// whichever radio button led here.
				case 2:
					crawlConfiguration.IsExternalPageCrawlingEnabled = true;
					crawlConfiguration.IsExternalPageLinksCrawlingEnabled = true;
					crawlConfiguration.MaxCrawlDepth = (this.wholeWebsiteCheck.Checked ? 5000 : System.Convert.ToInt32(this.crawlDepthCombo.SelectedItem));
					crawlConfiguration.ExternalWebsiteCrawlDepth = System.Convert.ToInt32(this.externalDepthCombo.SelectedItem);
					break;
				// Depth 0 with both external flags off keeps the crawl to the start pages.
				case 3:
					crawlConfiguration.IsExternalPageCrawlingEnabled = false;
					crawlConfiguration.IsExternalPageLinksCrawlingEnabled = false;
					crawlConfiguration.MaxCrawlDepth = 0;
					crawlConfiguration.ExternalWebsiteCrawlDepth = 0;
					break;
				}
			}
			else if (this.linksOnlyCheck.Checked)
			{
				crawlConfiguration.IsExternalPageCrawlingEnabled = true;
				crawlConfiguration.IsExternalPageLinksCrawlingEnabled = false;
				crawlConfiguration.MaxCrawlDepth = System.Convert.ToInt32(this.crawlDepthCombo.SelectedItem);
				crawlConfiguration.ExternalWebsiteCrawlDepth = 0;
			}
			else
			{
				crawlConfiguration.IsExternalPageCrawlingEnabled = true;
				crawlConfiguration.IsExternalPageLinksCrawlingEnabled = true;
				crawlConfiguration.MaxCrawlDepth = System.Convert.ToInt32(this.crawlDepthCombo.SelectedItem);
				crawlConfiguration.ExternalWebsiteCrawlDepth = System.Convert.ToInt32(this.externalDepthCombo.SelectedItem);
			}
			crawlConfiguration.IsRespectRobotsDotTextEnabled = false;
			crawlConfiguration.IsUriRecrawlingEnabled = false;
			crawlConfiguration.bAutoAdjustSearchEngineDelayTiming = (this.options.AutoAdjustSearchEngineDelay = false);
			crawlConfiguration.MaxPagesToCrawl = this.options.MaxPagesToCrawl;
			crawlConfiguration.MaxPagesToCrawlPerSearchEngine = this.options.MaxPagesPerSearchEngine;
			crawlConfiguration.MaxPagesToCrawlPerDomain = this.options.MaxPagesPerDomain;
			crawlConfiguration.MinCrawlDelayPerDomainMilliSeconds = this.options.MinCrawlDelay;
			crawlConfiguration.MinSearchEningeMinCrawlDelayPerDomainMilliSeconds = this.options.SearchEngineMinDelay;
			crawlConfiguration.MinSearchEningeMaxCrawlDelayPerDomainMilliSeconds = this.options.SearchEngineMaxDelay;
			crawlConfiguration.UserAgentString = this.options.UserAgent;
			crawlConfiguration.IsSaveLinksEnabled = (this.options.SaveLinksOption && this.options.SaveLinksEnabled);
			crawlConfiguration.IsRespectRobotsDotTextEnabled = this.options.RespectRobotsTxt;
			if (this.options.RespectRobotsTxt)
			{
				crawlConfiguration.RobotsDotTextUserAgentString = UiText.RobotsUserAgent;
			}
			crawlConfiguration.IsSendingCookiesEnabled = this.options.SendCookies;
			crawlConfiguration.IsHttpRequestAutomaticDecompressionEnabled = this.options.AutomaticDecompression;
			crawlConfiguration.IsSslCertificateValidationEnabled = this.options.ValidateSslCertificates;
			crawlConfiguration.IsRespectRobotsDotTextEnabled = this.options.RespectRobotsTxt;
			crawlConfiguration.IsRespectMetaRobotsNoFollowEnabled = this.options.RespectMetaNoFollow;
			crawlConfiguration.IsRespectHttpXRobotsTagHeaderNoFollowEnabled = this.options.RespectXRobotsNoFollow;
			crawlConfiguration.IsRespectAnchorRelNoFollowEnabled = this.options.RespectAnchorNoFollow;
			crawlConfiguration.IsIgnoreRobotsDotTextIfRootDisallowedEnabled = this.options.IgnoreRobotsIfRootDisallowed;
			crawlConfiguration.IsAlwaysLogin = this.options.AlwaysLogin;
			// A connection limit of 0 or less falls back to 2.
			crawlConfiguration.HttpServicePointConnectionLimit = ((this.options.ConnectionLimit > 0) ? this.options.ConnectionLimit : 2);
			crawlConfiguration.MaxLinksPerPage = this.options.MaxLinksPerPage;
			crawlConfiguration.MaxMemoryUsageInMb = this.options.MaxMemoryMb;
			// Only 1 to 299 seconds is taken as given; for example, 0 or 300 gives 10.
			crawlConfiguration.HttpRequestTimeoutInSeconds = ((this.options.RequestTimeoutSeconds > 0 && this.options.RequestTimeoutSeconds < 300) ? this.options.RequestTimeoutSeconds : 10);
			crawlConfiguration.LoginUser = this.options.LoginUser;
			crawlConfiguration.LoginPassword = this.options.LoginPassword;
			crawlConfiguration.IsCrawlDomainFoundOnSearchEngineOnly = this.linksOnlyCheck.Checked;
			crawlConfiguration.autoSaveDirectory = AppInfo.AutoSaveDirectory;
			crawlConfiguration.bPhoneExtractorOnly = environmentChecked;
			crawlConfiguration.bUseBrowserforSearchEngine = this.options.UseBrowserForSearchEngine;
			// Proxies are used only when the host text is longer than 5 characters. Hosts, ports,
			// users and passwords are split on '\r' and matched by position, so entry i of each
			// list belongs to the same proxy.
			if (this.options.UseProxies && this.options.ProxyHosts.Length > 5)
			{
				string[] hosts = this.options.ProxyHosts.Split(new char[]
				{
					'\r'
				});
				string[] ports = this.options.ProxyPorts.Split(new char[]
				{
					'\r'
				});
				string[] users = this.options.ProxyUsers.Split(new char[]
				{
					'\r'
				});
				string[] passwords = this.options.ProxyPasswords.Split(new char[]
				{
					'\r'
				});
				int index = 0;
				foreach (string host in hosts)
				{
					// A host whose port is not numeric is skipped, but index still advances so the
					// later lists stay aligned. Fewer ports or passwords than hosts throws here,
					// and the catch then returns null.
					if (IsNumeric(ports[index]))
					{
						WebProxy webProxy = new WebProxy(host, System.Convert.ToInt32(ports[index]));
						// Credentials are attached only when a non-empty user name exists at this
						// position.
						if (users.Length > index && users[index].Length > 0)
						{
							webProxy.Credentials = new NetworkCredential(users[index], passwords[index]);
						}
						// Pumps pending window messages between proxies so the status text can
						// repaint.
						this.SetStatusText(UiText.AddingProxyStatus);
						Thread.Sleep(1);
						Application.DoEvents();
						crawlConfiguration.ProxyServer.Add(webProxy);
					}
					index++;
				}
			}
			else
			{
				// Without proxies the list is set to null rather than left empty.
				crawlConfiguration.ProxyServer = null;
			}
			crawlConfiguration.ConfigurationExtensions.Add(UiText.ClientExtensionKey, UiText.ClientExtensionValue);
			crawlConfiguration.ConfigurationExtensions.Add(UiText.VersionExtensionKey, UiText.ProgramVersion);
			return new PoliteWebCrawler(crawlConfiguration, null, null, null, null, null, null, null, null, resume);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1032 + ex.StackTrace + UiText.InnerError + ex.Source);
			return null;
		}
	}

	/// <summary>
	/// Configures the form's crawler field from urlList and the options, runs the crawl, and always
	/// ends in FinishCrawl, whether the run succeeds or throws. urlList is changed in place: URLs
	/// that fail to parse and the last entry are removed.
	/// </summary>
	private void DoWork(List<string> urlList, bool isSearchEngineEmailCrawling, IWebCrawler crawler, int searchTab)
	{
		try
		{
			// Invoke runs the delegate on the UI thread and waits for it to finish before the
			// setup below continues.
			base.Invoke(new MethodInvoker(delegate()
			{
				// Runs on the UI thread because it reads the tab index and check box state.
				// Search-engine-only scanning applies only on tab 0 with searchResultsOnlyCheck checked.
				this.crawler.ScanOnlySearchEngine(this.mainTabs.SelectedIndex == 0 && this.searchResultsOnlyCheck.Checked);
			}));
			// Loads the log4net settings from the application configuration before crawling
			// starts.
			XmlConfigurator.Configure();
			// Only for searchTab 1 with lastCrawlMode 1 or 2. lastCrawlMode holds the crawl mode set in
			// CreateCrawler, so it is 0 before any non-search-engine crawl has run. Each URL's
			// lower-cased host is registered as a parent domain. URLs that fail to parse are
			// reported and then removed, so the root read below is always a parsable entry unless
			// every URL failed.
			if (searchTab == 1 && (this.lastCrawlMode == 1 || this.lastCrawlMode == 2))
			{
				List<string> domains = new List<string>();
				List<string> invalidUrls = new List<string>();
				foreach (string url in urlList)
				{
					try
					{
						string host = new Uri(url).Host.ToLower();
						domains.Add(host);
					}
					catch (Exception ex)
					{
						MessageBox.Show(UiText.InvalidUrlPrefix + url + UiText.InvalidUrlSuffix + ex.Message);
						invalidUrls.Add(url);
					}
				}
				if (domains.Count > 0)
				{
					this.crawler.ParentSearchDomains(domains);
				}
				if (invalidUrls.Count > 0)
				{
					foreach (string invalidUrl in invalidUrls)
					{
						urlList.Remove(invalidUrl);
					}
				}
			}
			// The last entry of urlList is the crawl root; it is read here and removed below, so
			// every entry before it is queued as an extra start link. With an empty list this
			// index is -1 and the catch below ends the run.
			Uri rootURI = ToUri(urlList[urlList.Count - 1]);
			// ParentSitesLinks gets the list while it still holds the root entry, so this call
			// must stay before the RemoveAt below.
			if (searchTab == 1 && !string.IsNullOrEmpty(this.options.TopLevelDomains))
			{
				this.crawler.ParentSitesLinks(urlList);
			}
			urlList.RemoveAt(urlList.Count - 1);
			if (urlList.Count > 0)
			{
				this.crawler.AddLinksToCrawl(urlList);
			}
			if (this.options.UrlFilterList != null)
			{
				List<string> urlFilters;
				// Each filter list is built the same way: lower-cased, line breaks replaced, split
				// on '\r', trimmed, and blank lines dropped, so " a.com " and an empty line give
				// just "a.com". warningList keeps the result even when it is empty.
				if ((urlFilters = this.warningList = (from line in Regex.Replace(this.options.UrlFilterList.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn)
				.Split(new char[]
				{
					'\r'
				})
				select line.Trim()).Where(line => line.Length > 0).ToList<string>()).Any<string>())
				{
					this.crawler.FilterURLList(urlFilters);
				}
			}
			if (this.options.Keywords != null)
			{
				List<string> keywords;
				if ((keywords = (from line in Regex.Replace(this.options.Keywords.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn)
				.Split(new char[]
				{
					'\r'
				})
				select line.Trim()).Where(line => line.Length > 0).ToList<string>()).Any<string>())
				{
					this.crawler.PageHasKeywords(keywords, this.options.KeywordScope, this.options.KeywordMode);
				}
			}
			// The previous run's terms are cleared first. If ExcludedUrls is null, the list stays
			// empty rather than null.
			if (this.excludedPageTerms != null && this.excludedPageTerms.Any<string>())
			{
				this.excludedPageTerms.Clear();
			}
			if (this.options.ExcludedUrls != null)
			{
				List<string> excluded = (from line in Regex.Replace(this.options.ExcludedUrls.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn)
				.Split(new char[]
				{
					'\r'
				})
				select line.Trim()).Where(line => line.Length > 0).ToList<string>();
				// An option with no usable lines leaves excludedPageTerms null rather than an
				// empty list.
				this.excludedPageTerms = (excluded.Any<string>() ? excluded : null);
			}
			if (this.options.UrlMustHave != null)
			{
				List<string> mustHave;
				if ((mustHave = (from line in Regex.Replace(this.options.UrlMustHave.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn)
				.Split(new char[]
				{
					'\r'
				})
				select line.Trim()).Where(line => line.Length > 0).ToList<string>()).Any<string>())
				{
					this.crawler.FilterPageURLMustHaveList(mustHave);
				}
			}
			if (this.options.UrlMustNotHave != null)
			{
				List<string> mustNotHave;
				if ((mustNotHave = (from line in Regex.Replace(this.options.UrlMustNotHave.ToLower(), UiText.LineBreakPattern, UiText.CarriageReturn)
				.Split(new char[]
				{
					'\r'
				})
				select line.Trim()).Where(line => line.Length > 0).ToList<string>()).Any<string>())
				{
					this.crawler.FilterPageURLMustNotHaveList(mustNotHave);
				}
			}
			// Top-level domains go to the crawler as the raw option string, without the line
			// splitting used above.
			if (!string.IsNullOrEmpty(this.options.TopLevelDomains))
			{
				this.crawler.TopLevelDomainsToCrawl(this.options.TopLevelDomains);
			}
			this.crawler.SetSearchEngineEmailCrawling(isSearchEngineEmailCrawling);
			// Handlers are attached with += on each run and are never removed in the code shown.
			this.crawler.PageCrawlStartingAsync += OnPageCrawlStarting;
			this.crawler.PageCrawlCompletedAsync += OnPageCrawlCompleted;
			this.crawler.PageCrawlDisallowedAsync += OnPageCrawlDisallowed;
			this.crawler.PageLinksCrawlDisallowedAsync += OnPageLinksCrawlDisallowed;
			this.crawler.SearchEnginePageLink += OnSearchEngineLink;
			this.crawler.ESearchComplete += OnSearchComplete;
			// Crawl returns when the crawl ends. Only then are StopCrawler, IsCrawling and
			// FinishCrawl called, in that order.
			this.crawler.Crawl(rootURI, null);
			this.crawler.StopCrawler();
			this.IsCrawling(true);
			activeForm.FinishCrawl();
		}
		catch (Exception)
		{
			// A run that fails (no start address, for one) ends as a finished one does.
			this.IsCrawling(true);
			activeForm.FinishCrawl();
		}
	}

	/// <summary>
	/// Static handler, so it reaches the form through activeForm.
	/// </summary>
	private static void OnSearchComplete(object sender, SearchComplete e)
	{
		activeForm.IsCrawling(true);
	}

	/// <summary>
	/// Runs at the end of DoWork on the crawl thread, so every UI change is sent through Invoke.
	/// Any exception skips the remaining UI steps, but isLicensed is still set at the end.
	/// </summary>
	private void FinishCrawl()
	{
		try
		{
			// resultsFlushed acts as a once-only guard: whichever of FinishCrawl or ResetAfterStop runs
			// first flushes the results, and the other then skips the flush.
			if (!this.resultsFlushed)
			{
				this.FlushResultsToLog();
			}
			this.resultsFlushed = true;
			try
			{
				// Errors from the thread-state check are ignored so the UI reset below still runs.
				if (this.IsCrawling(false) && this.workerThread != null && this.workerThread.ThreadState == ThreadState.Running)
				{
					this.IsCrawling(true);
				}
			}
			catch
			{
			}
			this.urlTextBox.Invoke(new MethodInvoker(delegate()
			{
				this.urlTextBox.Visible = false;
			}));
			// Resets the shared page counter for the next run.
			crawledPages = 0;
			// Closing and nulling the writer lets ResetAfterStop skip it when it runs afterwards.
			if (this.appendWriter != null)
			{
				this.appendWriter.Close();
				this.appendWriter = null;
			}
			this.ShowProgressPanel(false);
			this.mainTabs.Invoke(new MethodInvoker(delegate()
			{
				foreach (object item in this.mainTabs.Controls)
				{
					Control control = (Control)item;
					control.Enabled = true;
				}
			}));
			this.progressPanel.Invoke(new MethodInvoker(delegate()
			{
				this.progressPanel.Visible = false;
			}));
			base.Invoke(new MethodInvoker(delegate()
			{
				this.SetBusyState(true);
			}));
			if (this.crawler != null)
			{
				try
				{
					// UrlInQueque returns -1 when it has no count to give, and then the label
					// keeps its old value. Errors here are ignored.
					this.queuedLinks = this.crawler.UrlInQueque(true);
					if (this.queuedLinks != -1L)
					{
						this.queueCountLabel.Invoke(new MethodInvoker(delegate()
						{
							this.lastQueuedLinks = this.queuedLinks;
							this.queueCountLabel.Text = this.lastQueuedLinks.ToString() ?? "";
						}));
					}
				}
				catch
				{
				}
			}
		}
		catch (Exception)
		{
		}
		// WaitForCrawlerStop polls isLicensed; setting it once the rest has run ends that wait,
		// so ResetAfterStop neither flushes again nor aborts this thread part way.
		isLicensed = true;
	}

	private void OptionsMenu_Click(object sender, EventArgs e)
	{
		try
		{
			this.options.ShowDialog();
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1033 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void HelpMenu_Click(object sender, EventArgs e)
	{
		try
		{
			Process.Start(UiText.HelpUrl);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1034 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void ExitMenu_Click(object sender, EventArgs e)
	{
		try
		{
			this.Close();
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1035 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	private void AboutMenu_Click(object sender, EventArgs e)
	{
		try
		{
			new AboutForm(environmentChecked, UiText.ProgramVersion).ShowDialog();
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1036 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// Changes the panel and urlTextBox only when the panel's visibility differs from the request,
	/// so repeated calls do nothing. Any error is ignored.
	/// </summary>
	private void ShowProgressPanel(bool show)
	{
		try
		{
			if (!show)
			{
				if (this.progressPanel.Visible)
				{
					this.progressPanel.Invoke(new MethodInvoker(delegate()
					{
						this.progressPanel.Visible = false;
					}));
					this.urlTextBox.Invoke(new MethodInvoker(delegate()
					{
						this.urlTextBox.Visible = false;
					}));
				}
			}
			else if (!this.progressPanel.Visible)
			{
				this.progressPanel.Invoke(new MethodInvoker(delegate()
				{
					this.progressPanel.Visible = true;
				}));
				// Brought to front only after it is made visible, so it shows above the other
				// controls.
				this.progressPanel.Invoke(new MethodInvoker(delegate()
				{
					this.progressPanel.BringToFront();
				}));
				this.urlTextBox.Invoke(new MethodInvoker(delegate()
				{
					this.urlTextBox.Visible = true;
				}));
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Runs on its own thread, started by StopButton_Click, so the UI thread is never blocked while
	/// it waits. It checks isLicensed every 100 ms, which FinishCrawl sets.
	/// </summary>
	private void WaitForCrawlerStop()
	{
		try
		{
			int waited = 0;
			this.ShowProgressPanel(false);
			while (!isLicensed)
			{
				Thread.Sleep(100);
				waited += 100;
				// After more than 90000 ms (the 901st check, at 90100 ms) it stops waiting and
				// resets anyway.
				if (waited > 90000)
				{
					this.busyLabel.Invoke(new MethodInvoker(delegate()
					{
						this.busyLabel.Visible = false;
					}));
					this.crawler.CloseDBConnection();
					break;
				}
			}
			this.busyLabel.Invoke(new MethodInvoker(delegate()
			{
				this.busyLabel.Visible = false;
			}));
			this.crawler.CloseDBConnection();
			// Called through activeForm after the busy label is hidden and the database connection
			// is closed.
			activeForm.ResetAfterStop();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Shares the resultsFlushed guard with FinishCrawl, so results are written once whichever path
	/// runs first.
	/// </summary>
	private void ResetAfterStop()
	{
		try
		{
			if (!this.resultsFlushed)
			{
				this.FlushResultsToLog();
			}
			this.resultsFlushed = true;
			// Aborts the crawl thread. Because of this, the UI reset below runs on whichever
			// thread called this method, not on the crawl thread.
			this.crawlThread.Abort();
			this.progressPanel.Invoke(new MethodInvoker(delegate()
			{
				this.progressPanel.Hide();
			}));
			crawledPages = 0;
			this.crawlTimer.Stop();
			this.crawling = false;
			IEnumerator enumerator = this.mainTabs.Controls.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					control.Invoke(new MethodInvoker(delegate()
					{
						control.Enabled = true;
					}));
				}
			}
		}
		catch
		{
		}
		// Kept in a separate try so a failure above still leaves the form unbusy and the writer
		// closed.
		try
		{
			this.SetBusyState(true);
		}
		catch
		{
		}
		try
		{
			if (this.appendWriter != null)
			{
				this.appendWriter.Close();
				this.appendWriter = null;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The confirm text and caption follow environmentChecked, choosing the phone wording when it
	/// is true and the e-mail wording otherwise.
	/// </summary>
	private void StopButton_Click(object sender, EventArgs e)
	{
		try
		{
			if (MessageBox.Show(UiText.StopConfirmPrefix + ((!environmentChecked) ? UiText.EmailModeName : UiText.PhoneModeName) + UiText.StopConfirmSuffix, ((!environmentChecked) ? UiText.StopCaptionEmail : UiText.StopCaptionPhone), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// In local mode a suspended thread is resumed first, so it can see stopLocalMode
				// and leave on its own.
				if (this.localMode)
				{
					try
					{
						if (this.crawlThread.ThreadState == ThreadState.Suspended)
						{
							this.crawlThread.Resume();
						}
						this.stopLocalMode = true;
					}
					catch
					{
					}
				}
				else
				{
					try
					{
						// A suspended thread cannot act on a stop request, so it is resumed before
						// StopCrawler is called.
						if (this.crawlThread.ThreadState == ThreadState.Suspended)
						{
							this.crawlThread.Resume();
						}
					}
					catch
					{
					}
					try
					{
						// When the button shows the Resume caption, the pause state is reset. The
						// one-second sleep gives the resumed thread time to run before the stop.
						if (this.pauseButton.Text.Contains(UiText.ResumeCaption))
						{
							if (this.crawlThread.ThreadState == ThreadState.Suspended)
							{
								this.crawlThread.Resume();
							}
							this.pauseButton.Text = UiText.PauseCaption;
							this.isPaused = false;
							this.pauseButton.Image = Resources.pause;
							Thread.Sleep(1000);
						}
					}
					catch
					{
					}
					try
					{
						if (this.threadPriority == 0)
						{
							this.busyLabel.Invoke(new MethodInvoker(delegate()
							{
								// Centres the label in its parent; for example, a parent 800 wide
								// and a label 200 wide gives Left 300.
								this.busyLabel.Left = (this.busyLabel.Parent.Width - this.busyLabel.Width) / 2;
								this.busyLabel.Top = (this.busyLabel.Parent.Height - this.busyLabel.Height) / 2;
								this.busyLabel.Text = UiText.StoppingMessage;
								this.busyLabel.Visible = true;
								this.busyLabel.BringToFront();
							}));
						}
					}
					catch
					{
					}
					try
					{
						this.crawler.StopCrawler();
						// The wait for the crawler runs on a new thread, so this click handler
						// returns at once.
						new Thread(new ThreadStart(this.WaitForCrawlerStop)).Start();
					}
					catch
					{
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1037 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// Suspends crawlThread and turns the tabs and menus back on, so settings can be used while
	/// paused. Stop stays disabled until ResumeCrawl.
	/// </summary>
	private void PauseCrawl()
	{
		try
		{
			this.crawlThread.Suspend();
			this.pauseButton.Text = UiText.ResumeCaption;
			this.stopButton.Enabled = false;
			this.isPaused = true;
			this.pauseButton.Image = Resources.resume;
			IEnumerator enumerator = this.mainTabs.Controls.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					control.Invoke(new MethodInvoker(delegate()
					{
						control.Enabled = true;
					}));
				}
			}
			this.SetMenusEnabled(true);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1038 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// Reverses PauseCrawl: the thread is resumed, Stop is re-enabled, and the tab controls and
	/// menus are disabled again for the running crawl.
	/// </summary>
	private void ResumeCrawl()
	{
		try
		{
			this.crawlThread.Resume();
			this.pauseButton.Text = UiText.PauseCaption;
			this.isPaused = false;
			this.stopButton.Enabled = true;
			this.pauseButton.Image = Resources.pause;
			IEnumerator enumerator = this.mainTabs.Controls.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					object item = enumerator.Current;
					((Control)item).Enabled = false;
				}
			}
			this.SetMenusEnabled(false);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1039 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// A single switch for the buttons and menu items that must stay off while a crawl runs.
	/// </summary>
	private void SetMenusEnabled(bool enabled = true)
	{
		try
		{
			this.clearResultsButton.Enabled = enabled;
			this.aboutButton.Enabled = enabled;
			this.pasteButton.Enabled = enabled;
			this.dataFolderButton.Enabled = enabled;
			this.removeRowsButton.Enabled = enabled;
			this.importButton.Enabled = enabled;
			this.aboutMenu.Enabled = enabled;
			this.optionsMenu.Enabled = enabled;
			this.resetSettingsMenu.Enabled = enabled;
			this.exportDatabaseMenu.Enabled = enabled;
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1040 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// The button caption decides the action. Pause acts only when the thread is Running or
	/// WaitSleepJoin, Resume only when it is Suspended, and any other state does nothing.
	/// </summary>
	private void PauseButton_Click(object sender, EventArgs e)
	{
		try
		{
			string caption = this.pauseButton.Text;
			if (!(caption == UiText.ResumeCaption))
			{
				if (caption == UiText.PauseCaption)
				{
					if (this.crawlThread.ThreadState == ThreadState.Running || this.crawlThread.ThreadState == ThreadState.WaitSleepJoin)
					{
						this.PauseCrawl();
					}
				}
			}
			else if (this.crawlThread.ThreadState == ThreadState.Suspended)
			{
				this.ResumeCrawl();
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1041 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// Builds a crawler with PoliteWebCrawler's own default configuration. On error it shows the
	/// error code and returns null.
	/// </summary>
	private static IWebCrawler CreateDefaultCrawler()
	{
		try
		{
			return new PoliteWebCrawler();
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1042 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
		return null;
	}

	/// <summary>
	/// Returns null on every failure. An empty string shows the no-URL message, while whitespace, a
	/// malformed address or a null string go through the catch and show the error code instead.
	/// </summary>
	private static Uri ToUri(string url)
	{
		try
		{
			if (url.Length >= 1)
			{
				if (string.IsNullOrWhiteSpace(url))
				{
					throw new ApplicationException(UiText.EmptyUrlMessage);
				}
				return new Uri(url);
			}
			else
			{
				MessageBox.Show(UiText.NoUrlMessage, UiText.NoUrlCaption);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1043 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
		return null;
	}

	/// <summary>
	/// Invoke marshals the update to urlTextBox's thread and waits for it, so callers on worker
	/// threads can use it.
	/// </summary>
	private void SetStatusText(string text)
	{
		try
		{
			this.urlTextBox.Invoke(new MethodInvoker(delegate()
			{
				this.urlTextBox.Text = text;
			}));
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1044 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}
}
