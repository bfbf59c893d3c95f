// Replaces PoliteWebCrawler of the Abot crawler fork (Abot.Crawler), written from the forms that
// call it: crawls from the start pages with the configured number of threads, keeps the
// politeness delay per host, follows links within the depth, external-depth, per-domain, per-page
// and total limits and the URL filters, raises the page events, hands search-engine result links
// out (SearchEnginePageLink) and takes pages loaded by a browser back in (PassSearchEnginePage),
// and keeps every queued link in links.db. Crawl blocks until the crawl ends.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using Abot.Core;
using Abot.Poco;
using Abot.Util;

namespace Abot.Crawler
{
	public class PoliteWebCrawler : IWebCrawler
	{
		private readonly CrawlConfiguration config;

		private readonly LinkDatabase database;

		private readonly PageRequester requester;

		private readonly DomainRateLimiter rateLimiter = new DomainRateLimiter();

		private readonly Random random = new Random();

		private readonly object queueLock = new object();

		private ConcurrentQueue<PageToCrawl> pagesToCrawl = new ConcurrentQueue<PageToCrawl>();

		// Result links waiting for SearchEngineURLThread to hand them to the browser side.
		private readonly ConcurrentQueue<SearchEngineLinkArgs> searchEngineLinks = new ConcurrentQueue<SearchEngineLinkArgs>();

		// Result links handed to the browser side, by row id, until their page comes back.
		private readonly ConcurrentDictionary<long, CrawledPage> browserPages = new ConcurrentDictionary<long, CrawledPage>();

		// When a result link was last handed to the browser side or a page last came back (ticks).
		private long browserActivity = DateTime.UtcNow.Ticks;

		private readonly ConcurrentDictionary<string, byte> scheduled = new ConcurrentDictionary<string, byte>();

		private readonly ConcurrentDictionary<PageToCrawl, byte> inProgress = new ConcurrentDictionary<PageToCrawl, byte>();

		private readonly Dictionary<string, int> pagesPerHost = new Dictionary<string, int>();

		private readonly List<string> startUrls = new List<string>();

		private readonly ConcurrentDictionary<string, byte> internalHosts = new ConcurrentDictionary<string, byte>();

		private readonly ConcurrentDictionary<string, byte> searchEngineHosts = new ConcurrentDictionary<string, byte>();

		private readonly ConcurrentDictionary<string, byte> parentSiteHosts = new ConcurrentDictionary<string, byte>();

		private readonly ConcurrentDictionary<string, byte> sameSiteHosts = new ConcurrentDictionary<string, byte>();

		private readonly ConcurrentDictionary<string, byte> blockedHosts = new ConcurrentDictionary<string, byte>();

		private List<string> urlFilters = new List<string>();

		private List<string> mustHaveTerms = new List<string>();

		private List<string> mustNotHaveTerms = new List<string>();

		private List<string> pageKeywords = new List<string>();

		private List<string> searchKeywords = new List<string>();

		private string[] topLevelDomains = new string[0];

		private bool keywordsInPageText;

		private bool allKeywords;

		private bool scanOnlySearchEngine;

		private bool searchEngineEmailCrawling;

		private bool sameDomainOnly;

		private bool searchEngineQueueEmpty = true;

		private volatile bool started;

		private volatile bool finished;

		private volatile bool stopped;

		private volatile bool paused;

		private volatile bool captchaAppeared;

		private volatile bool dispatcherRunning;

		private int activeWorkers;

		private int pagesCrawled;

		private readonly Stopwatch crawlTime = new Stopwatch();

		public event EventHandler<PageCrawlStartingArgs> PageCrawlStartingAsync;

		public event EventHandler<PageCrawlCompletedArgs> PageCrawlCompletedAsync;

		public event EventHandler<PageCrawlDisallowedArgs> PageCrawlDisallowedAsync;

		public event EventHandler<PageLinksCrawlDisallowedArgs> PageLinksCrawlDisallowedAsync;

		public event EventHandler<SearchEngineLinkArgs> SearchEnginePageLink;

		public event EventHandler<SearchComplete> ESearchComplete;

		public event EventHandler<PagesCrawlHistoryArgs> ELinksHisotry;

		public event EventHandler<MyBackupLinksOnStopArg> MyBackupLinksOnStop;

		public PoliteWebCrawler() : this(null, null, null, null, null, null, null, null, null)
		{
		}

		/// <summary>
		/// The eight middle arguments stand for the library's replaceable parts (decision maker,
		/// thread manager, scheduler, requester, link parser, memory manager, rate limiter, robots
		/// finder); the callers pass null, so the built-in ones are used. resume keeps links.db from
		/// the last crawl and carries on with its links not yet crawled.
		/// </summary>
		public PoliteWebCrawler(CrawlConfiguration crawlConfiguration, object crawlDecisionMaker, object threadManager, object scheduler, object pageRequester, object hyperLinkParser, object memoryManager, object domainRateLimiter, object robotsDotTextFinder, bool resume = false)
		{
			config = crawlConfiguration ?? new CrawlConfiguration();
			database = new LinkDatabase(config.autoSaveDirectory, resume);
			requester = new PageRequester(config);
			if (resume)
			{
				foreach (LinkDatabase.Row row in database.ReadRows())
				{
					if (row.Crawled)
					{
						scheduled.TryAdd(row.Url, 0);
					}
					else if (Uri.TryCreate(row.Url, UriKind.Absolute, out Uri uri) && scheduled.TryAdd(uri.AbsoluteUri, 0))
					{
						pagesToCrawl.Enqueue(new PageToCrawl(uri) { ParentUrl = row.Parent, CrawlDepth = row.Depth });
					}
				}
			}
		}

		public void Crawl(Uri uri, CancellationTokenSource cancellationTokenSource = null)
		{
			crawlTime.Start();
			if (config.HttpServicePointConnectionLimit > 0)
			{
				ServicePointManager.DefaultConnectionLimit = config.HttpServicePointConnectionLimit;
			}
			cancellationTokenSource?.Token.Register(StopCrawler);
			lock (startUrls)
			{
				if (uri != null)
				{
					startUrls.Insert(0, uri.AbsoluteUri);
				}
				foreach (string url in startUrls)
				{
					ScheduleStartPage(url);
				}
				started = true;
			}
			Raise(ELinksHisotry, new PagesCrawlHistoryArgs { _pagesToCrawl = pagesToCrawl });
			// Pages are handed out from the calling thread, each to a thread of its own, up to the
			// configured number at a time: suspending the calling thread holds back every page not
			// yet started (the pages under way finish).
			Work(Math.Max(1, config.MaxConcurrentThreads));
			while (activeWorkers > 0)
			{
				Thread.Sleep(50);
			}
			finished = true;
			crawlTime.Stop();
			// Raised for a stopped crawl too: the forms' stop flow waits for it.
			Raise(ESearchComplete, new SearchComplete());
		}

		private void Work(int threadCount)
		{
			while (!stopped && !finished)
			{
				if (paused || activeWorkers >= threadCount)
				{
					Thread.Sleep(20);
					continue;
				}
				PageToCrawl page = null;
				bool allowed = false;
				lock (queueLock)
				{
					if ((config.MaxPagesToCrawl > 0 && pagesCrawled >= config.MaxPagesToCrawl) || (config.CrawlTimeoutSeconds > 0 && crawlTime.Elapsed.TotalSeconds > config.CrawlTimeoutSeconds))
					{
						finished = true;
					}
					else if (pagesToCrawl.TryDequeue(out page))
					{
						allowed = TakePage(page);
						if (allowed)
						{
							activeWorkers++;
							inProgress.TryAdd(page, 0);
						}
					}
					else if (activeWorkers == 0 && searchEngineLinks.IsEmpty && searchEngineQueueEmpty && !IsWaitingForBrowser())
					{
						finished = true;
					}
				}
				if (page == null)
				{
					if (!finished)
					{
						Thread.Sleep(50);
					}
					continue;
				}
				if (!allowed)
				{
					Raise(PageCrawlDisallowedAsync, new PageCrawlDisallowedArgs());
					continue;
				}
				new Thread(delegate()
				{
					try
					{
						CrawlPage(page);
					}
					catch (Exception)
					{
					}
					finally
					{
						lock (queueLock)
						{
							activeWorkers--;
							inProgress.TryRemove(page, out _);
						}
					}
				}) { IsBackground = true }.Start();
			}
		}

		// The crawl waits for the result links handed to the browser side while their pages come
		// back: the browser loads one at a time, each within the longest search-engine delay (its
		// wait between pages) and the request timeout of the one before.
		private bool IsWaitingForBrowser()
		{
			long wait = Math.Max(1000, config.MinSearchEningeMaxCrawlDelayPerDomainMilliSeconds) + config.HttpRequestTimeoutInSeconds * 1000L;
			return !browserPages.IsEmpty && DateTime.UtcNow.Ticks - Interlocked.Read(ref browserActivity) < wait * TimeSpan.TicksPerMillisecond;
		}

		// Under queueLock: a page of a blocked host, or of a host that has had its pages, is not
		// crawled; otherwise it counts towards its host's and the total page limits.
		private bool TakePage(PageToCrawl page)
		{
			string host = HostOf(page.Uri);
			if (blockedHosts.ContainsKey(host))
			{
				return false;
			}
			long limit = searchEngineHosts.ContainsKey(host) ? config.MaxPagesToCrawlPerSearchEngine : config.MaxPagesToCrawlPerDomain;
			pagesPerHost.TryGetValue(host, out int count);
			if (limit > 0 && count >= limit)
			{
				return false;
			}
			pagesPerHost[host] = count + 1;
			pagesCrawled++;
			return true;
		}

		private void CrawlPage(PageToCrawl page)
		{
			Raise(PageCrawlStartingAsync, new PageCrawlStartingArgs(page));
			string host = HostOf(page.Uri);
			bool searchEngine = searchEngineHosts.ContainsKey(host);
			while (searchEngine && captchaAppeared && !stopped)
			{
				Thread.Sleep(100);
			}
			int delay = (int)config.MinCrawlDelayPerDomainMilliSeconds;
			if (searchEngine && config.MinSearchEningeMaxCrawlDelayPerDomainMilliSeconds > 0)
			{
				int min = (int)config.MinSearchEningeMinCrawlDelayPerDomainMilliSeconds;
				lock (random)
				{
					delay = random.Next(min, (int)Math.Max(min, config.MinSearchEningeMaxCrawlDelayPerDomainMilliSeconds) + 1);
				}
			}
			DateTime until = DateTime.UtcNow + rateLimiter.Reserve(host, delay);
			while (DateTime.UtcNow < until && !stopped)
			{
				Thread.Sleep(Math.Min(100, Math.Max(1, (int)(until - DateTime.UtcNow).TotalMilliseconds)));
			}
			if (stopped)
			{
				return;
			}
			CrawledPage crawledPage = requester.MakeRequest(page);
			if (stopped && crawledPage.HttpWebResponse == null)
			{
				return;
			}
			database.MarkCrawled(page.Uri.AbsoluteUri, page.ParentUrl, page.CrawlDepth);
			crawledPage.ParsedLinks = HyperLinkParser.GetLinks(crawledPage, config);
			if (IsPageWanted(crawledPage))
			{
				Raise(PageCrawlCompletedAsync, new PageCrawlCompletedArgs(crawledPage));
			}
			else
			{
				Raise(PageCrawlDisallowedAsync, new PageCrawlDisallowedArgs());
			}
			ScheduleLinks(crawledPage, crawledPage.ParsedLinks);
		}

		// The page keywords (PageHasKeywords) and, when IsOnlyParseURLHaving is set, the must-have
		// terms decide which fetched pages are handed to PageCrawlCompletedAsync.
		private bool IsPageWanted(CrawledPage page)
		{
			string url = page.Uri.AbsoluteUri.ToLowerInvariant();
			if (config.IsOnlyParseURLHaving && mustHaveTerms.Count > 0 && !mustHaveTerms.Any(t => url.Contains(t)))
			{
				return false;
			}
			if (pageKeywords.Count == 0)
			{
				return true;
			}
			string text = keywordsInPageText ? (page.Content.Text ?? "").ToLowerInvariant() : url;
			return allKeywords ? pageKeywords.All(k => text.Contains(k)) : pageKeywords.Any(k => text.Contains(k));
		}

		private void ScheduleLinks(CrawledPage page, IEnumerable<Uri> links)
		{
			if (links == null || stopped)
			{
				return;
			}
			if (page.NoFollow || (!page.IsInternal && (!config.IsExternalPageLinksCrawlingEnabled || page.ExternalDepth >= config.ExternalWebsiteCrawlDepth)))
			{
				Raise(PageLinksCrawlDisallowedAsync, new PageLinksCrawlDisallowedArgs());
				return;
			}
			int count = 0;
			foreach (Uri link in links)
			{
				if (config.MaxLinksPerPage > 0 && count >= config.MaxLinksPerPage)
				{
					break;
				}
				count++;
				PageToCrawl child = MakeChild(page, link);
				if (child != null)
				{
					Schedule(child);
				}
			}
		}

		// Internal links (to a start site or a parent domain) go MaxCrawlDepth deep. A link that
		// leaves them reaches an external page (if external pages are crawled), from which links
		// go ExternalWebsiteCrawlDepth further. Links from a search-engine page to other sites are
		// its result links.
		private PageToCrawl MakeChild(PageToCrawl parent, Uri link)
		{
			string host = HostOf(link);
			bool isInternal = internalHosts.ContainsKey(host);
			bool fromSearchEngine = searchEngineHosts.ContainsKey(HostOf(parent.Uri));
			PageToCrawl child = new PageToCrawl(link) { ParentUrl = parent.Uri.AbsoluteUri, CrawlDepth = parent.CrawlDepth + 1 };
			if (isInternal)
			{
				if (parent.CrawlDepth >= config.MaxCrawlDepth)
				{
					return null;
				}
				return child;
			}
			if (!config.IsExternalPageCrawlingEnabled)
			{
				return null;
			}
			child.IsInternal = false;
			if (parent.IsInternal)
			{
				if (!fromSearchEngine && parent.CrawlDepth >= config.MaxCrawlDepth)
				{
					return null;
				}
				child.IsSearchEngineResult = fromSearchEngine;
				return child;
			}
			if (config.IsCrawlDomainFoundOnSearchEngineOnly && host != HostOf(parent.Uri))
			{
				return null;
			}
			child.ExternalDepth = parent.ExternalDepth + 1;
			return child;
		}

		private void Schedule(PageToCrawl page)
		{
			string url = page.Uri.AbsoluteUri;
			if (!scheduled.TryAdd(url, 0))
			{
				return;
			}
			if (!PassesFilters(page.Uri))
			{
				Raise(PageCrawlDisallowedAsync, new PageCrawlDisallowedArgs());
				return;
			}
			page.RowId = database.Add(url, page.ParentUrl, page.CrawlDepth, page.IsSearchEngineResult);
			if (page.IsSearchEngineResult)
			{
				CrawledPage crawledPage = new CrawledPage(page.Uri);
				crawledPage.CopyPlace(page);
				SearchEngineLinkArgs args = new SearchEngineLinkArgs { PageToCrawl = page, crawledPage = crawledPage, dbRowId = page.RowId };
				if (config.bUseBrowserforSearchEngine)
				{
					// The browser side loads the result and passes its page back in.
					browserPages[page.RowId] = crawledPage;
					Interlocked.Exchange(ref browserActivity, DateTime.UtcNow.Ticks);
				}
				if (dispatcherRunning)
				{
					searchEngineLinks.Enqueue(args);
				}
				else
				{
					Raise(SearchEnginePageLink, args);
				}
				if (scanOnlySearchEngine || config.bUseBrowserforSearchEngine)
				{
					return;
				}
			}
			pagesToCrawl.Enqueue(page);
		}

		private bool PassesFilters(Uri uri)
		{
			string url = uri.AbsoluteUri.ToLowerInvariant();
			string host = HostOf(uri);
			if (blockedHosts.ContainsKey(host) || urlFilters.Any(f => url.Contains(f)) || mustNotHaveTerms.Any(t => url.Contains(t)))
			{
				return false;
			}
			if (!config.IsOnlyParseURLHaving && mustHaveTerms.Count > 0 && !mustHaveTerms.Any(t => url.Contains(t)))
			{
				return false;
			}
			if (sameDomainOnly && !sameSiteHosts.ContainsKey(host))
			{
				return false;
			}
			if (topLevelDomains.Length > 0 && !internalHosts.ContainsKey(host) && !parentSiteHosts.ContainsKey(host) && !topLevelDomains.Any(t => host.EndsWith(t)))
			{
				return false;
			}
			return true;
		}

		// Start pages pass no filter; their hosts are internal, and search-engine hosts in a
		// search-engine crawl.
		private void ScheduleStartPage(string url)
		{
			if (!Uri.TryCreate(url.Trim(), UriKind.Absolute, out Uri uri))
			{
				return;
			}
			string host = HostOf(uri);
			internalHosts.TryAdd(host, 0);
			if (searchEngineEmailCrawling)
			{
				searchEngineHosts.TryAdd(host, 0);
			}
			if (scheduled.TryAdd(uri.AbsoluteUri, 0))
			{
				PageToCrawl page = new PageToCrawl(uri);
				page.RowId = database.Add(uri.AbsoluteUri, "", 0, false);
				pagesToCrawl.Enqueue(page);
			}
		}

		private static string HostOf(Uri uri)
		{
			string host = uri.Host.ToLowerInvariant();
			return host.StartsWith("www.") ? host.Substring(4) : host;
		}

		private static string HostOf(string hostOrUrl)
		{
			string text = (hostOrUrl ?? "").Trim().ToLowerInvariant();
			if (Uri.TryCreate(text, UriKind.Absolute, out Uri uri) && uri.Host.Length > 0)
			{
				return HostOf(uri);
			}
			return text.StartsWith("www.") ? text.Substring(4) : text;
		}

		private static List<string> Terms(List<string> list)
		{
			return (list ?? new List<string>()).Select(t => t.Trim().ToLowerInvariant()).Where(t => t.Length > 0).ToList();
		}

		private void Raise<T>(EventHandler<T> handler, T args)
		{
			if (handler == null)
			{
				return;
			}
			foreach (EventHandler<T> one in handler.GetInvocationList())
			{
				try
				{
					one(this, args);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Ends the crawl: no further page starts, and each page being crawled is raised through
		/// MyBackupLinksOnStop so that it can be kept for a later crawl.
		/// </summary>
		public void StopCrawler()
		{
			stopped = true;
			foreach (PageToCrawl page in inProgress.Keys)
			{
				Raise(MyBackupLinksOnStop, new MyBackupLinksOnStopArg { page = page });
			}
		}

		/// <summary>
		/// Stops at once, aborting the requests under way.
		/// </summary>
		public void HardStop()
		{
			StopCrawler();
			requester.AbortAll();
		}

		public void PauseCrawler(bool IsPaused)
		{
			paused = IsPaused;
		}

		/// <summary>
		/// The number of links waiting: in the queue, or with fromDatabase the rows of links.db not
		/// yet crawled (-1 when it cannot be read).
		/// </summary>
		public long UrlInQueque(bool fromDatabase = false)
		{
			return fromDatabase ? database.CountPending() : pagesToCrawl.Count + searchEngineLinks.Count;
		}

		/// <summary>
		/// More start pages; before Crawl they are kept until the crawl starts.
		/// </summary>
		public void AddLinksToCrawl(List<string> urls)
		{
			lock (startUrls)
			{
				foreach (string url in urls ?? new List<string>())
				{
					if (started)
					{
						ScheduleStartPage(url);
					}
					else
					{
						startUrls.Add(url);
					}
				}
			}
		}

		/// <summary>
		/// Links found in a page by other means (e.g. inside a PDF), crawled as links of that page.
		/// </summary>
		public void AddWebsitesList(List<Uri> links, CrawledPage parentPage)
		{
			ScheduleLinks(parentPage, links);
		}

		public void AddParentDomain(string host)
		{
			internalHosts.TryAdd(HostOf(host), 0);
		}

		public void ParentSearchDomains(List<string> hosts)
		{
			foreach (string host in hosts ?? new List<string>())
			{
				AddParentDomain(host);
			}
		}

		/// <summary>
		/// The user's own sites: exempt from the top-level-domain filter.
		/// </summary>
		public void ParentSitesLinks(List<string> urls)
		{
			foreach (string url in urls ?? new List<string>())
			{
				parentSiteHosts.TryAdd(HostOf(url), 0);
			}
		}

		/// <summary>
		/// Only sites under these endings (e.g. ".com, .org", one per line or separated by commas,
		/// semicolons or spaces) are crawled besides the start and parent sites.
		/// </summary>
		public void TopLevelDomainsToCrawl(string topLevelDomains)
		{
			this.topLevelDomains = (topLevelDomains ?? "").ToLowerInvariant().Split(new char[] { ',', ';', ' ', '\t', '\r', '\n', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.StartsWith(".") ? t : "." + t).ToArray();
		}

		public void SameSiteDomainList(List<string> hosts)
		{
			foreach (string host in hosts ?? new List<string>())
			{
				sameSiteHosts.TryAdd(HostOf(host), 0);
			}
		}

		/// <summary>
		/// Crawl mode 1 (internal links only) keeps the crawl on the SameSiteDomainList hosts.
		/// </summary>
		public void IsSameDomain(int crawlMode)
		{
			sameDomainOnly = crawlMode == 1;
		}

		/// <summary>
		/// Stops crawling a host; true when it was not stopped before.
		/// </summary>
		public bool DonotCrawlDomain(string domain)
		{
			return blockedHosts.TryAdd(HostOf(domain), 0);
		}

		/// <summary>
		/// Links whose URL contains one of these are not crawled.
		/// </summary>
		public void FilterURLList(List<string> filters)
		{
			urlFilters = Terms(filters);
		}

		/// <summary>
		/// A URL must contain one of these: to be crawled, or with IsOnlyParseURLHaving, to be
		/// handed on as a completed page (all links are then followed).
		/// </summary>
		public void FilterPageURLMustHaveList(List<string> terms)
		{
			mustHaveTerms = Terms(terms);
		}

		/// <summary>
		/// Links whose URL contains one of these are not crawled.
		/// </summary>
		public void FilterPageURLMustNotHaveList(List<string> terms)
		{
			mustNotHaveTerms = Terms(terms);
		}

		/// <summary>
		/// Only pages having the keywords (all of them, or any one) in their text (or in their URL)
		/// are handed on as completed; their links are followed either way.
		/// </summary>
		public void PageHasKeywords(List<string> keywords, bool inPageText, bool allKeywords)
		{
			pageKeywords = Terms(keywords);
			keywordsInPageText = inPageText;
			this.allKeywords = allKeywords;
		}

		/// <summary>
		/// The search terms of a search-engine crawl.
		/// </summary>
		public void SetKeywordsList(List<string> keywords)
		{
			searchKeywords = keywords ?? new List<string>();
		}

		/// <summary>
		/// With true only the search-engine pages are crawled: their result links are raised
		/// through SearchEnginePageLink and kept in links.db but not crawled.
		/// </summary>
		public void ScanOnlySearchEngine(bool scanOnly)
		{
			scanOnlySearchEngine = scanOnly;
		}

		/// <summary>
		/// With true the start pages are search-engine result pages.
		/// </summary>
		public void SetSearchEngineEmailCrawling(bool isSearchEngineEmailCrawling)
		{
			searchEngineEmailCrawling = isSearchEngineEmailCrawling;
		}

		/// <summary>
		/// A page loaded by the browser side: a result link handed out under dbRowId, or else a
		/// search-engine page at url (or the row's url). It is kept as crawled in links.db and its
		/// links are crawled like those of a fetched page.
		/// </summary>
		public void PassSearchEnginePage(string html, string url, long dbRowId)
		{
			try
			{
				// The page stays pending until its links are scheduled, so the crawl cannot end in between.
				if (!browserPages.TryGetValue(dbRowId, out CrawledPage page))
				{
					string rowUrl = database.UrlOf(dbRowId);
					if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out Uri uri) && !Uri.TryCreate(rowUrl ?? "", UriKind.Absolute, out uri))
					{
						return;
					}
					page = new CrawledPage(uri) { RowId = dbRowId };
					internalHosts.TryAdd(HostOf(uri), 0);
					searchEngineHosts.TryAdd(HostOf(uri), 0);
					scheduled.TryAdd(uri.AbsoluteUri, 0);
				}
				Interlocked.Exchange(ref browserActivity, DateTime.UtcNow.Ticks);
				page.Content.Text = html ?? "";
				page.RawContent = page.Content.Text;
				database.MarkCrawled(page.Uri.AbsoluteUri, page.ParentUrl, page.CrawlDepth);
				page.ParsedLinks = HyperLinkParser.GetLinks(page, config);
				ScheduleLinks(page, page.ParsedLinks);
				page.pageLoadCompleted = true;
			}
			catch (Exception)
			{
			}
			finally
			{
				browserPages.TryRemove(dbRowId, out _);
			}
		}

		/// <summary>
		/// Sets (when set is true) whether the crawl may end without waiting for more search-engine
		/// pages; returns true when that is so and no result link waits to be handed out.
		/// </summary>
		public bool IsSearchEngineURLQEmpty(bool set = false, bool value = false)
		{
			if (set)
			{
				searchEngineQueueEmpty = value;
			}
			return searchEngineQueueEmpty && searchEngineLinks.IsEmpty;
		}

		/// <summary>
		/// Runs until the crawl ends, handing the result links out one at a time through
		/// SearchEnginePageLink (a handler may block until a browser is free). While it runs, result
		/// links wait in its queue instead of being raised by the crawl threads.
		/// </summary>
		public void SearchEngineURLThread()
		{
			dispatcherRunning = true;
			try
			{
				while (!stopped && !finished)
				{
					if (paused || captchaAppeared || !searchEngineLinks.TryDequeue(out SearchEngineLinkArgs args))
					{
						Thread.Sleep(100);
						continue;
					}
					Raise(SearchEnginePageLink, args);
				}
			}
			finally
			{
				dispatcherRunning = false;
			}
		}

		/// <summary>
		/// While a captcha is shown, search-engine pages wait.
		/// </summary>
		public void SetCaptchaAppreared(bool appeared)
		{
			captchaAppeared = appeared;
		}

		public void SetUserAgentString(string userAgent)
		{
			config.UserAgentString = userAgent;
		}

		/// <summary>
		/// Carries on from an earlier crawl: the pages still to crawl become the queue (handed back
		/// through ELinksHisotry), and the crawled URLs are not crawled again.
		/// </summary>
		public void PreviousCrawledPagesHistory(ConcurrentQueue<PageToCrawl> pagesToCrawl, ConcurrentDictionary<string, object> crawledPages)
		{
			foreach (string url in (crawledPages ?? new ConcurrentDictionary<string, object>()).Keys)
			{
				scheduled.TryAdd(url, 0);
			}
			if (pagesToCrawl == null)
			{
				return;
			}
			foreach (PageToCrawl page in this.pagesToCrawl)
			{
				pagesToCrawl.Enqueue(page);
			}
			foreach (PageToCrawl page in pagesToCrawl)
			{
				if (scheduled.TryAdd(page.Uri.AbsoluteUri, 0))
				{
					page.RowId = database.Add(page.Uri.AbsoluteUri, page.ParentUrl, page.CrawlDepth, false);
				}
			}
			this.pagesToCrawl = pagesToCrawl;
		}

		public void CloseDBConnection()
		{
			database.Close();
		}

		public void Dispose()
		{
			stopped = true;
			database.Close();
		}
	}
}
