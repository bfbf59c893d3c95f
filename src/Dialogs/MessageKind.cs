/// <summary>
/// The kind of a log message: BrowserForm colours its log lines by it.
/// </summary>
public enum MessageKind
{
	NORMALMESSAGE,
	HAPPYMESSAGE,
	WARNING,
	ERRORMESSAGE
}
