/*
 * Helpers for a Windows Forms form. Most are one-line static string predicates and projections
 * that fit LINQ Where and Select calls over text, ListView items and CSV lines. Others add a
 * scheme to bare web addresses, check URL shape, trim punctuation from text and release COM
 * objects. The static visitedUrls dictionary is shared by every instance and thread. longUriFilter
 * caches a delegate to IsLongWebUri, created on the first FilterLongUris call.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace LorbeRen
{
    public partial class WebLeadExtactor : Form
    {
        /// <summary>
        /// Keys are URLs and only the keys are read here. Being static, one set of visited URLs
        /// serves every form instance.
        /// </summary>
        private static ConcurrentDictionary<string, object> visitedUrls = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Set lazily in FilterLongUris. If two threads race, both assign a delegate to the same
        /// method, so the outcome is the same.
        /// </summary>
        private static Func<string, bool> longUriFilter;
        /// <summary>
        /// A null text makes text.Length throw. The empty catch swallows that, and the method
        /// returns text, which is null.
        /// </summary>
        private string TrimNonAlphanumeric(string text)
        {
            try
            {
                int start = 0;
                int end = text.Length;
                char[] chars = text.ToCharArray();
                // If no letter or digit is found, start stays 0 and end stays at Length, so text
                // with no letters or digits comes back unchanged. For example, "--ab--" gives "ab",
                // "--a" gives "a", and "" gives "".
                for (int i = 0; i < text.Length; i++)
                {
                    if (char.IsLetterOrDigit(chars[i]))
                    {
                        start = i;
                        break;
                    }
                }
                // If the forward scan found a letter or digit, this scan finds one too, so end is
                // always greater than start.
                for (int j = text.Length - 1; j >= 0; j--)
                {
                    if (char.IsLetterOrDigit(chars[j]))
                    {
                        end = j + 1;
                        break;
                    }
                }
                return text.Substring(start, end - start);
            }
            catch (Exception)
            {
            }
            return text;
        }
        /// <summary>
        /// GC.Collect runs in finally whether or not the release succeeds. A failed release is
        /// reported in a message box instead of being rethrown.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            try
            {
                if (Marshal.IsComObject(obj))
                    Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        private static bool IsNotBlank(string s)
        {
            return s.Trim() != string.Empty;
        }
        /// <summary>
        /// True only when the sole '[' sits at index 0: "[abc]" gives true, while "a[b" and "[a[b"
        /// give false.
        /// </summary>
        private static bool HasOpeningBracketFirst(string s)
        {
            return s.LastIndexOf('[') == 0;
        }
        /// <summary>
        /// The last ']' must be beyond index 2: "[ab]" has it at 3 and gives true, while "[a]" has
        /// it at 2 and gives false.
        /// </summary>
        private static bool HasClosingBracket(string s)
        {
            return s.LastIndexOf(']') > 2;
        }
        /// <summary>
        /// Counts length after trimming, so "www" gives false and " a.io " gives true.
        /// </summary>
        private static bool IsLongUri(string webUri)
        {
            return webUri.Trim().Length > 3;
        }
        private static string ReplaceControlWhitespace(string uri)
        {
            // Each tab, newline or carriage return becomes one space, so "\r\n" turns into two
            // spaces and SplitOnSpaces then yields an empty entry between them.
            return Regex.Replace(uri, @"\t|\n|\r", " ");
        }
        private static string[] SplitOnSpaces(string newUri)
        {
            // Consecutive spaces give empty strings in the array. FilterLongUris drops those
            // because their length is not over 3.
            return newUri.Split(new char[]
            {
                ' '
            });
        }
        private static IEnumerable<string> FilterLongUris(string[] uriList)
        {
            if (longUriFilter == null)
            {
                longUriFilter = IsLongWebUri;
            }
            return Enumerable.Where<string>(uriList, longUriFilter);
        }
        private static string EnsureScheme(string[] uriList, string webUri)
        {
            return (webUri.Contains("https://") || webUri.Contains("http://")) ? webUri : ("http://" + webUri);
        }
        private static bool IsValidUrl(string completeUrl)
        {
            return Regex.Match(completeUrl.Trim(), @"(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?").Success;
        }
        /// <summary>
        /// Trims first, so "   " gives false. A null s throws.
        /// </summary>
        private static bool IsNonEmptyText(string s)
        {
            return s.Trim() != string.Empty;
        }
        private static string TrimText(string s)
        {
            return s.Trim();
        }
        private static bool IsNonEmptyUri(string uri)
        {
            return uri.Length > 0;
        }
        private static bool IsLongWebUri(string webUri)
        {
            return webUri.Trim().Length > 3;
        }
        /// <summary>
        /// SubItems[0] holds the item's own text, the first column.
        /// </summary>
        private static string GetListItemText(ListViewItem listItem)
        {
            return listItem.SubItems[0].Text;
        }
        private static string TrimUri(string uri)
        {
            return uri.Trim();
        }
        /// <summary>
        /// Checks raw length without trimming, so a whitespace-only string passes unless a trim
        /// such as TrimUri runs before it.
        /// </summary>
        private static bool HasLength(string str)
        {
            return str.Length > 0;
        }
        private static string TrimLinkUri(string uri)
        {
            return uri.Trim();
        }
        private static bool HasLinkLength(string str)
        {
            return str.Length > 0;
        }
        private static string GetItemText(ListViewItem item)
        {
            return item.SubItems[0].Text;
        }
        private static string TrimEmail(string email)
        {
            return email.Trim();
        }
        private static bool HasEmailLength(string str)
        {
            return str.Length > 0;
        }
        /// <summary>
        /// Compares with "" only, so whitespace-only strings pass, unlike IsNonEmptyText, which
        /// trims first.
        /// </summary>
        private static bool IsNonEmptyRegex(string reg)
        {
            return reg != "";
        }
        private static bool HasCondition(string cond)
        {
            return cond != "";
        }
        private static bool HasFilterCondition(string cond)
        {
            return cond != "";
        }
        private static bool HasSkipCondition(string cond)
        {
            return cond != "";
        }
        private static string TrimEmailAddress(string email)
        {
            return email.Trim();
        }
        private static bool HasEmailAddressLength(string str)
        {
            return str.Length > 0;
        }
        private static string TrimPageUri(string uri)
        {
            return uri.Trim();
        }
        private static bool HasPageUriLength(string str)
        {
            return str.Length > 0;
        }
        private static string TrimSiteUri(string uri)
        {
            return uri.Trim();
        }
        private static bool HasSiteUriLength(string str)
        {
            return str.Length > 0;
        }
        /// <summary>
        /// Returns its input unchanged.
        /// </summary>
        private static string SelectUri(string uri)
        {
            return uri;
        }
        private static bool HasSelectedLength(string str)
        {
            return str.Length > 0;
        }
        private static string SelectLink(string uri)
        {
            return uri;
        }
        private static bool HasLinkTextLength(string str)
        {
            return str.Length > 0;
        }
        /// <summary>
        /// Only reads the shared dictionary and never adds to it.
        /// </summary>
        private static bool IsVisited(string url)
        {
            return WebLeadExtactor.visitedUrls.ContainsKey(url);
        }
        /// <summary>
        /// Removes every occurrence of part. An empty part makes string.Replace throw
        /// ArgumentException, and a null part makes it throw ArgumentNullException.
        /// </summary>
        private static string RemoveText(string current, string part)
        {
            return current.Replace(part, string.Empty);
        }
        /// <summary>
        /// A plain split on ',', so commas inside quoted values also separate fields.
        /// </summary>
        private static string[] SplitCsvLine(string line)
        {
            return line.Split(new char[]
            {
                ','
            });
        }
        /// <summary>
        /// Requires at least four fields.
        /// </summary>
        private static bool HasEnoughFields(string[] fields)
        {
            return fields.Length > 3;
        }
        private static bool IsNonEmptyLink(string link)
        {
            return link.Trim().Length > 0;
        }
        private static bool IsNonBlankLink(string link)
        {
            return link.Trim().Length > 0;
        }
        private static bool IsNonEmptyKeyword(string lkeyword)
        {
            return lkeyword.Trim().Length > 0;
        }
        private static bool IsLongSiteUri(string webUri)
        {
            return webUri.Trim().Length > 3;
        }
        /// <summary>
        /// Same rule as EnsureScheme, without the array parameter.
        /// </summary>
        private static string EnsureSiteScheme(string webUri)
        {
            return (webUri.Contains("https://") || webUri.Contains("http://")) ? webUri : ("http://" + webUri);
        }
        /// <summary>
        /// Same unanchored pattern as IsValidUrl.
        /// </summary>
        private static bool IsValidSiteUrl(string completeUrl)
        {
            return Regex.Match(completeUrl.Trim(), @"(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?").Success;
        }
    }
}
