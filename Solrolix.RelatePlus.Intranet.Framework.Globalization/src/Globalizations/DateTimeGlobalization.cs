/*
 * Holds .NET custom date and time format strings and relative-time phrases, under prefix
 * Global.DateTime. The format defaults are the same in English and Swedish. They can still differ
 * per culture through the provider, because each culture gets its own cached instance.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations
{
    [GlobalizationSection(KeyPrefix = "Global.DateTime")]
    public class DateTimeGlobalization : GeneralGlobalization
    {
        /// <summary>
        /// Custom format strings: yyyy is the four-digit year, MM the two-digit month and dd the
        /// two-digit day. ddd is the abbreviated day name, d the day without a leading zero, and
        /// MMM the abbreviated month name. Names come from the culture used to format.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "yyyy-MM-dd")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "yyyy-MM-dd")]
        public string ShortDateFormat { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "ddd d MMM yyyy")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "ddd d MMM yyyy")]
        public string DateFormat { get; set; }

        /// <summary>
        /// The C# literal yields a\t. The backslash makes t literal instead of the AM/PM
        /// designator, so the output contains the word "at" before the 24-hour HH:mm time.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "ddd d MMM yyyy a\\t HH:mm")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "ddd d MMM yyyy a\\t HH:mm")]
        public string DateTimeFormat { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "HH:mm")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "HH:mm")]
        public string TimeFormat { get; set; }

        /// <summary>
        /// The {0} texts here, DaysAgo, HoursAgo and WeeksAgo, need one argument when passed
        /// through String.Format. The One... properties are fixed wording.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} dagar sedan")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} days ago")]
        public string DaysAgo { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} hours ago")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} timmar sedan")]
        public string HoursAgo { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Förra veckan")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Last week")]
        public string LastWeek { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Mer än en månad sedan")]
        [GlobalizationKey(Culture = "en", DefaultValue = "More than one month ago")]
        public string MoreThanOneMonthAgo { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Just now")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Nyligen")]
        public string Now { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "now")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "nu")]
        public string ShortNow { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "One day ago")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "En dag sedan")]
        public string OneDayAgo { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "One hour ago")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "En timme sedan")]
        public string OneHourAgo { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "One week ago")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "En vecka sedan")]
        public string OneWeekAgo { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Today")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Idag")]
        public string Today { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} weeks ago")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} vecka sedan")]
        public string WeeksAgo { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Igår")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Yesterday")]
        public string Yesterday { get; set; }
    }
}
