using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LorbeRen.Tests
{
	// A small web site on 127.0.0.1 for the crawl tests: path -> HTML, served until disposed.
	public sealed class TestSite : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, string> pages;
		public readonly string Root;

		public TestSite(Dictionary<string, string> pages)
		{
			this.pages = pages;
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Root = "http://127.0.0.1:" + port + "/";
			// Any loopback address reaches it, so a page may link to "another site" at 127.0.0.2.
			listener.Prefixes.Add("http://+:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string Url(string path) => Root + path.TrimStart('/');

		// Pages for the filter tests: under /shop and /other, one under /shop/private, with
		// e-mails of kept and blocked words and domains and one phone.
		public static Dictionary<string, string> FilterPages()
		{
			return new Dictionary<string, string>
			{
				["a"] = "<html><body><a href=\"/shop/b\">b</a> <a href=\"/shop/private/c\">c</a> <a href=\"/other/d\">d</a></body></html>",
				["shop/b"] = "<html><body>info@shop.test sales@shop.test spam@junk.test +1 555 010 0199</body></html>",
				["shop/private/c"] = "<html><body>boss@shop.test</body></html>",
				["other/d"] = "<html><body>desk@shop.test</body></html>",
			};
		}

		// A page "a" linking to count pages, each holding one e-mail: enough work to pause.
		public static Dictionary<string, string> MailPages(int count)
		{
			Dictionary<string, string> pages = new Dictionary<string, string>();
			pages["a"] = "<html><body>" + string.Concat(Enumerable.Range(0, count).Select(i => "<a href=\"/p" + i + "\">p</a> ")) + "</body></html>";
			for (int i = 0; i < count; i++)
			{
				pages["p" + i] = "<html><body>Mail m" + i + "@shop.test</body></html>";
			}
			return pages;
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string path = context.Request.Url.AbsolutePath.TrimStart('/');
				byte[] body = Encoding.UTF8.GetBytes(pages.TryGetValue(path, out string html) ? html : "not found");
				context.Response.StatusCode = pages.ContainsKey(path) ? 200 : 404;
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Stop();
			listener.Close();
		}
	}
}
