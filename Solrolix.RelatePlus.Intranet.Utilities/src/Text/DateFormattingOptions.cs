namespace Solrolix.RelatePlus.Intranet.Utilities.Text
{
    /// <summary>
    /// Options for formatting a date.
    /// </summary>
    public class DateFormattingOptions
    {
        /// <summary>
        /// A new instance on every call, so a caller may change it without affecting others.
        /// </summary>
        public static DateFormattingOptions Default
        {
            get { return new DateFormattingOptions { DateFormat = DateFormat.Default }; }
        }

        public DateFormat DateFormat { get; set; }
    }
}
