// Stand-in for the host platform: helpers for text that goes into a query.
using System.Text;

namespace EPiServer.Search.Queries.Lucene
{
    public static class LuceneHelpers
    {
        private const string SpecialCharacters = "\\+-!():^[]\"{}~*?|&/";

        /// <summary>The text with a backslash before each character that has a meaning in query syntax.</summary>
        public static string Escape(string str)
        {
            var escaped = new StringBuilder();
            foreach (char c in str ?? string.Empty)
            {
                if (SpecialCharacters.IndexOf(c) >= 0)
                {
                    escaped.Append('\\');
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}
