using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Forum
{
    /// <summary>
    /// Page type to display a forum thread
    /// </summary>
    [PageTypeBuilder.PageType(Name = "Forum - Topics", Filename = "/Templates/Pages/Protected/Forum/Topics.aspx")]
    public class TopicsPageType : PageTypeBase
    {
    }
}
