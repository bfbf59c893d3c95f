// Replaces the page requester and hyperlink parser of the Abot crawler fork (Abot.Core): fetches a
// page over HTTP with the configured user agent, timeout, proxies, cookies, decompression,
// certificate check, login and retries, downloads the body only for the configured content types,
// and parses the page's links with HtmlAgilityPack.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Abot.Poco;
using HtmlAgilityPack;

namespace Abot.Core
{
	internal class PageRequester
	{
		private readonly CrawlConfiguration config;

		private readonly CookieContainer cookies = new CookieContainer();

		private readonly ConcurrentDictionary<HttpWebRequest, byte> activeRequests = new ConcurrentDictionary<HttpWebRequest, byte>();

		private int proxyIndex;

		private volatile bool aborted;

		public PageRequester(CrawlConfiguration config)
		{
			this.config = config;
		}

		public CrawledPage MakeRequest(PageToCrawl page)
		{
			CrawledPage crawledPage = new CrawledPage(page.Uri);
			crawledPage.CopyPlace(page);
			for (int attempt = 0; ; attempt++)
			{
				HttpWebRequest request = BuildRequest(page.Uri);
				HttpWebResponse response = null;
				activeRequests.TryAdd(request, 0);
				try
				{
					try
					{
						response = (HttpWebResponse)request.GetResponse();
					}
					catch (WebException ex)
					{
						response = ex.Response as HttpWebResponse;
					}
					if (response == null || (int)response.StatusCode >= 500)
					{
						if (attempt < config.MaxRetryCount && !aborted)
						{
							response?.Close();
							continue;
						}
					}
					if (response != null)
					{
						ReadResponse(response, crawledPage);
					}
					return crawledPage;
				}
				catch (Exception)
				{
					return crawledPage;
				}
				finally
				{
					response?.Close();
					activeRequests.TryRemove(request, out _);
				}
			}
		}

		public void AbortAll()
		{
			aborted = true;
			foreach (HttpWebRequest request in activeRequests.Keys)
			{
				try
				{
					request.Abort();
				}
				catch (Exception)
				{
				}
			}
		}

		private HttpWebRequest BuildRequest(Uri uri)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.UserAgent = config.UserAgentString;
			request.AllowAutoRedirect = true;
			request.Accept = "*/*";
			if (config.HttpRequestTimeoutInSeconds > 0)
			{
				request.Timeout = config.HttpRequestTimeoutInSeconds * 1000;
				request.ReadWriteTimeout = config.HttpRequestTimeoutInSeconds * 1000;
			}
			if (config.IsSendingCookiesEnabled)
			{
				request.CookieContainer = cookies;
			}
			if (config.IsHttpRequestAutomaticDecompressionEnabled)
			{
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
			}
			if (!config.IsSslCertificateValidationEnabled)
			{
				request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
			}
			if (config.IsAlwaysLogin && !string.IsNullOrEmpty(config.LoginUser))
			{
				request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(config.LoginUser + ":" + config.LoginPassword));
			}
			IWebProxy proxy = NextProxy();
			if (proxy != null)
			{
				request.Proxy = proxy;
			}
			return request;
		}

		// ProxyServer holds a list of proxies (taken in turn), one proxy, or null.
		private IWebProxy NextProxy()
		{
			object proxies = config.ProxyServer;
			if (proxies is IWebProxy single)
			{
				return single;
			}
			if (proxies is IList<IWebProxy> list && list.Count > 0)
			{
				return list[(Interlocked.Increment(ref proxyIndex) & int.MaxValue) % list.Count];
			}
			return null;
		}

		private void ReadResponse(HttpWebResponse response, CrawledPage crawledPage)
		{
			string contentType = response.ContentType ?? "";
			crawledPage.HttpWebResponse = new HttpWebResponseWrapper
			{
				StatusCode = response.StatusCode,
				ContentType = contentType
			};
			string robotsTag = response.Headers["X-Robots-Tag"];
			crawledPage.NoFollow = config.IsRespectHttpXRobotsTagHeaderNoFollowEnabled && robotsTag != null && robotsTag.ToLowerInvariant().Contains("nofollow");
			if (!IsDownloadable(contentType))
			{
				return;
			}
			using (Stream stream = response.GetResponseStream())
			using (MemoryStream memory = new MemoryStream())
			{
				stream.CopyTo(memory);
				crawledPage.Content.Bytes = memory.ToArray();
			}
			Encoding encoding = Encoding.UTF8;
			Match charset = Regex.Match(contentType, "charset=\"?([^\";]+)", RegexOptions.IgnoreCase);
			if (charset.Success)
			{
				try
				{
					encoding = Encoding.GetEncoding(charset.Groups[1].Value.Trim());
				}
				catch (Exception)
				{
				}
			}
			crawledPage.Content.Text = encoding.GetString(crawledPage.Content.Bytes);
			crawledPage.RawContent = crawledPage.Content.Text;
		}

		private bool IsDownloadable(string contentType)
		{
			string[] types = (config.DownloadableContentTypes ?? "").ToLowerInvariant().Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
			string type = contentType.ToLowerInvariant();
			return types.Length == 0 || types.Any(t => type.Contains(t));
		}
	}

	internal static class HyperLinkParser
	{
		/// <summary>
		/// The absolute http(s) links of a page (anchors and areas, after any base tag, without
		/// fragments), plus URLs written as text when IsExtractLinksFromText is set. Anchors with
		/// rel=nofollow and pages with a nofollow robots meta tag give none when the configuration
		/// respects them.
		/// </summary>
		public static List<Uri> GetLinks(CrawledPage page, CrawlConfiguration config)
		{
			List<Uri> links = new List<Uri>();
			string html = page.Content.Text ?? "";
			if (html.Length == 0)
			{
				return links;
			}
			HtmlDocument document = new HtmlDocument();
			document.LoadHtml(html);
			Uri baseUri = page.Uri;
			HtmlNode baseNode = document.DocumentNode.SelectSingleNode("//base[@href]");
			if (baseNode != null && Uri.TryCreate(page.Uri, baseNode.GetAttributeValue("href", ""), out Uri declaredBase))
			{
				baseUri = declaredBase;
			}
			if (config.IsRespectMetaRobotsNoFollowEnabled)
			{
				HtmlNode robots = document.DocumentNode.SelectSingleNode("//meta[@name='robots' or @name='ROBOTS']");
				if (robots != null && robots.GetAttributeValue("content", "").ToLowerInvariant().Contains("nofollow"))
				{
					page.NoFollow = true;
				}
			}
			HtmlNodeCollection nodes = document.DocumentNode.SelectNodes("//a[@href] | //area[@href]");
			if (nodes != null)
			{
				foreach (HtmlNode node in nodes)
				{
					if (config.IsRespectAnchorRelNoFollowEnabled && node.GetAttributeValue("rel", "").ToLowerInvariant().Contains("nofollow"))
					{
						continue;
					}
					AddLink(links, baseUri, HtmlEntity.DeEntitize(node.GetAttributeValue("href", "")).Trim());
				}
			}
			if (config.IsExtractLinksFromText)
			{
				foreach (Match match in Regex.Matches(document.DocumentNode.InnerText, "https?://[^\\s\"'<>]+", RegexOptions.IgnoreCase))
				{
					AddLink(links, baseUri, match.Value);
				}
			}
			return links.Distinct().ToList();
		}

		public static void AddLink(List<Uri> links, Uri baseUri, string href)
		{
			if (href.Length == 0 || href.StartsWith("#") || !Uri.TryCreate(baseUri, href, out Uri link))
			{
				return;
			}
			if (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps)
			{
				return;
			}
			links.Add(new UriBuilder(link) { Fragment = "" }.Uri);
		}
	}
}
