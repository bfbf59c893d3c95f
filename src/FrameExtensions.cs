/*
 * Extension methods on a CefSharp IFrame that run JavaScript templates held in UiText inside the
 * frame and turn each result into a C# bool, int or string. Every method follows the same path. It
 * rejects a null frame, takes a script template, fills its placeholders with the caller's
 * arguments through Regex.Replace, evaluates it once with EvaluateScriptAsync, throws if
 * evaluation failed, then casts or stringifies response.Result. The class keeps no state and no
 * method calls another, so calls can be made in any order, and each awaits its own round trip to
 * the browser.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CefSharp;

/// <summary>
/// Holds no fields. The frame and the caller's strings are the only inputs, and every result
/// reflects the page at the moment its script is evaluated.
/// </summary>
public static class FrameExtensions
{
	/// <summary>
	/// Fills IdPlaceholder in ElementExistsByIdScript with id and unboxes the script's result as a
	/// bool. The id goes into the script text as-is, with no quoting or escaping added here, so it
	/// has to already fit wherever the template places it.
	/// </summary>
	public static async Task<bool> ElementExistsById(this IFrame frame, string id)
	{
		// A null frame is rejected before any script work with ArgumentException, not
		// ArgumentNullException, naming the frame parameter. Every method in this class begins
		// with this same check, so callers catching it should expect that exception type.
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ElementExistsByIdScript;
		// IdPlaceholder is treated as a regular expression pattern, so every match in the template
		// is replaced, not just the first. In the replacement text, Regex.Replace treats $
		// sequences such as $1 or $$ as substitution tokens, so an id containing $ does not always
		// arrive verbatim.
		script = Regex.Replace(script, UiText.IdPlaceholder, id);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		// A failed evaluation, such as a script that throws in the page, becomes a plain Exception
		// carrying the browser's message. Nothing else about a successful response is checked
		// before the cast below.
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		// This is an unboxing cast. A null result throws NullReferenceException and a result of
		// any other type throws InvalidCastException, so the call completes only when the script
		// yields an actual boolean.
		return (bool)response.Result;
	}

	/// <summary>
	/// Fills ClassPlaceholder in ClassExistsScript with className. HasClassElement runs the
	/// identical template with the identical substitution, so the two return the same value for the
	/// same page and name.
	/// </summary>
	public static async Task<bool> ClassExists(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassExistsScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Builds ClassHasAttributeScript from two caller values and returns the boolean the script
	/// yields, using the same failure and cast rules as ElementExistsById.
	/// </summary>
	public static async Task<bool> ClassHasAttribute(this IFrame frame, string className, string attribute)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassHasAttributeScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		// The class is substituted before the attribute. Because this second Replace scans text
		// that already holds className, any part of className matching AttributePlaceholder would
		// also be replaced by attribute.
		script = Regex.Replace(script, UiText.AttributePlaceholder, attribute);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Substitutes input, then value, into SetInputValueScript and returns the boolean the script
	/// reports. No change to the page is made on the C# side, so any effect comes from that script
	/// alone.
	/// </summary>
	public static async Task<bool> SetInputValue(this IFrame frame, string input, string value)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.SetInputValueScript;
		script = Regex.Replace(script, UiText.InputPlaceholder, input);
		// value is inserted after input, so text inside input that matches ValuePlaceholder would
		// be overwritten as well. ValuePlaceholder is also the pattern GetTextByAttribute fills.
		script = Regex.Replace(script, UiText.ValuePlaceholder, value);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Evaluates HasBodyScript straight from UiText. With no placeholders there is no Regex step,
	/// only the null check, evaluation and bool unboxing.
	/// </summary>
	public static async Task<bool> HasBody(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.HasBodyScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Uses the same IdPlaceholder substitution as ElementExistsById, but on
	/// ClickElementByIdScript. The returned bool is whatever that script reports, not a separate
	/// check made here.
	/// </summary>
	public static async Task<bool> ClickElementById(this IFrame frame, string id)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClickElementByIdScript;
		script = Regex.Replace(script, UiText.IdPlaceholder, id);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// link fills LinkPlaceholder, which no other method in this class uses. The result must be a
	/// boxed bool, as in ElementExistsById.
	/// </summary>
	public static async Task<bool> ClickLink(this IFrame frame, string link)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClickLinkScript;
		script = Regex.Replace(script, UiText.LinkPlaceholder, link);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// The tag is filled before the class in TagHasClassScript. TagClassExists repeats the same two
	/// steps in the same order on a different template.
	/// </summary>
	public static async Task<bool> TagHasClass(this IFrame frame, string tagName, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.TagHasClassScript;
		script = Regex.Replace(script, UiText.TagPlaceholder, tagName);
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Differs from TagHasClass only in its template, TagClassExistsScript. The placeholder order,
	/// tag then class, and the bool cast are the same in both.
	/// </summary>
	public static async Task<bool> TagClassExists(this IFrame frame, string tagName, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.TagClassExistsScript;
		script = Regex.Replace(script, UiText.TagPlaceholder, tagName);
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Makes three substitutions in a fixed order: tag, class, then inner tag. Each later pass also
	/// scans values inserted by earlier passes, so a tagName containing the InnerTagPlaceholder
	/// text would end up holding innerTag in that spot.
	/// </summary>
	public static async Task<bool> HasNestedTagWithClass(this IFrame frame, string tagName, string className, string innerTag)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.NestedTagWithClassScript;
		script = Regex.Replace(script, UiText.TagPlaceholder, tagName);
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		script = Regex.Replace(script, UiText.InnerTagPlaceholder, innerTag);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Uses a direct (string) cast rather than ToString. A null result is returned as null instead
	/// of throwing, while a non-string result throws InvalidCastException.
	/// </summary>
	public static async Task<string> GetDocumentContent(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.DocumentOuterHtmlScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (string)response.Result;
	}

	/// <summary>
	/// Converts the result with ToString. A non-string result such as a number comes back as its
	/// .NET text form, and a null result throws NullReferenceException instead of returning null.
	/// </summary>
	public static async Task<string> GetElementTextById(this IFrame frame, string id)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ElementTextByIdScript;
		script = Regex.Replace(script, UiText.IdPlaceholder, id);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// tag fills TagPlaceholder in TextByTagScript, and the result goes through ToString with the
	/// same null behaviour as GetElementTextById.
	/// </summary>
	public static async Task<string> GetTextByTag(this IFrame frame, string tag)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.TextByTagScript;
		script = Regex.Replace(script, UiText.TagPlaceholder, tag);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Fills IdPlaceholder in ValueByIdScript. The result is stringified with ToString, so a null
	/// result throws rather than returning null.
	/// </summary>
	public static async Task<string> GetValueById(this IFrame frame, string id)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ValueByIdScript;
		script = Regex.Replace(script, UiText.IdPlaceholder, id);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Runs ClassExistsScript rather than a template of its own, so any change to that UiText entry
	/// changes both this method and ClassExists.
	/// </summary>
	public static async Task<bool> HasClassElement(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassExistsScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// The size is put after a fixed x argument before it is inserted, so the page scrolls
	/// vertically. For example, 300 becomes "0, 300". The number is formatted with the current culture.
	/// </summary>
	public static async Task<bool> ScrollBy(this IFrame frame, int size)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ScrollByScript;
		// The x prefix and the number are joined first and then fill ScrollPlaceholder as one
		// piece of text. size.ToString() is given no format, so for -300 the current culture's
		// negative sign appears in front of 300.
		script = Regex.Replace(script, UiText.ScrollPlaceholder, UiText.ScrollXArgument + size.ToString());
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Unlike the other class-based methods, this one does not fill ClassPlaceholder. It wraps
	/// className between ClassSelectorStart and ClassSelectorEnd and puts that whole string into
	/// SelectorPlaceholder, so the template receives a complete selector.
	/// </summary>
	public static async Task<bool> ClassIsVisible(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassIsVisibleScript;
		script = Regex.Replace(script, UiText.SelectorPlaceholder, UiText.ClassSelectorStart + className + UiText.ClassSelectorEnd);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Evaluates DocumentTitleScript with no substitution. ToString means a null result throws
	/// NullReferenceException.
	/// </summary>
	public static async Task<string> GetDocumentTitle(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.DocumentTitleScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Evaluates PageUrlScript in this frame. The string is whatever the script yields for this
	/// frame, and ToString throws on a null result.
	/// </summary>
	public static async Task<string> GetPageUrl(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.PageUrlScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Parameters arrive class first but are substituted tag first. The (string) cast lets a null
	/// result pass through unchanged.
	/// </summary>
	public static async Task<string> GetTextByClassAndTag(this IFrame frame, string className, string tagName)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.TextByClassAndTagScript;
		script = Regex.Replace(script, UiText.TagPlaceholder, tagName);
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (string)response.Result;
	}

	/// <summary>
	/// Fills ClassPlaceholder in FirstClassValueScript. The result is stringified, so a null result
	/// throws instead of returning null.
	/// </summary>
	public static async Task<string> GetFirstClassValue(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.FirstClassValueScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Same substitution as GetClassOuterHtml, only the template differs. Both use ToString, so
	/// both throw on a null result.
	/// </summary>
	public static async Task<string> GetClassInnerHtml(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassInnerHtmlScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Fills ClassPlaceholder in ClassOuterHtmlScript and returns the result's ToString form.
	/// </summary>
	public static async Task<string> GetClassOuterHtml(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassOuterHtmlScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Fills IdPlaceholder in ElementClassByIdScript and converts the result with ToString.
	/// </summary>
	public static async Task<string> GetElementClassById(this IFrame frame, string id)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ElementClassByIdScript;
		script = Regex.Replace(script, UiText.IdPlaceholder, id);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Fills ClassPlaceholder in ClassCheckedScript. The result must be a boxed bool, or the
	/// unboxing cast throws.
	/// </summary>
	public static async Task<bool> IsClassChecked(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassCheckedScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Mirrors IsClassChecked with ClassDisabledScript. The substitution and cast rules are
	/// identical.
	/// </summary>
	public static async Task<bool> IsClassDisabled(this IFrame frame, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.ClassDisabledScript;
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Evaluates SelectedTextScript with no arguments. An empty string passes through, but a null
	/// result throws in ToString.
	/// </summary>
	public static async Task<string> GetSelectedText(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.SelectedTextScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Returns the script's result converted with ToString. No parsing into name and value pairs
	/// happens here.
	/// </summary>
	public static async Task<string> GetCookies(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.CookiesScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// As with GetCookies, the result is only stringified, and a null result throws.
	/// </summary>
	public static async Task<string> GetLocalStorage(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.LocalStorageScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Same shape as GetLocalStorage, using SessionStorageScript.
	/// </summary>
	public static async Task<string> GetSessionStorage(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.SessionStorageScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Evaluates HasFocusScript and unboxes the result as a bool, so a non-boolean answer throws.
	/// </summary>
	public static async Task<bool> HasFocus(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.HasFocusScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// Evaluates ActiveElementIdScript. The value is stringified, so a null result throws
	/// NullReferenceException.
	/// </summary>
	public static async Task<string> GetActiveElementId(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.ActiveElementIdScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// The methods from here through GetReferrer take no arguments. Each evaluates one fixed UiText
	/// script and returns its ToString form.
	/// </summary>
	public static async Task<string> GetWindowName(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.WindowNameScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	public static async Task<string> GetUserAgent(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.UserAgentScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	public static async Task<string> GetLanguage(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.LanguageScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	public static async Task<string> GetDocumentCharset(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.DocumentCharsetScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	public static async Task<string> GetReferrer(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.ReferrerScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// The template used is HrefByIdAndClassScript. id is filled before className, and the (string)
	/// cast lets null pass through.
	/// </summary>
	public static async Task<string> GetAttributeByIdAndClass(this IFrame frame, string id, string className)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.HrefByIdAndClassScript;
		script = Regex.Replace(script, UiText.IdPlaceholder, id);
		script = Regex.Replace(script, UiText.ClassPlaceholder, className);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (string)response.Result;
	}

	/// <summary>
	/// Checks once, with no polling or retry here, so a caller waiting for loading has to call it
	/// repeatedly itself.
	/// </summary>
	public static async Task<bool> IsPageLoaded(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.PageLoadedScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}

	/// <summary>
	/// (int) is an unboxing cast. It succeeds only when the result object is exactly a boxed Int32,
	/// so a boxed double or long throws InvalidCastException even when the value is whole.
	/// </summary>
	public static async Task<int> CountElements(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.CountElementsScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (int)response.Result;
	}

	/// <summary>
	/// Uses the same unboxing rule as CountElements, applied to the result of CountLinksScript.
	/// </summary>
	public static async Task<int> CountLinks(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.CountLinksScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (int)response.Result;
	}

	/// <summary>
	/// The script returns the text of the first element whose attribute attributeName has the value
	/// attributeValue. attributeName is inserted before attributeValue. The result is cast with
	/// (string), so null passes through.
	/// </summary>
	public static async Task<string> GetTextByAttribute(this IFrame frame, string attributeName, string attributeValue)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.TextByAttributeScript;
		script = Regex.Replace(script, UiText.AttributeNamePlaceholder, attributeName);
		script = Regex.Replace(script, UiText.ValuePlaceholder, attributeValue);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (string)response.Result;
	}

	/// <summary>
	/// xpath fills XPathPlaceholder, and the (string) cast returns null unchanged. XPathExists
	/// fills the same placeholder in its own template.
	/// </summary>
	public static async Task<string> GetTextByXPath(this IFrame frame, string xpath)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.TextByXPathScript;
		script = Regex.Replace(script, UiText.XPathPlaceholder, xpath);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (string)response.Result;
	}

	/// <summary>
	/// Evaluates BodyTextScript. ToString throws on a null result.
	/// </summary>
	public static async Task<string> GetBodyText(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.BodyTextScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Evaluates HeadHtmlScript with no substitution and stringifies the result.
	/// </summary>
	public static async Task<string> GetHeadHtml(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.HeadHtmlScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Companion to GetHeadHtml using BodyHtmlScript, with the same null behaviour.
	/// </summary>
	public static async Task<string> GetBodyHtml(this IFrame frame)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		JavascriptResponse response = await frame.EvaluateScriptAsync(UiText.BodyHtmlScript, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return response.Result.ToString();
	}

	/// <summary>
	/// Fills XPathPlaceholder in XPathExistsScript and unboxes a bool, with the same failure and
	/// cast rules as ElementExistsById.
	/// </summary>
	public static async Task<bool> XPathExists(this IFrame frame, string xpath)
	{
		if (frame == null)
		{
			throw new ArgumentException(UiText.NullFrameMessage, UiText.FrameParameterName);
		}
		string script = UiText.XPathExistsScript;
		script = Regex.Replace(script, UiText.XPathPlaceholder, xpath);
		JavascriptResponse response = await frame.EvaluateScriptAsync(script, UiText.FrameScriptUrl, 1);
		if (!response.Success)
		{
			throw new Exception(response.Message);
		}
		return (bool)response.Result;
	}
}
