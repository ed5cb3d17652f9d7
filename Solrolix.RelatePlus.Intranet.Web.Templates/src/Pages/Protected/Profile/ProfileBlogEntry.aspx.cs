/*
 * Shows one blog entry on a user's profile: checks that the current user may view the selected
 * entry and that its author is the user selected for the page, then binds it to the single-entry
 * control.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
    public partial class ProfileBlogEntry : RelatePlusPageBase<ProfileBlogEntryPageType, GeneralGlobalization>
    {

        protected override void OnLoad(EventArgs e)
        {
            Entry entry = SelectedEntities.GetSelectedBlogEntry();

            if (!SecurityManager.Instance.CanViewEntry(CurrentUser, entry))
            {
                throw new AccessDeniedException();
            }

            // The author is cast to UserAuthor, so an entry with another author type throws
            // InvalidCastException; EntityEquals then compares that user with the selected profile
            // user.
            IUser entryUser = ((UserAuthor)entry.Author).User;
            if (!entryUser.EntityEquals(SelectedEntities.GetSelectedUser()))
            {
                throw new Exception("Entry does not belong to specified user");
            }
        
            singleBlogEntry.Entry = entry;
            singleBlogEntry.DataBind();
            
            base.OnLoad(e);
        }
    }
}
