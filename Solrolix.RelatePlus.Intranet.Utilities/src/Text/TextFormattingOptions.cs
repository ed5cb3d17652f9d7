namespace Solrolix.RelatePlus.Intranet.Utilities.Text
{
    /// <summary>
    /// Options for string.ToFormatted(TextFormattingOptions). A limit of 0 means no limit.
    /// </summary>
    public class TextFormattingOptions
    {
        /// <summary>
        /// Plain text with unbroken runs of more than 50 characters broken, so a long string
        /// cannot stretch a list or a column. A new instance on every call, so callers may change
        /// it.
        /// </summary>
        public static TextFormattingOptions DefaultPlainText
        {
            get { return new TextFormattingOptions { MaxWordLength = 50 }; }
        }

        /// <summary>
        /// HTML shown in a list: the tags are dropped and the text is cut to 200 characters. A
        /// new instance on every call, so callers may change it.
        /// </summary>
        public static TextFormattingOptions DefaultHtmlTextInLists
        {
            get { return new TextFormattingOptions { IsHtml = true, MaxLength = 200, MaxWordLength = 50 }; }
        }

        /// <summary>
        /// Longer text is cut at a word boundary and ends with an ellipsis.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Longer unbroken runs of characters get a line-break opportunity after this many
        /// characters.
        /// </summary>
        public int MaxWordLength { get; set; }

        /// <summary>
        /// The text is HTML whose tags are removed before it is formatted.
        /// </summary>
        internal bool IsHtml { get; set; }
    }
}
