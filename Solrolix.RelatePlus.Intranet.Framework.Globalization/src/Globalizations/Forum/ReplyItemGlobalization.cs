/*
 * Defines the buttons on a reply, under Forum.Topic.Replies.ReplyItem. QuoteButton and ReplyButton
 * here have different keys from the same-named properties in TopicItemGlobalization, so they can
 * be translated separately.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.Topic.Replies.ReplyItem")]
    public class ReplyItemGlobalization : GeneralForumGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Citera")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Quote")]
        public string QuoteButton { get; set; }
        
        [GlobalizationKey(Culture = "sv", DefaultValue = "Svara")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Reply")]
        public string ReplyButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Remove")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Radera")]
        public string RemoveReplyButton { get; set; }
    }
}
