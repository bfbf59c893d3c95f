using System;
using Abot.Poco;
using CefSharp;
using CefSharp.WinForms;

/// <summary>
/// A browser job of the crawler window (an element of CrawlerForm.CrawlJobs, and the job that
/// LorbeRen.MyRequestHandler asks): one embedded browser with the job's address, whether it is a
/// search, its image and proxy settings, and the crawler page it is loading. A job is usable while
/// it loads no page for the crawler.
/// </summary>
public class CrawlJob
{
	private readonly ChromiumWebBrowser browser = new ChromiumWebBrowser();

	private readonly string url;

	private readonly int searchMode;

	private readonly bool blockImages;

	private string proxyUserName = "";

	private string proxyPassword = "";

	private volatile bool usable = true;

	private CrawledPage page;

	public CrawlJob(string address, int mode, bool noImages)
	{
		url = address;
		searchMode = mode;
		blockImages = noImages;
		browser.Dock = System.Windows.Forms.DockStyle.Fill;
		browser.RequestHandler = new LorbeRen.MyRequestHandler(this);
		browser.LoadingStateChanged += OnLoadingStateChanged;
	}

	public ChromiumWebBrowser Browser => browser;

	public string GetUrl()
	{
		return url;
	}

	/// <summary>
	/// 1 for a search job.
	/// </summary>
	public int GetSearchMode()
	{
		return searchMode;
	}

	/// <summary>
	/// The address the browser shows now (the job's own address before anything loaded).
	/// </summary>
	public string GetCurrentAddress()
	{
		return string.IsNullOrEmpty(browser.Address) ? url : browser.Address;
	}

	/// <summary>
	/// 1 for a search job, whose results belong on the first tab; 2 for a site job.
	/// </summary>
	public byte GetResultKind()
	{
		return (byte)(searchMode == 1 ? 1 : 2);
	}

	/// <summary>
	/// Opens the job's own address in its browser.
	/// </summary>
	public void Activate()
	{
		if (url != "")
		{
			browser.Load(url);
		}
	}

	/// <summary>
	/// With set, stores value as the job's usable state; returns that state.
	/// </summary>
	public bool CheckUsable(bool set, bool value)
	{
		if (set)
		{
			usable = value;
		}
		return usable;
	}

	/// <summary>
	/// Loads a page for the crawler; when loading ends, the page gets the browser's HTML and is
	/// marked loaded, and the job is usable again.
	/// </summary>
	public void LoadUrl(string address, CrawledPage crawledPage)
	{
		page = crawledPage;
		browser.Load(address);
	}

	/// <summary>
	/// Takes the proxy credentials of the options (the first user name and password of the proxy
	/// lists while proxies are on).
	/// </summary>
	public void ApplySettings(SettingsForm options)
	{
		proxyUserName = options.UseProxies && !string.IsNullOrEmpty(options.ProxyUsers) ? options.ProxyUsers.Split('\r')[0].Trim() : "";
		proxyPassword = options.UseProxies && !string.IsNullOrEmpty(options.ProxyPasswords) ? options.ProxyPasswords.Split('\r')[0].Trim() : "";
	}

	public bool ShouldBlockImages()
	{
		return blockImages;
	}

	public string GetProxyUserName()
	{
		return proxyUserName;
	}

	public string GetProxyPassword()
	{
		return proxyPassword;
	}

	private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
	{
		CrawledPage loaded = page;
		if (e.IsLoading || loaded == null)
		{
			return;
		}
		page = null;
		browser.GetMainFrame().GetSourceAsync().ContinueWith(source =>
		{
			loaded.Content.Text = source.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? source.Result ?? "" : "";
			loaded.pageLoadCompleted = true;
			usable = true;
		});
	}
}
