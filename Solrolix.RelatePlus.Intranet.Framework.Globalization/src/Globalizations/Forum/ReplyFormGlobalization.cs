/*
 * Holds the forum reply form's texts under KeyPrefix Forum.Topic.ReplyForm, with English and
 * Swedish defaults.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.Topic.ReplyForm")]
    public class ReplyFormGlobalization : GeneralForumGlobalization
    {
        /// <summary>
        /// The reply button defaults to Create / Skapa.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Create")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapa")]
        public string PostReplyButton { get; set; }


        /// <summary>
        /// Validation message for an empty reply.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a reply")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver fylla i ett svar")]
        public string LabelValidatorReply { get; set; }
    }
}
