// Stand-in for the host platform: matches words of a field; "term*" matches words starting with "term".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EPiServer.Search.Queries.Lucene
{
    public enum Field
    {
        /// <summary>Title, display text, metadata and authors together.</summary>
        Default
    }

    public class FieldQuery : IQueryExpression
    {
        private static readonly Regex _words = new Regex(@"[\p{L}\p{N}]+\*?");
        private readonly string _queryText;

        public FieldQuery(string queryText, Field field)
        {
            _queryText = queryText;
        }

        /// <summary>True when any term of the query matches a word of the field, ignoring case.</summary>
        public bool IsMatch(IndexRequestItem item)
        {
            var words = new HashSet<string>(Words(FieldText(item)), StringComparer.OrdinalIgnoreCase);
            foreach (string term in Words(_queryText))
            {
                bool isPrefix = term.EndsWith("*");
                string text = term.TrimEnd('*');
                if (isPrefix ? words.Any(w => w.StartsWith(text, StringComparison.OrdinalIgnoreCase)) : words.Contains(text))
                {
                    return true;
                }
            }
            return false;
        }

        private static string FieldText(IndexRequestItem item)
        {
            return string.Join(" ", new[] { item.Title, item.DisplayText, item.Metadata }.Concat(item.Authors));
        }

        private static IEnumerable<string> Words(string text)
        {
            return _words.Matches(text ?? string.Empty).Cast<Match>().Select(m => m.Value);
        }
    }
}
