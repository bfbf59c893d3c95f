/// <summary>
/// An e-mail address whose domain still has to be checked, with the title and the address of the
/// page it was found on. BrowserForm queues it under the names Email/Title/Url and reads it back
/// under ᙄᙄ/dtl/ᙆᙄ.
/// </summary>
public class CrawlTask
{
	public string Email;
	public string Title;
	public string Url;

	public string ᙄᙄ => Email;

	public string dtl => Title;

	public string ᙆᙄ => Url;
}
