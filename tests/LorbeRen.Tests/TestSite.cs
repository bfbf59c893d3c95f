using System;
using System.Collections.Generic;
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
