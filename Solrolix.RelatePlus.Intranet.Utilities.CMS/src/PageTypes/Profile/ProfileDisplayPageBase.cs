/*
 * Base for profile pages that works out whose profile is shown. It builds the breadcrumb URL by
 * adding that user to the page's own URL. SelectedUser tries the selected user first, then the
 * author of a selected blog entry, then the current user of the community security context, and
 * throws when none of these is found.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Blog;
using System;
namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    public abstract class ProfileDisplayPageBase<T> : EntityDisplayPage<T>, IDynamicBreadcrumbPage where T : class, IEntity
    {
        public virtual IUser SelectedUser
        {
            get
            {
                var helper = new SelectedEntitiesHelper();
                var selectedUser = helper.GetSelectedUser();
                if (selectedUser != null)
                {
                    return selectedUser;
                }

                var selectedEntry = helper.GetSelectedBlogEntry();
                if (selectedEntry != null)
                {
                    return ((UserAuthor)selectedEntry.Author).User;
                }

                selectedUser = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
                if (selectedUser != null)
                {
                    return selectedUser;
                }

                // Because this throws rather than returning null, GetDynamicBreadcrumbUrl also
                // throws when no user can be found.
                throw new Exception("No user selected");
            }
        }

        public virtual string GetDynamicBreadcrumbName()
        {
            return null;
        }

        public virtual string GetDynamicBreadcrumbUrl()
        {
            var url = PageLink.GetUrl(false, false);
            return (new SelectedEntitiesHelper()).AddEntityToUrl(SelectedUser, url);
        }
    }
}
