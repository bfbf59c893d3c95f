/*
 * Builds and runs crawls for this form. CreateCrawler turns the form controls and the options
 * object into a CrawlConfiguration, picks a crawl type of 1, 2 or 3, records it in PlainCrawlType
 * for plain crawls, and returns a PoliteWebCrawler, or null after an error. DoWork and
 * DoWorkOnBrowser then work through the crawler field rather than their crawler parameter. They
 * register parent domains, extra seed links, URL and keyword filters and event handlers, run Crawl
 * to the end, and then tear down the crawler and reset the UI. So the result of CreateCrawler must
 * be stored in that field before either method runs. AddParentDomainFromUrl and
 * ForwardSearchEnginePage feed hosts and search-engine pages into that same field while a crawl
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Abot.Crawler;
using Abot.Poco;
using Abot.Util;
using CefSharp;
using CefSharp.WinForms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using log4net.Config;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using HtmlAgilityPack;
using System.Reflection;

public partial class CrawlerForm : Form
{
    /// <summary>
    /// Returns null after showing a message box if any step throws, including a non-numeric combo
    /// value or a short proxy list, so callers must check the result before storing or using it.
    /// </summary>
    private IWebCrawler CreateCrawler(bool bChromeBrowsers, bool bAutoProxy = false)
    {
        try
        {
            // PrepareCrawlState is skipped when bAutoProxy is true; the same flag is passed on to
            // the PoliteWebCrawler constructor at the end.
            if (!bAutoProxy)
            {
                PrepareCrawlState();
            }

            // Type 2 stays in effect in plain mode when neither radio below is checked, and in
            // browser mode when searchEnginesCheck is unchecked. For example, plain mode with
            // givenUrlOnlyRadio checked gives 3, and browser mode with searchEnginesCheck checked
            // gives 1.
            int crawlerType = 2;

            if (bChromeBrowsers == false)
            {
                if (currentSiteRadio.Checked) // Current Site
                {
                    crawlerType = 1;
                }
                else if (givenUrlOnlyRadio.Checked) // Just the given URL
                {
                    crawlerType = 3;
                }
            }
            else if (searchEnginesCheck.Checked) // Search Engine
            {
                crawlerType = 1;
            }

            // Several of these values are overwritten below, so the final depths are decided in
            // the branches that follow. MaxCrawlDepth becomes 5000 here only for a plain crawl
            // with wholeSiteCheck checked, givenUrlOnlyRadio unchecked and tab 1 or 3 selected.
            // ExternalWebsiteCrawlDepth is non-zero only in browser mode without searchEnginesCheck, or in
            // plain mode with externalSitesRadio checked. An empty options.ContentTypes falls back to the
            // default content types.
            CrawlConfiguration crawlConfiguration = new CrawlConfiguration
            {
                CrawlTimeoutSeconds = 0,
                DownloadableContentTypes = ((options.ContentTypes == "") ? UiStrings.DefaultContentTypes : options.ContentTypes),
                IsExternalPageCrawlingEnabled = true,
                IsExternalPageLinksCrawlingEnabled = true,
                MaxRetryCount = options.AskToResume ? 2 : 0,
                IsMaxEmailsPerDomainEnabled = options.StopDomainAfterResults,
                IsStopCrawlingDomainWithNoResults = options.SkipDomainAfterFailures,
                MaxCrawlDepth = ((!wholeSiteCheck.Checked || bChromeBrowsers || givenUrlOnlyRadio.Checked || (mainTabs.SelectedIndex != 1 && mainTabs.SelectedIndex != 3)) ? Convert.ToInt32(depthBox.SelectedItem) : 5000),
                ExternalWebsiteCrawlDepth = ((bChromeBrowsers && !searchEnginesCheck.Checked) || (!bChromeBrowsers && externalSitesRadio.Checked) ? Convert.ToInt32(externalDepthBox.SelectedItem) : 0),
                crawlType = crawlerType,
                IsOnlyParseURLHaving = (options.OnlyUrlsWithWord && options.UrlMustHaveText.Length > 0),
                MaxConcurrentThreads = Convert.ToInt32(crawlThreadsBox.SelectedItem),
                IsBrowserCrawlingEnabledForAllWebsites = options.BrowserForEverySite,
                bScrollAllPage = options.BrowserForEverySite && options.BrowserScrollPages,
                bAutoAdjustSearchEngineDelayTiming = options.AdjustSearchEngineDelay,
                bScrollEnginePage = options.BrowserForSearchEngines && options.BrowserScrollSearchPages
            };
            // Replace with an empty string removes every occurrence of the two optional content
            // types, so they are crawled only when IncludeOfficeFiles is set.
            if (!options.IncludeOfficeFiles)
            {
                crawlConfiguration.DownloadableContentTypes = crawlConfiguration.DownloadableContentTypes.Replace(UiStrings.PdfContentTypeItem, "").Replace(UiStrings.OfficeContentTypeItems, "");
            }
            crawlConfiguration.IsExtractLinksFromText = options.IsTextLinksEnabled();
            // In plain mode the switch recomputes both depths without the tab-index test used in
            // the initializer. That test therefore does not change the final depth of plain
            // crawls.
            if (!bChromeBrowsers)
            {
                // Falls back to 10 threads when IsNumber rejects the selected text.
                crawlConfiguration.MaxConcurrentThreads = (IsNumber(crawlThreadsBox.SelectedItem.ToString()) ? Convert.ToInt32(crawlThreadsBox.SelectedItem) : 10);
                // PlainCrawlType is written only for plain crawls; in browser mode it keeps its
                // previous value. DoWork later checks for 1 or 2 to decide whether seed hosts
                // become parent search domains.
                PlainCrawlType = crawlerType;
                switch (crawlerType)
                {
                    // Type 1 fetches external pages but does not follow their links, so external
                    // depth is forced to 0.
                    case 1:
                        crawlConfiguration.IsExternalPageCrawlingEnabled = true;
                        crawlConfiguration.IsExternalPageLinksCrawlingEnabled = false;
                        crawlConfiguration.ExternalWebsiteCrawlDepth = 0;
                        crawlConfiguration.MaxCrawlDepth = ((!wholeSiteCheck.Checked) ? Convert.ToInt32(depthBox.SelectedItem) : 5000);
                        break;
                    // Type 2 follows external pages and their links, down to the depth chosen in
                    // externalDepthBox.
                    case 2:
                        crawlConfiguration.IsExternalPageCrawlingEnabled = true;
                        crawlConfiguration.IsExternalPageLinksCrawlingEnabled = true;
                        crawlConfiguration.MaxCrawlDepth = ((!wholeSiteCheck.Checked) ? Convert.ToInt32(depthBox.SelectedItem) : 5000);
                        crawlConfiguration.ExternalWebsiteCrawlDepth = Convert.ToInt32(externalDepthBox.SelectedItem);
                        break;
                    // Type 3 fetches only the start page: depth 0, and nothing external.
                    case 3:
                        crawlConfiguration.IsExternalPageCrawlingEnabled = false;
                        crawlConfiguration.IsExternalPageLinksCrawlingEnabled = false;
                        crawlConfiguration.MaxCrawlDepth = 0;
                        crawlConfiguration.ExternalWebsiteCrawlDepth = 0;
                        break;
                }
            }
            else if (!searchEnginesCheck.Checked)
            {
                crawlConfiguration.IsExternalPageCrawlingEnabled = true;
                crawlConfiguration.IsExternalPageLinksCrawlingEnabled = true;
                crawlConfiguration.MaxCrawlDepth = Convert.ToInt32(depthBox.SelectedItem);
                crawlConfiguration.ExternalWebsiteCrawlDepth = Convert.ToInt32(externalDepthBox.SelectedItem);
            }
            else
            {
                // Browser mode with searchEnginesCheck checked mirrors plain type 1: external pages
                // are fetched, but not their links.
                crawlConfiguration.IsExternalPageCrawlingEnabled = true;
                crawlConfiguration.IsExternalPageLinksCrawlingEnabled = false;
                crawlConfiguration.MaxCrawlDepth = Convert.ToInt32(depthBox.SelectedItem);
                crawlConfiguration.ExternalWebsiteCrawlDepth = 0;
            }
            // This false is overwritten at two later points by options.RespectRobotsTxt, so the final
            // robots.txt setting is always RespectRobotsTxt.
            crawlConfiguration.IsRespectRobotsDotTextEnabled = false;
            crawlConfiguration.IsUriRecrawlingEnabled = false;
            // Page caps and delays are copied from options unchanged. The two search-engine delay
            // values are the lower and upper bound of the delay between search-engine requests.
            crawlConfiguration.MaxPagesToCrawl = options.MaxPagesToCrawl;
            crawlConfiguration.MaxPagesToCrawlPerSearchEngine = options.MaxPagesPerSearchEngine;
            crawlConfiguration.MaxPagesToCrawlPerDomain = options.MaxPagesPerDomain;
            crawlConfiguration.MinCrawlDelayPerDomainMilliSeconds = options.MinCrawlDelay;
            crawlConfiguration.MinSearchEningeMinCrawlDelayPerDomainMilliSeconds = options.SearchEngineMinDelay;
            crawlConfiguration.MinSearchEningeMaxCrawlDelayPerDomainMilliSeconds = options.SearchEngineMaxDelay;
            crawlConfiguration.GetSetUserAgentString(options.UserAgent, true);
            crawlConfiguration.IsSaveLinksEnabled = (options.KeepResultsOnDisk && options.SaveLinks);
            crawlConfiguration.IsRespectRobotsDotTextEnabled = options.RespectRobotsTxt;
            if (options.RespectRobotsTxt)
            {
                // The robots user agent is set only when robots.txt is respected.
                crawlConfiguration.RobotsDotTextUserAgentString = UiStrings.RobotsUserAgent;
            }
            crawlConfiguration.IsSendingCookiesEnabled = options.SendCookies;
            crawlConfiguration.IsHttpRequestAutomaticDecompressionEnabled = options.AcceptCompressed;
            crawlConfiguration.IsSslCertificateValidationEnabled = options.ValidateSslCertificates;
            crawlConfiguration.IsRespectRobotsDotTextEnabled = options.RespectRobotsTxt;
            crawlConfiguration.IsRespectMetaRobotsNoFollowEnabled = options.RespectMetaNoFollow;
            crawlConfiguration.IsRespectHttpXRobotsTagHeaderNoFollowEnabled = options.RespectXRobotsNoFollow;
            crawlConfiguration.IsRespectAnchorRelNoFollowEnabled = options.RespectAnchorNoFollow;
            crawlConfiguration.IsIgnoreRobotsDotTextIfRootDisallowedEnabled = options.IgnoreRobotsIfRootDisallowed;
            crawlConfiguration.IsAlwaysLogin = options.AlwaysLogin;
            // A connection limit of 0 or less falls back to 2.
            crawlConfiguration.HttpServicePointConnectionLimit = ((options.ConnectionLimit > 0) ? options.ConnectionLimit : 2);
            crawlConfiguration.MaxLinksPerPage = options.MaxLinksPerPage;
            crawlConfiguration.MaxMemoryUsageInMb = options.MaxMemoryMb;
            // Only timeouts from 1 to 299 seconds are accepted. For example, 45 stays 45, while 0
            // or 300 becomes 10.
            crawlConfiguration.HttpRequestTimeoutInSeconds = ((options.RequestTimeoutSeconds > 0 && options.RequestTimeoutSeconds < 300) ? options.RequestTimeoutSeconds : 10);
            crawlConfiguration.LoginUser = options.LoginUser;
            crawlConfiguration.LoginPassword = options.LoginPassword;
            // Limiting the crawl to domains found on a search engine follows searchEnginesCheck, the same
            // box that selects the search-engine crawl type above.
            crawlConfiguration.IsCrawlDomainFoundOnSearchEngineOnly = searchEnginesCheck.Checked;
            crawlConfiguration.autoSaveDirectory = AppInfo.AutoSaveDirectory;
            crawlConfiguration.bPhoneExtractorOnly = IsSimpleMode;
            crawlConfiguration.bUseBrowserforSearchEngine = options.BrowserForSearchEngines;
            // Proxies are read from five parallel '\r'-separated lists: hosts, ports, user names,
            // passwords and markers. The index proxyIndex is shared across all of them and advances
            // with every host line, so a host whose port is not numeric is skipped and the lines
            // after it keep their own port and login. A port, password or marker list shorter than the
            // host list throws, and the outer catch turns that into a null crawler.
            if (options.UseProxies && options.ProxyHosts.Length > 0)
            {
                string[] hosts = options.ProxyHosts.Split('\r');
                string[] ports = options.ProxyPorts.Split('\r');
                string[] userNames = options.ProxyUsers.Split('\r');
                string[] passwords = options.ProxyPasswords.Split('\r');
                string[] markers = options.ProxyTypes.Split('\r');
                int proxyIndex = 0;
                foreach (string host in hosts)
                {
                    if (IsNumber(ports[proxyIndex]))
                    {
                        // A marker line containing one of the three markers selects a fixed proxy
                        // address. Otherwise the address is built from the scheme, host and port:
                        // host h with port 8080 gives HttpScheme + "h:8080".
                        WebProxy webProxy = new WebProxy(markers[proxyIndex].Contains(UiStrings.Socks4ProxyMarker) ? UiStrings.Socks4ProxyAddress : (markers[proxyIndex].Contains(UiStrings.Socks5ProxyMarker) ? UiStrings.Socks5ProxyAddress : (markers[proxyIndex].Contains(UiStrings.HttpsProxyMarker) ? UiStrings.HttpsProxyAddress : (UiStrings.HttpScheme + host + ":" + Convert.ToInt32(ports[proxyIndex]).ToString()))));
                        // Credentials are attached only when a user name exists at this index; the
                        // password list is read at that same index.
                        if (userNames.Length > proxyIndex && userNames[proxyIndex].Length > 0)
                        {
                            // Uses the user name and password at this index as the proxy
                            // credentials.
                            webProxy.Credentials = new NetworkCredential(userNames[proxyIndex], passwords[proxyIndex]);
                        }
                        // Updates the status and pumps messages so the form stays responsive while
                        // a long proxy list loads.
                        ShowStatus(UiStrings.LoadingProxiesStatus);
                        Thread.Sleep(1);
                        Application.DoEvents();
                        crawlConfiguration.ProxyServer.Add(webProxy);
                    }
                    proxyIndex++;
                }
            }
            else
            {
                // With proxies disabled or no host list, ProxyServer is null rather than empty.
                crawlConfiguration.ProxyServer = null;
            }

            crawlConfiguration.ConfigurationExtensions.Add(UiStrings.ClientExtensionKey, UiStrings.ClientExtensionValue);
            crawlConfiguration.ConfigurationExtensions.Add(UiStrings.VersionExtensionKey, UiStrings.ProgramVersion);

            // Passes null for every other constructor dependency, and passes bAutoProxy through.
            return new PoliteWebCrawler(crawlConfiguration, null, null, null, null, null, null, null, null, bAutoProxy);
        }
        catch (Exception ex)
        {
            // Shows the stack trace and source of the failure; callers receive null.
            MessageBox.Show(UiStrings.ErrorCode1032 + ex.StackTrace + UiStrings.InnerError + ex.Source);
            return null;
        }
    }

    /// <summary>
    /// Runs a whole plain crawl and returns only after Crawl finishes. It uses Invoke to reach
    /// controls, so it is meant for a worker thread. The crawler parameter is not read; everything
    /// goes through the crawler field. The last entry of urlList becomes the start URI, and the
    /// other entries become extra seeds, so the caller's list is changed. Any exception, including
    /// an empty list, is logged and ends the run with the same cleanup as after Crawl.
    /// </summary>
    private void DoWork(List<string> urlList, bool isSearchEngineEmailCrawling, IWebCrawler crawler, int tabIndex)
    {
        try
        {
            KeywordState state = new KeywordState();
            state.Owner = this;
            // These controls belong to the UI thread, hence Invoke. Search-engine-only scanning is
            // on only when the first tab is selected and searchInBrowserCheck is checked.
            this.Invoke(new MethodInvoker(() =>
            {
                this.crawler.ScanOnlySearchEngine(mainTabs.SelectedIndex == 0 && searchInBrowserCheck.Checked);
            }));
            // Loads the log4net configuration from the application config file on every run.
            XmlConfigurator.Configure();
            if (tabIndex == 1 && (PlainCrawlType == 1 || PlainCrawlType == 2))
            {
                List<string> parentDomains = new List<string>();
                List<string> badUrls = new List<string>();
                foreach (string item in urlList)
                {
                    try
                    {
                        string host = new Uri(item).Host.ToLower();
                        parentDomains.Add(host);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(UiStrings.InvalidUrlPrefix + item + UiStrings.InvalidUrlSuffix + ex.Message);
                        badUrls.Add(item);
                    }
                }
                if (parentDomains.Count > 0)
                {
                    this.crawler.ParentSearchDomains(parentDomains);
                }

                if (badUrls.Count > 0)
                {
                    foreach (string badUrl in badUrls)
                    {
                        urlList.Remove(badUrl);
                    }
                }
            }
            // Takes the last remaining URL as the start and removes it, so only the other entries
            // become extra seeds. An empty list throws here and the outer catch ends the run.
            Uri startUri = ParseSeedUri(urlList[urlList.Count - 1]);
            urlList.RemoveAt(urlList.Count - 1);
            // On tab 1 with a top-level-domain mode set, the remaining seeds are also passed on as
            // parent site links.
            if (tabIndex == 1 && !string.IsNullOrEmpty(options.ExtraKeywords))
            {
                this.crawler.ParentSitesLinks(urlList);
            }
            if (urlList.Count > 0)
            {
                this.crawler.AddLinksToCrawl(urlList);
            }
            // About 100 sleeps of at least 1 ms each, pumping messages, so the starting status can
            // paint before the filters are parsed.
            int pumps = 0;
            ShowStatus(UiStrings.StartingStatus);
            while (pumps < 100)
            {
                Thread.Sleep(1);
                Application.DoEvents();
                pumps++;
            }
            // Each option text is lowercased, normalised by a pattern, split on '\r' and trimmed,
            // and only lines matching the filter are kept. If none survive, no filter is
            // registered. The later option blocks follow the same scheme.
            if (options.SkipUrlsText != null)
            {
                List<string> excludedUrls = (from url in Regex.Replace(options.SkipUrlsText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                if (excludedUrls.Any())
                {
                    this.crawler.FilterURLList(excludedUrls);
                }
            }
            // Reset so that a null PageKeywordsText means no keyword filter, and ShowKeywords sees null
            // instead of a list from an earlier run.
            state.Keywords = null;
            if (options.PageKeywordsText != null)
            {
                string[] keywordLines = Regex.Replace(options.PageKeywordsText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r');
                state.Keywords = (from keyword in keywordLines
                         select keyword.Trim()).Where(keyword => Regex.IsMatch(keyword, UiStrings.NonBlankPattern)).ToList();
            }
            // Keywords are shown on the UI thread, and only for tab 0.
            if (tabIndex == 0)
            {
                this.Invoke(new MethodInvoker(state.ShowKeywords));
            }
            if (state.Keywords != null && state.Keywords.Any())
            {
                // Registers the keyword filter only when at least one keyword line passed the
                // filter; the PageKeywordsInText and PageKeywordsAll flags go along with it.
                this.crawler.PageHasKeywords(state.Keywords, options.PageKeywordsInText, options.PageKeywordsAll);
            }
            if (options.RejectWordsText != null)
            {
                List<string> excludedTerms = (from url in Regex.Replace(options.RejectWordsText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                // Stored in the form's excludedPageTerms field, with null meaning none. If RejectWordsText
                // itself is null, the field keeps its value from the previous run.
                excludedPageTerms = (excludedTerms.Any() ? excludedTerms : null);
            }
            if (options.UrlMustHaveText != null)
            {
                List<string> mustHaveUrls = (from url in Regex.Replace(options.UrlMustHaveText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                if (mustHaveUrls.Any())
                {
                    this.crawler.FilterPageURLMustHaveList(mustHaveUrls);
                }
            }
            if (options.UrlMustNotHaveText != null)
            {
                List<string> mustNotHaveUrls = (from url in Regex.Replace(options.UrlMustNotHaveText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                if (mustNotHaveUrls.Any())
                {
                    this.crawler.FilterPageURLMustNotHaveList(mustNotHaveUrls);
                }
            }
            // The top-level-domain mode string is passed as is; it also gates ParentSitesLinks
            // above.
            if (!string.IsNullOrEmpty(options.ExtraKeywords))
            {
                this.crawler.TopLevelDomainsToCrawl(options.ExtraKeywords);
            }
            this.crawler.SetSearchEngineEmailCrawling(isSearchEngineEmailCrawling);
            // Handlers are added to the crawler object used in this run. Reusing one object for
            // another run would attach them a second time.
            this.crawler.PageCrawlStartingAsync += OnPageCrawlStarting;
            this.crawler.PageCrawlCompletedAsync += OnPageCrawlCompleted;
            this.crawler.PageCrawlDisallowedAsync += OnPageCrawlDisallowed;
            this.crawler.PageLinksCrawlDisallowedAsync += OnLinksDisallowed;
            this.crawler.SearchEnginePageLink += OnSearchEngineLink;
            this.crawler.ESearchComplete += OnSearchComplete;
            // Crawl blocks until the crawl ends. OnSearchComplete also calls CheckRunning(true), so
            // CheckRunning(true) can run twice for one crawl.
            this.crawler.Crawl(startUri, null);
            this.crawler.StopCrawler();
            CheckRunning(true);
            instance.FinishStop();
            this.crawler?.Dispose();
            // The counter label is reset on the UI thread.
            this.Invoke(new MethodInvoker(() =>
            {
                linksCountLabel.Text = "0";
            }));
        }
        catch (Exception ex)
        {
            EndFailedRun(ex);
        }
    }

    /// <summary>
    /// The browser version of DoWork. The keywordsList and crawler parameters are not read. The
    /// only seed is the URL of the browser job at jobIndex, and the crawl itself always
    /// starts at the fixed search start URL.
    /// </summary>
    private void DoWorkOnBrowser(List<string> keywordsList, bool isSearchEngineEmailCrawling, IWebCrawler crawler, int tabIndex, int jobIndex)
    {
        try
        {
            BrowserKeywordState state = new BrowserKeywordState();
            state.Owner = this;
            // Single-entry list, so after the start entry is removed below, no extra seeds remain.
            List<string> seeds = new List<string> { CrawlJobs[jobIndex].GetUrl() };
            this.Invoke(new MethodInvoker(() =>
            {
                this.crawler.ScanOnlySearchEngine(mainTabs.SelectedIndex == 0 && searchInBrowserCheck.Checked);
            }));
            XmlConfigurator.Configure();
            if (tabIndex == 1 && (PlainCrawlType == 1 || PlainCrawlType == 2))
            {
                List<string> parentDomains = new List<string>();
                List<string> badUrls = new List<string>();
                foreach (string item in seeds)
                {
                    try
                    {
                        string host = new Uri(item).Host.ToLower();
                        parentDomains.Add(host);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(UiStrings.InvalidUrlPrefix + item + UiStrings.InvalidUrlSuffix + ex.Message);
                        badUrls.Add(item);
                    }
                }
                if (parentDomains.Count > 0)
                {
                    this.crawler.ParentSearchDomains(parentDomains);
                }

                if (badUrls.Count > 0)
                {
                    foreach (string badUrl in badUrls)
                    {
                        seeds.Remove(badUrl);
                    }
                }
            }
            // The parsed start URI is discarded, and removing the only entry leaves the list
            // empty. ParentSitesLinks then gets an empty list, and AddLinksToCrawl is skipped. If
            // the job URL failed to parse on tab 1, the list is already empty here, so this throws
            // and the outer catch ends the run.
            ParseSeedUri(seeds[seeds.Count - 1]);
            seeds.RemoveAt(seeds.Count - 1);
            if (tabIndex == 1 && !string.IsNullOrEmpty(options.ExtraKeywords))
            {
                this.crawler.ParentSitesLinks(seeds);
            }
            if (seeds.Count > 0)
            {
                this.crawler.AddLinksToCrawl(seeds);
            }
            int pumps = 0;
            ShowStatus(UiStrings.BrowserStartingStatus);
            while (pumps < 100)
            {
                Thread.Sleep(1);
                Application.DoEvents();
                pumps++;
            }
            if (options.SkipUrlsText != null)
            {
                List<string> excludedUrls = (from url in Regex.Replace(options.SkipUrlsText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                if (excludedUrls.Any())
                {
                    this.crawler.FilterURLList(excludedUrls);
                }
            }
            state.Keywords = null;
            if (options.PageKeywordsText != null)
            {
                string[] keywordLines = Regex.Replace(options.PageKeywordsText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r');
                state.Keywords = (from keyword in keywordLines
                         select keyword.Trim()).Where(keyword => Regex.IsMatch(keyword, UiStrings.NonBlankPattern)).ToList();
            }
            if (tabIndex == 0)
            {
                this.Invoke(new MethodInvoker(state.ShowKeywords));
            }
            if (state.Keywords != null && state.Keywords.Any())
            {
                this.crawler.PageHasKeywords(state.Keywords, options.PageKeywordsInText, options.PageKeywordsAll);
            }
            if (options.RejectWordsText != null)
            {
                List<string> excludedTerms = (from url in Regex.Replace(options.RejectWordsText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                excludedPageTerms = ((excludedTerms.Any<string>()) ? excludedTerms : null);
            }
            if (options.UrlMustHaveText != null)
            {
                List<string> mustHaveUrls = (from url in Regex.Replace(options.UrlMustHaveText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                if (mustHaveUrls.Any())
                {
                    this.crawler.FilterPageURLMustHaveList(mustHaveUrls);
                }
            }
            if (options.UrlMustNotHaveText != null)
            {
                List<string> mustNotHaveUrls = (from url in Regex.Replace(options.UrlMustNotHaveText.ToLower(), UiStrings.LineEndPattern, UiStrings.CarriageReturn).Split('\r')
                                      select url.Trim()).Where(url => Regex.IsMatch(url, UiStrings.NonBlankPattern)).ToList();
                if (mustNotHaveUrls.Any())
                {
                    this.crawler.FilterPageURLMustNotHaveList(mustNotHaveUrls);
                }
            }
            if (!string.IsNullOrEmpty(options.ExtraKeywords))
            {
                this.crawler.TopLevelDomainsToCrawl(options.ExtraKeywords);
            }
            this.crawler.SetSearchEngineEmailCrawling(isSearchEngineEmailCrawling);
            // The browser job is activated before the handlers are attached and the crawl starts.
            CrawlJobs[jobIndex].Activate();
            this.crawler.PageCrawlStartingAsync += OnPageCrawlStarting;
            this.crawler.PageCrawlCompletedAsync += OnPageCrawlCompleted;
            this.crawler.PageCrawlDisallowedAsync += OnPageCrawlDisallowed;
            this.crawler.PageLinksCrawlDisallowedAsync += OnLinksDisallowed;
            this.crawler.SearchEnginePageLink += OnSearchEngineLink;
            this.crawler.ESearchComplete += OnSearchComplete;

            // Crawling starts at the fixed search start URL rather than at the job URL.
            this.crawler.Crawl(new Uri(UiStrings.SearchStartUrl), null);
            this.crawler.StopCrawler();
            CheckRunning(true);
            instance.FinishStop();
            this.crawler?.Dispose();
            this.Invoke(new MethodInvoker(() =>
            {
                linksCountLabel.Text = "0";
            }));
        }
        catch (Exception ex)
        {
            EndFailedRun(ex);
        }
    }

    /// <summary>
    /// A crawl run (DoWork or DoWorkOnBrowser) that fails is logged and ended as a finished run
    /// is. The abort of a stop is left to CompleteStop, which ends the run itself.
    /// </summary>
    private void EndFailedRun(Exception ex)
    {
        if (!(ex is ThreadAbortException))
        {
            ShowLogMessage(UiStrings.ErrorTitle, ex.Message, MessageKind.ERRORMESSAGE);
            this.crawler?.StopCrawler();
            CheckRunning(true);
            instance.FinishStop();
            this.crawler?.Dispose();
        }
    }

    public void AddParentDomainFromUrl(string url)
    {
        try
        {
            crawler.AddParentDomain(new Uri(url).Host.ToLower());
        }
        catch
        {
        }
    }

    /// <summary>
    /// Forwards a search-engine page only while a crawler exists and rowNumber is zero or more; -1
    /// is treated as no row.
    /// </summary>
    public void ForwardSearchEnginePage(string source, string url, long rowNumber)
    {
        if (crawler != null && rowNumber > -1L)
        {
            crawler.PassSearchEnginePage(source, url, rowNumber);
        }
    }

    /// <summary>
    /// Static handler, so it finishes the crawl through the static instance rather than through
    /// sender.
    /// </summary>
    private static void OnSearchComplete(object sender, SearchComplete e)
    {
        instance.CheckRunning(true);
    }
}
