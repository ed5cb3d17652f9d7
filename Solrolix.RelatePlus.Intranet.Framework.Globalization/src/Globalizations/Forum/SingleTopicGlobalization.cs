/*
 * Holds a forum topic's Edit button text, Edit / Redigera, under KeyPrefix Forum.Topic, which
 * ReplyFormGlobalization's prefix extends with ReplyForm.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.Topic")]
    public class SingleTopicGlobalization : GeneralForumGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Redigera")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Edit")]
        public string EditButton { get; set; }
    }
}
