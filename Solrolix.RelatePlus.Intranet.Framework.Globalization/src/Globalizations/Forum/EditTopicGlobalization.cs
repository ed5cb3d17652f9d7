/*
 * Supplies the heading for editing a forum topic under the Forum.Topic.EditTopic key prefix and
 * adds it to what GeneralForumGlobalization provides; the sv text means edit post.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.Topic.EditTopic")]
    public class EditTopicGlobalization : GeneralForumGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Edit forum topic")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Redigera inlägg")]
        public string EditForumTopicHeading { get; set; }
    }
}
