using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

namespace Solrolix.RelatePlus.Intranet.Utilities.Text
{
    /// <summary>
    /// Formats what members and editors entered for output in a page. ToFormatted gives HTML-encoded
    /// plain text, ToFormattedHtml gives HTML reduced to a safe set of tags, and ToFormattedToolTip
    /// gives plain single-line text that the control itself encodes. A null string gives "".
    /// </summary>
    public static class FormattingUtilities
    {
        private static readonly Regex _scriptOrStyle = new Regex(@"<(script|style)\b.*?</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex _tag = new Regex(@"<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>", RegexOptions.Compiled);
        private static readonly Regex _href = new Regex(@"\bhref\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex _whiteSpace = new Regex(@"\s+", RegexOptions.Compiled);

        /// <summary>
        /// Tags kept by ToFormattedHtml; any other tag is dropped and its text kept. Attributes are
        /// dropped too, except a safe href on links.
        /// </summary>
        private static readonly HashSet<string> _allowedTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "a", "b", "blockquote", "br", "em", "h1", "h2", "h3", "h4", "h5", "h6", "i", "li", "ol", "p", "pre", "strong", "u", "ul"
        };

        public static string ToFormatted(this string text)
        {
            return ToFormatted(text, TextFormattingOptions.DefaultPlainText);
        }

        /// <summary>
        /// Passing false keeps long words whole, for text that goes into links, feed titles or
        /// e-mail addresses where an inserted break would do harm.
        /// </summary>
        public static string ToFormatted(this string text, bool breakLongWords)
        {
            var options = TextFormattingOptions.DefaultPlainText;
            if (!breakLongWords)
            {
                options.MaxWordLength = 0;
            }

            return ToFormatted(text, options);
        }

        public static string ToFormatted(this string text, int maxLength)
        {
            var options = TextFormattingOptions.DefaultPlainText;
            options.MaxLength = maxLength;
            return ToFormatted(text, options);
        }

        /// <summary>
        /// Line breaks of plain text become &lt;br /&gt;; HTML text is first reduced to its words on
        /// one line.
        /// </summary>
        public static string ToFormatted(this string text, TextFormattingOptions options)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            string plainText = options.IsHtml ? ToPlainText(text) : text.Trim();
            plainText = Truncate(plainText, options.MaxLength);

            var lines = plainText.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            return string.Join("<br />", lines.Select(line => EncodeAndBreakLongWords(line, options.MaxWordLength)));
        }

        public static string ToFormattedHtml(this string html)
        {
            return FormatHtml(html, false, 0);
        }

        /// <summary>
        /// Lists, search results and news feed items pass true, so a link in a summary does not
        /// lead away from the list; an item's own page passes false.
        /// </summary>
        public static string ToFormattedHtml(this string html, bool openLinksInNewWindow)
        {
            return FormatHtml(html, openLinksInNewWindow, 0);
        }

        /// <summary>
        /// Keeps about maxLength characters of text and closes the tags left open.
        /// </summary>
        public static string ToFormattedHtml(this string html, int maxLength)
        {
            return FormatHtml(html, false, maxLength);
        }

        /// <summary>
        /// The control encodes tool tips, alternate texts and names itself, so this only removes
        /// markup, entities and line breaks.
        /// </summary>
        public static string ToFormattedToolTip(this string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : ToPlainText(text);
        }

        /// <summary>
        /// The owner form of a name, by the rules of the current UI language: English "Anna's",
        /// "James'"; Swedish "Annas", "Hans".
        /// </summary>
        public static string GetPossessiveCase(this string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return name;
            }

            name = name.TrimEnd();
            char last = char.ToLowerInvariant(name[name.Length - 1]);

            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "sv")
            {
                return (last == 's' || last == 'x' || last == 'z') ? name : name + "s";
            }

            return last == 's' ? name + "'" : name + "'s";
        }

        /// <summary>
        /// How long ago the date was, in the texts of the "Global.DateTime" section: "Just now"
        /// within the hour, then hours, yesterday, days, weeks, and "More than one month ago". A
        /// date more than a minute ahead is shown as a date instead.
        /// </summary>
        public static string ToFormatted(this DateTime date)
        {
            var texts = GlobalizationBuilderFactory.GetGlobalizationSectionInstance<DateTimeGlobalization>();
            date = ToLocal(date);
            TimeSpan age = DateTime.Now - date;

            if (age < TimeSpan.FromMinutes(-1))
                return date.ToFormatted(DateFormat.Default);
            if (age < TimeSpan.FromHours(1))
                return texts.Now;
            if (age < TimeSpan.FromHours(2))
                return texts.OneHourAgo;
            if (age < TimeSpan.FromDays(1))
                return string.Format(texts.HoursAgo, (int)age.TotalHours);
            if (age < TimeSpan.FromDays(2))
                return date.Date == DateTime.Today.AddDays(-1) ? texts.Yesterday : texts.OneDayAgo;
            if (age < TimeSpan.FromDays(7))
                return string.Format(texts.DaysAgo, (int)age.TotalDays);
            if (age < TimeSpan.FromDays(14))
                return texts.OneWeekAgo;
            if (age < TimeSpan.FromDays(31))
                return string.Format(texts.WeeksAgo, (int)age.TotalDays / 7);

            return texts.MoreThanOneMonthAgo;
        }

        /// <summary>
        /// Month and day names follow the current UI culture, like the translated texts.
        /// </summary>
        public static string ToFormatted(this DateTime date, DateFormat format)
        {
            var texts = GlobalizationBuilderFactory.GetGlobalizationSectionInstance<DateTimeGlobalization>();
            var culture = CultureInfo.CurrentUICulture;
            date = ToLocal(date);

            switch (format)
            {
                case DateFormat.Date:
                    return date.ToString(texts.DateFormat, culture);
                case DateFormat.DayAndMonth:
                    return date.ToString("d MMM", culture);
                case DateFormat.DayMonthYear:
                    return date.ToString("d MMM yyyy", culture);
                case DateFormat.HoursAndMinutes:
                    // The invariant culture keeps ":" as it is, so DateTime.Parse reads it back.
                    return date.ToString(texts.TimeFormat, CultureInfo.InvariantCulture);
                case DateFormat.LongDateLongDate:
                    return date.ToString("D", culture);
                case DateFormat.LongDateLongTime:
                    return date.ToString("D", culture) + " " + date.ToString(texts.TimeFormat, CultureInfo.InvariantCulture);
                case DateFormat.NormalLongDate:
                    return date.ToString("d MMMM yyyy", culture);
                case DateFormat.NormalLongDateTime:
                    return date.ToString("d MMMM yyyy", culture) + " " + date.ToString(texts.TimeFormat, CultureInfo.InvariantCulture);
                case DateFormat.WeekdayShort:
                    return date.ToString("ddd d MMM", culture);
                case DateFormat.YearMonthDayDotted:
                    // For example 2012.03.05; with HoursAndMinutes after a space it parses back in
                    // any culture.
                    return date.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
                default:
                    return date.ToString(texts.DateTimeFormat, culture);
            }
        }

        private static DateTime ToLocal(DateTime date)
        {
            return date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date;
        }

        /// <summary>
        /// The words of an HTML fragment on one line, with scripts and styles left out and
        /// entities decoded.
        /// </summary>
        private static string ToPlainText(string html)
        {
            string text = _scriptOrStyle.Replace(html, " ");
            text = _tag.Replace(text, " ");
            text = HttpUtility.HtmlDecode(text);
            return _whiteSpace.Replace(text, " ").Trim();
        }

        /// <summary>
        /// Cuts at the last space before maxLength when there is one in its second half, otherwise
        /// in the word.
        /// </summary>
        private static string Truncate(string text, int maxLength)
        {
            if (maxLength <= 0 || text.Length <= maxLength)
            {
                return text;
            }

            string cut = text.Substring(0, maxLength);
            int lastSpace = cut.LastIndexOf(' ');
            if (lastSpace > maxLength / 2)
            {
                cut = cut.Substring(0, lastSpace);
            }

            return cut.TrimEnd() + "…";
        }

        /// <summary>
        /// Encodes the text and puts a &lt;wbr /&gt; into every run of more than maxWordLength
        /// characters without white space.
        /// </summary>
        private static string EncodeAndBreakLongWords(string text, int maxWordLength)
        {
            var result = new StringBuilder();
            int start = 0;
            int wordLength = 0;

            for (int i = 0; i < text.Length; i++)
            {
                wordLength = char.IsWhiteSpace(text[i]) ? 0 : wordLength + 1;
                if (maxWordLength > 0 && wordLength > maxWordLength)
                {
                    result.Append(HttpUtility.HtmlEncode(text.Substring(start, i - start))).Append("<wbr />");
                    start = i;
                    wordLength = 1;
                }
            }

            result.Append(HttpUtility.HtmlEncode(text.Substring(start)));
            return result.ToString();
        }

        /// <summary>
        /// Walks the tags of the fragment, keeps the allowed ones and encodes the text between
        /// them. Text without any tag is taken as typed, so its line breaks become &lt;br /&gt;.
        /// </summary>
        private static string FormatHtml(string html, bool openLinksInNewWindow, int maxLength)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }

            html = _scriptOrStyle.Replace(html, string.Empty);
            bool isPlainText = !_tag.IsMatch(html);
            var result = new StringBuilder();
            var openTags = new Stack<string>();
            int textLeft = maxLength > 0 ? maxLength : int.MaxValue;
            int position = 0;
            bool isCut = false;

            foreach (Match tag in _tag.Matches(html))
            {
                isCut = !AppendText(result, html.Substring(position, tag.Index - position), isPlainText, textLeft == maxLength, ref textLeft);
                if (isCut)
                {
                    break;
                }

                position = tag.Index + tag.Length;
                AppendTag(result, openTags, tag, openLinksInNewWindow);
            }

            if (!isCut && position < html.Length)
            {
                AppendText(result, html.Substring(position), isPlainText, textLeft == maxLength, ref textLeft);
            }

            while (openTags.Count > 0)
            {
                result.Append("</").Append(openTags.Pop()).Append(">");
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns false when the text had to be cut, after which nothing more is taken. The cut
        /// falls at the last space before the limit; a word is only cut through when it is the
        /// first text, otherwise the text before it ends with the ellipsis.
        /// </summary>
        private static bool AppendText(StringBuilder result, string text, bool isPlainText, bool isFirstText, ref int textLeft)
        {
            text = HttpUtility.HtmlDecode(text);
            bool isCut = text.Length > textLeft;
            if (isCut)
            {
                int lastSpace = text.LastIndexOf(' ', textLeft);
                if (lastSpace > 0)
                {
                    text = text.Substring(0, lastSpace).TrimEnd();
                }
                else if (isFirstText)
                {
                    text = text.Substring(0, textLeft);
                }
                else
                {
                    text = string.Empty;
                }

                text += "…";
            }

            textLeft -= text.Length;
            string encoded = HttpUtility.HtmlEncode(text);
            if (isPlainText)
            {
                encoded = encoded.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />");
            }

            result.Append(encoded);
            return !isCut;
        }

        private static void AppendTag(StringBuilder result, Stack<string> openTags, Match tag, bool openLinksInNewWindow)
        {
            bool isEndTag = tag.Groups[1].Value == "/";
            string name = tag.Groups[2].Value.ToLowerInvariant();
            if (!_allowedTags.Contains(name))
            {
                return;
            }

            if (name == "br")
            {
                result.Append("<br />");
            }
            else if (isEndTag)
            {
                // An end tag without its start tag is dropped; one that skips open tags closes
                // them too.
                if (openTags.Contains(name))
                {
                    string open;
                    do
                    {
                        open = openTags.Pop();
                        result.Append("</").Append(open).Append(">");
                    }
                    while (open != name);
                }
            }
            else if (!tag.Groups[3].Value.TrimEnd().EndsWith("/"))
            {
                result.Append("<").Append(name);
                if (name == "a")
                {
                    AppendLinkAttributes(result, tag.Groups[3].Value, openLinksInNewWindow);
                }

                result.Append(">");
                openTags.Push(name);
            }
        }

        /// <summary>
        /// Only web, mail and site-relative addresses are kept, so a "javascript:" link loses its
        /// href.
        /// </summary>
        private static void AppendLinkAttributes(StringBuilder result, string attributes, bool openLinksInNewWindow)
        {
            Match href = _href.Match(attributes);
            if (href.Success)
            {
                string url = HttpUtility.HtmlDecode(href.Groups[1].Value + href.Groups[2].Value + href.Groups[3].Value).Trim();
                int colon = url.IndexOf(':');
                int slash = url.IndexOf('/');
                bool isRelative = colon < 0 || (slash >= 0 && slash < colon);
                string[] schemes = { "http:", "https:", "mailto:" };
                if (isRelative || schemes.Any(scheme => url.StartsWith(scheme, StringComparison.OrdinalIgnoreCase)))
                {
                    result.Append(" href=\"").Append(HttpUtility.HtmlAttributeEncode(url)).Append("\"");
                }
            }

            if (openLinksInNewWindow)
            {
                result.Append(" target=\"_blank\"");
            }
        }
    }
}
