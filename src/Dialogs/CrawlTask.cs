/// <summary>
/// An e-mail address whose domain still has to be checked, with the title and the address of the
/// page it was found on. BrowserForm queues it and reads it back.
/// </summary>
public class CrawlTask
{
	public string Email;
	public string Title;
	public string Url;
}
