/*
 * Defines the forum topic list texts under prefix Forum, for example Forum.TopicListNoTopics.
 * ReplyItemGlobalization, TopicItemGlobalization and TopicsGlobalization derive from it, so they
 * share these keys.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum")]
    public class GeneralForumGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Filter topics")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Filtrera ämnen")]
        public string FilterTopicsHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Inlägg")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Topic")]
        public string TopicListColumnHeaderTopic { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Svar")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Posts")]
        public string TopicListColumnHeaderPosts { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "There are no topics to display")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Det finns inga inlägg att visa")]
        public string TopicListNoTopics { get; set; }
    }
}
