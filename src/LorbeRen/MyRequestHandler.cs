/*
 * Controls how the crawl job's embedded Chromium browser treats each request. Every resource
 * request gets a fresh RequestHeaderHandler, which is told whether to block that request as an
 * image based on the job's setting and the URL. Proxy logins are answered from the job's stored
 * credentials. Certificate errors and client-certificate prompts are dismissed without any choice
 * being made. Navigation and cookies are always allowed, and the remaining callbacks do nothing.
 */
using CefSharp;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace LorbeRen
{
    class MyRequestHandler : IRequestHandler
    {
        /// <summary>
        /// The job that supplies the image-blocking flag and the proxy credentials; every callback
        /// that uses it assumes the constructor received a non-null job.
        /// </summary>
        CrawlJob crawlJob = null;
        public MyRequestHandler(CrawlJob job)
        {
            crawlJob = job;
        }
        public IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            try
            {
                bool blockImages = crawlJob.ShouldBlockImages();
                // The address is parsed once, and only when images are blocked.
                string path = blockImages ? new System.Uri(request.Url).AbsolutePath.ToLower() : "";
                return new RequestHeaderHandler(crawlJob, blockImages && ImageExtensions.Any(w => path.EndsWith(w.ToLower())));
            }
            catch
            {
            }
            // Reached when building the handler throws, for example with a null job or URL;
            // returning null leaves the request to default handling.
            return null;
        }
        bool IRequestHandler.OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            // False lets every navigation go ahead, including redirects.
            return false;
        }

        public void OnDocumentAvailableInMainFrame(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
        }
        /// <summary>
        /// Entries are matched, lowered, against the end of the URL's path, so ".ai" hits
        /// "/logo.ai" but not "/mail.aiml" or a host that contains that text.
        /// </summary>
        private static List<string> ImageExtensions = new List<string>() { ".jpg", ".png", ".gif", ".webp", ".tiff", ".psd", ".raw", ".bmp", ".heif", ".indd", ".jpeg", ".svg", ".ai", ".eps", ".ico" };

        public bool OnOpenUrlFromTab(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture)
        {
            return false;
        }

        public bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            // Only proxy challenges are answered, using the job's user name and password.
            // Returning true tells the browser the callback will be used, while false for a server
            // challenge cancels that login.
            if (isProxy)
            {
                callback.Continue(crawlJob.GetProxyUserName(), crawlJob.GetProxyPassword());
                return true;
            }
            return false;
        }

        public bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            try
            {
                // The callback is released without calling Continue, and returning false then lets
                // the request fail rather than accept the certificate; any disposal error is
                // swallowed.
                callback.Dispose();
            }
            catch
            {
            }
            return false;
        }

        public bool OnSelectClientCertificate(IWebBrowser chromiumWebBrowser, IBrowser browser, bool isProxy, string host, int port, X509Certificate2Collection certificates, ISelectClientCertificateCallback callback)
        {
            try
            {
                // Disposes the callback without selecting any certificate, swallows any error, and
                // returns false.
                callback.Dispose();
            }
            catch
            {
            }
            return false;
        }

        public void OnRenderViewReady(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
        }

        public void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status)
        {
        }

        public CefReturnValue OnBeforeResourceLoad(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            // Every resource load proceeds unchanged.
            return CefReturnValue.Continue;
        }

        public void OnPluginCrashed(IWebBrowser browserControl, IBrowser browser, string pluginPath)
        {
           
        }

        public bool OnQuotaRequest(IWebBrowser browserControl, IBrowser browser, string originUrl, long newSize, IRequestCallback callback)
        {
            return false;
        }

        public void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl)
        {

        }

        public bool CanGetCookies(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            // Cookies are read and stored for every request without any filtering.
            return true;
        }

        public bool CanSetCookie(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, Cookie cookie)
        {
            return true;
        }

        public void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status, int errorCode, string errorMessage)
        {
        }
    }
}
