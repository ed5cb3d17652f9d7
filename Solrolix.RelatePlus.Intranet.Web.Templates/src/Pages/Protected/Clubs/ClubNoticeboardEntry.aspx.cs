/*
 * Shows one club noticeboard entry: on load it fetches the selected blog entry and validates it
 * and its club ownership.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubNoticeboardEntry : RelatePlusPageBase<ClubNoticeboardEntryPageType, GeneralGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            var entry = SelectedEntities.GetSelectedBlogEntry();
            ValidateEntity(entry, "entity");
            ValidateClubOwnership(entry);

            // The entry reaches the control only after both checks, so a rejected entry is never
            // bound; base loading runs last.
            singleBlogEntry.Entry = entry;
            singleBlogEntry.DataBind();

            base.OnLoad(e);
        }
    }
}
