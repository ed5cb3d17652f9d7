/*
 * Defines the buttons on a topic, under Forum.Topics.TopicItem, for example
 * Forum.Topics.TopicItem.EditButton. Inherited forum texts still resolve under Forum and Global.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.Topics.TopicItem")]
    public class TopicItemGlobalization : GeneralForumGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Quote")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Citera")]
        public string QuoteButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Reply")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Svara")]
        public string ReplyButton { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Redigera")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Edit")]
        public string EditButton { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Radera")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Remove")]
        public string RemoveButton { get; set; }
    }
}
