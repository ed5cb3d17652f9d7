/*
 * Declares the news feed texts under the NewsFeed key prefix: the empty-list message, the filter
 * and customization headings, the follow options, the share box and the filter names. Each string
 * property gets one en and one sv default through attributes, and the class derives from
 * GeneralGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed
{
    [GlobalizationSection(KeyPrefix = "NewsFeed")]
    public class NewsFeedGlobalization : GeneralGlobalization
    {
        /// <summary>
        /// Text for a feed with nothing to list.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inga händelser att visa")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "No events to display")]
        public string NewsFeedListNoFeedEvents { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Filtrera händelser")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Filter Feed")]
        public string FilterFeedHeading { get; set; }

        /// <summary>
        /// The en and sv texts differ in wording: customize news feed in en, personalize new events
        /// in sv.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Personalisera nya händelser")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Customize news feed")]
        public string CustomizeNewsFeedHeading { get; set; }

        /// <summary>
        /// Both texts are submit wording, although the name ends in Heading.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Skicka")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Submit")]
        public string SubmitHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Följ kategori")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Follow category")]
        public string FollowCategoryHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Följ arbetsyta")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Follow workspace")]
        public string FollowWorkspaceHeading { get; set; }

        /// <summary>
        /// The parenthesis tells which grouping is used, by title or by organization unit, and the
        /// sv text keeps the same split.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Follow group of people (by title/organization unit)")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Följ grupp av medarbetare (per titel/organisation enhet)")]
        public string FollowGroupHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Follow blog (by owner)")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Följ blog (per ägare)")]
        public string FollowBlogHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Share")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Dela")]
        public string ShareStatusButtonText { get; set; }

        /// <summary>
        /// The text reads as a prompt for the share field; the sv text asks what you are doing now
        /// rather than what is on your mind.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "What is on your mind?")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Vad gör du just nu?")]
        public string ShareFieldDefaultValue { get; set; }

        /// <summary>
        /// SubscribedFilters and MyContentFilter are filter names; their texts, My filters and My
        /// content, differ from the property names.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "My filters")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Mina filtreringar")]
        public string SubscribedFilters { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "My content")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Mitt innehåll")]
        public string MyContentFilter { get; set; }
    }
}
