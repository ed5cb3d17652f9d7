/*
 * Registers the forum topic editing page type, mapped to EditTopic.aspx. It declares no properties
 * of its own.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Forum {
    [PageTypeAttribute(
     Name = "Forum - Edit Topic",
     Filename = "/Templates/Pages/Protected/Forum/EditTopic.aspx")]
    public class EditTopicPageType: PageTypeBase {
    }
}
