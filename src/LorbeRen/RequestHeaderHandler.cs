using CefSharp;

namespace LorbeRen
{
    /// <summary>
    /// The resource handler MyRequestHandler gives each request: a request it was told to block as
    /// an image is cancelled before it loads; every other request goes ahead.
    /// </summary>
    class RequestHeaderHandler : IResourceRequestHandler
    {
        private readonly bool blockImage;

        public RequestHeaderHandler(CrawlJob crawlJob, bool blockImage)
        {
            this.blockImage = blockImage;
        }

        public CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            return blockImage ? CefReturnValue.Cancel : CefReturnValue.Continue;
        }
    }
}
