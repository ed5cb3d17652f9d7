/*
 * Shows the selected club's news blog by binding the club's NewsBlog to the single-blog control
 * during page load.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubNoticeboard : RelatePlusPageBase<ClubNoticeboardPageType, GeneralGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            Club club = SelectedEntities.GetSelectedClub();
            // A missing club stops the page with a plain Exception before the control is touched.
            if (club == null)
            {
                throw new Exception("No club selected");
            }
            // The blog is set before DataBind so the control binds the right blog, and base
            // loading runs only after binding.
            singleBlog.Blog = club.NewsBlog;
            singleBlog.DataBind();

            base.OnLoad(e);
        }
    }
}
