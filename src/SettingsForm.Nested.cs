/*
 * Provides the settings form with reusable string predicates for filtering text lines, a file-name
 * suffix test, a list-row display step and a substring test. The predicates live on one shared
 * LineFilters instance, so they can be bound as delegates and kept in the static slots. Each
 * predicate takes a single line and throws on null, because it calls Trim, Contains or LastIndexOf
 * on it. ListItemPresenter writes to a label on its owning form, so Owner and Item must both be
 * set before its method runs.
 */
using System;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
    [Serializable]
    private sealed class LineFilters
    {
        /// <summary>
        /// Static delegate slots shared across the process; each one is null until something
        /// assigns a predicate to it.
        /// </summary>
        public static Func<string, bool> LineFilterCache01;

        public static Func<string, bool> LineFilterCache02;

        public static Func<string, bool> LineFilterCache03;

        public static Func<string, bool> LineFilterCache04;

        public static Func<string, bool> LineFilterCache05;

        public static Func<string, bool> LineFilterCache06;

        public static Func<string, bool> LineFilterCache07;

        public static Func<string, bool> LineFilterCache08;

        public static Func<string, bool> LineFilterCache09;

        public static Func<string, bool> LineFilterCache10;

        public static Func<string, bool> LineFilterCache11;

        public static Func<string, bool> LineFilterCache12;

        public static Func<string, bool> LineFilterCache13;

        public static Func<string, bool> LineFilterCache14;

        public static Func<string, bool> LineFilterCache15;

        public static Func<string, bool> LineFilterCache16;

        public static Func<string, bool> LineFilterCache17;

        public static Func<string, bool> LineFilterCache18;

        public static Func<string, bool> LineFilterCache19;

        public static Func<string, bool> LineFilterCache20;

        public static Func<string, bool> LineFilterCache21;

        public static Func<string, bool> LineFilterCache22;

        public static Func<string, bool> LineFilterCache23;

        public static Func<string, bool> LineFilterCache24;

        public static Func<string, bool> LineFilterCache25;

        public static Func<string, bool> LineFilterCache26;

        public static Func<string, bool> LineFilterCache27;

        public static Func<string, bool> LineFilterCache28;

        public static Func<string, bool> LineFilterCache29;

        /// <summary>
        /// The single shared instance that the delegates bind to; the class keeps no per-instance
        /// state.
        /// </summary>
        public static readonly LineFilters Instance = new LineFilters();

        /// <summary>
        /// True when any non-whitespace character remains after trimming, so "  " gives false and
        /// null throws. The many IsNonBlank and IsNot variants below give the same result.
        /// </summary>
        internal bool IsNonBlank(string s)
        {
            return s.Trim().Length > 0;
        }

        /// <summary>
        /// Order is not checked, so "]x[" passes as well as "[x]".
        /// </summary>
        internal bool HasBracketPair(string s)
        {
            return s.Contains("[") && s.Contains("]");
        }

        /// <summary>
        /// Rejects a line that holds any of the three UiStrings skip markers anywhere inside it,
        /// not only at its start.
        /// </summary>
        internal bool ExcludesMarkers(string s)
        {
            return !s.Contains(UiStrings.DollarSkipMarker) && !s.Contains(UiStrings.UserAgentSkipMarker) && !s.Contains(UiStrings.CommentSkipMarker);
        }

        internal bool IsNotEmptyText(string s)
        {
            return s.Trim() != string.Empty;
        }

        /// <summary>
        /// The last '[' must be at index 0, so the line must start with '[' and contain no other.
        /// "[a]" passes, "[a][b]" fails because its last '[' is at 3, and a line with no '[' gives
        /// -1 and fails.
        /// </summary>
        internal bool StartsWithOpenBracket(string s)
        {
            return s.LastIndexOf('[') == 0;
        }

        /// <summary>
        /// The last ']' must sit at index 3 or later. "[a]" has it at 2 and fails, "[ab]" has it at
        /// 3 and passes, and a line with no ']' gives -1 and fails.
        /// </summary>
        internal bool HasLateClosingBracket(string s)
        {
            return s.LastIndexOf(']') > 2;
        }

        internal bool IsNonBlankRow(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankCell(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankEntry(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankName(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankValue(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankTitle(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankTag(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankHeader(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankSegment(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankToken(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankKey(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankItem(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankPart(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankField(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNonBlankWord(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool IsNotBlankString(string s)
        {
            return s.Trim() != string.Empty;
        }

        internal bool StartsWithOpenBracketLine(string s)
        {
            return s.LastIndexOf('[') == 0;
        }

        internal bool HasLateClosingBracketLine(string s)
        {
            return s.LastIndexOf(']') > 2;
        }

        internal bool IsNonBlankText(string s)
        {
            return s.Trim().Length > 0;
        }

        internal bool HasBracketPairText(string s)
        {
            return s.Contains("[") && s.Contains("]");
        }

        internal bool IsNotBlankValue(string s)
        {
            return s.Trim() != string.Empty;
        }

        internal bool StartsWithOpenBracketValue(string s)
        {
            return s.LastIndexOf('[') == 0;
        }

        internal bool HasLateClosingBracketValue(string s)
        {
            return s.LastIndexOf(']') > 2;
        }
    }

    private sealed class SuffixFilter
    {
        public string FileName;

        /// <summary>
        /// Only FileName is lowered, so the filter must already be lower case: "Data.CSV" matches
        /// ".csv" but not ".CSV". A null FileName throws.
        /// </summary>
        internal bool MatchesSuffix(string filter)
        {
            return FileName.ToLower().EndsWith(filter);
        }
    }

    private sealed class ListItemPresenter
    {
        public ListViewItem Item;

        public SettingsForm Owner;

        /// <summary>
        /// Shows the row's first two columns, each trimmed, as the prefix, then the first, a colon
        /// and the second: " Acme " and " 12 " give the prefix followed by "Acme:12". A row with
        /// fewer than two subitems throws.
        /// </summary>
        internal void ShowItemDetail()
        {
            Owner.proxyTestStatusLabel.Text = UiStrings.SelectedItemPrefix + Item.SubItems[0].Text.Trim() + ":" + Item.SubItems[1].Text.Trim();
        }
    }

    private sealed class ContainsFilter
    {
        public string Source;

        /// <summary>
        /// ContainsText never reads this; it holds a delegate only for callers that set it.
        /// </summary>
        public Func<string, bool> Predicate;

        /// <summary>
        /// Case-sensitive ordinal test of whether Source holds text. An empty text always matches, and a
        /// null Source or text throws.
        /// </summary>
        internal bool ContainsText(string text)
        {
            return Source.Contains(text);
        }
    }
}
