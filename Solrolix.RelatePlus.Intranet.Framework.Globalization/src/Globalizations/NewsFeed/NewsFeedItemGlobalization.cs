/*
 * Holds the news feed item sentences under KeyPrefix NewsFeed.Items, each a composite format
 * string in English and Swedish with numbered placeholders. Many events come in pairs, a plain
 * text and an InClub text that usually adds one placeholder for the place. Within each property
 * both cultures use the same placeholder indexes, so one argument list serves either culture; if
 * formatted with String.Format, fewer arguments than the highest index plus one raise a
 * FormatException.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed
{
    [GlobalizationSection(KeyPrefix = "NewsFeed.Items")]
    public class NewsFeedItemGlobalization : GeneralGlobalization
    {
        /// <summary>
        /// {0} comes before blog: formatting with Sales gives Sales blog, or Sales blogg in
        /// Swedish.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} blogg")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} blog")]
        public string UserBlogLink { get; set; }

        /// <summary>
        /// {0} is the entry and {1} where it was posted; ClubBlogEntryAdded differs by using on /
        /// på instead of in / i.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Blog entry {0} was posted in {1}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Blogginlägget {0} har publicerats i {1}")]
        public string BlogEntryAdded { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} anslagstavla")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} notice board")]
        public string ClubNoticeBoard { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Blogginlägget {0} har publicerats på {1}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Blog entry {0} was posted on {1}")]
        public string ClubBlogEntryAdded { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} is now a member of {1}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} är nu medlem i {1}")]
        public string MembershipAdded { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} commented {1}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} kommenterade {1}")]
        public string CommentAdded { get; set; }

        /// <summary>
        /// Starts with a space so it can be joined to another sentence without adding one;
        /// formatted with Sales it gives " in Sales".
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = " in {0}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = " i {0}")]
        public string CommentInClub { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Dokumentet {0} laddades upp")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Document {0} was uploaded")]
        public string DocumentUploaded { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Dokumentet {0} laddades upp till {1}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Document {0} was uploaded in {1}")]
        public string DocumentUploadedInClub { get; set; }

        /// <summary>
        /// The placeholder stands alone in both cultures, so the result is the argument unchanged,
        /// e.g. Welcome stays Welcome.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "{0}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0}")]
        public string EditorialPageAdded { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} was published in {1}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} publiserades i {1}")]
        public string EditorialPageAddedInClub { get; set; }

        /// <summary>
        /// English Event {0} {1} was added has no word between the two values, while
        /// EventAddedInClub puts on between them.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Event {0} {1} was added")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Händelse {0} {1} skapades")]
        public string EventAdded { get; set; }

        /// <summary>
        /// Three values: {0} and {1} as in EventAdded and {2} the place; the Swedish has no word
        /// between {0} and {1}.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Händelse {0} {1} skapades i {2}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Event {0} on {1} was added in {2}")]
        public string EventAddedInClub { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} uploaded the image {1}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} laddade upp bilden {1}")]
        public string ImageAdded { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} laddade upp bilden {1} i {2}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} uploaded the image {1} in {2}")]
        public string ImageAddedInClub { get; set; }

        /// <summary>
        /// Wraps the value in typographic double quotes, e.g. Hello becomes “Hello” in both
        /// cultures.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "“{0}”")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "“{0}”")]
        public string StatusUpdated { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "{0} created a new discussion {1} in the forum")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} skapade en ny diskussion {1} i forumet")]
        public string TopicAdded { get; set; }

        /// <summary>
        /// {2} is followed by forum, so formatting with Sales puts in Sales forum into the
        /// sentence.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} skapade en ny diskussion {1} i {2} forum")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} created a new discussion {1} in {2} forum")]
        public string TopicAddedInClub { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} svarade på {1}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} replied to {1}")]
        public string ReplyAdded { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "{0} svarade på {1} i {2}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "{0} replied to {1} in {2}")]
        public string ReplyAddedInClub { get; set; }
    }
}
