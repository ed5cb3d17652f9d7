using EPiServer.Community.ImageGallery;
using EPiServer.PlugIn;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    /// <summary>
    /// Renders the Club images list page
    /// </summary>
    [PageTypeBuilder.PageType(Name = "Club - Images list", Filename = "/Templates/Pages/Protected/Clubs/ClubImages.aspx")]
    public class ClubImagesPageType : ClubPageBase
    {
    }
}
