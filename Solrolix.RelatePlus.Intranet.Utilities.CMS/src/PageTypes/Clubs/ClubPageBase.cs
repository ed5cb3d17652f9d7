/*
 * Base for club pages. It gives no breadcrumb name and builds the breadcrumb URL by adding the
 * selected club to the page's own URL.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    public class ClubPageBase : PageTypeBase, IDynamicBreadcrumbPage
    {
        public virtual string GetDynamicBreadcrumbName()
        {
            return null;
        }

        public virtual string GetDynamicBreadcrumbUrl()
        {
            var club = new SelectedEntitiesHelper().GetSelectedClub();
            // With no club selected there is nothing to add to the URL, so there is no breadcrumb
            // URL.
            if (club == null)
            {
                return null;
            }

            var url = PageLink.GetUrl(false, false);
            return new SelectedEntitiesHelper().AddEntityToUrl(club, url);
        }
    }
}
