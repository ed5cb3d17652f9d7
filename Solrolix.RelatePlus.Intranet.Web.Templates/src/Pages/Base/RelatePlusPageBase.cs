/*
 * Base for the site's typed CMS pages, giving each page lazily loaded settings, the selected
 * community entities, the current community user and a typed translation section. OnInit refuses a
 * request with no current user by throwing AccessDeniedException, and OnError turns that
 * exception, whether thrown here or in a derived page, into a redirect to the login page. Derived
 * pages call ValidateEntity and ValidateClubOwnership from their own handlers to reject an entity
 * that is missing, unapproved or owned by a club other than the selected one.
 */
using System;
using System.Web.Security;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;
using EPiServer.Core;
using PageTypeBuilder.UI;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base
{
    public partial class RelatePlusPageBase<TPageType, TGlob> : TemplatePage<TPageType> 
        where TPageType : PageTypeBuilder.TypedPageData
        where TGlob : class, IGlobalizationSection, new()
    {
        /// <summary>
        /// The field is static in a generic class, so there is one cached settings object for each
        /// closed page type. It is loaded on first access and kept for the life of the application
        /// domain.
        /// </summary>
        private static ISettings _settings = null;
        public ISettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = SettingsProviderFactory.GetSettingsProvider().GetSettings();
                }
                return _settings;
            }
        }

        private SelectedEntitiesHelper _selectedEntities;
        public SelectedEntitiesHelper SelectedEntities
        {
            get
            {
                if (_selectedEntities == null)
                {
                    _selectedEntities = new SelectedEntitiesHelper();
                }
                return _selectedEntities;
            }
        }

        /// <summary>
        /// The user is cached per page instance once found; a null result is not cached, so a
        /// request with no user queries the security context again on every access.
        /// </summary>
        private IUser _currentUser;
        public IUser CurrentUser
        {
            get
            {
                if (_currentUser == null)
                {
                    _currentUser = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
                }
                return _currentUser;
            }
        }

        public TGlob Translations
        {
            get { return GlobalizationBuilderFactory.GetGlobalizationSectionInstance<TGlob>(); }
        }

        protected override void OnInit(EventArgs e)
        {
            if (CurrentUser == null)
            {
                // This is thrown before base.OnInit, so no further initialisation runs; OnError
                // below catches it and redirects.
                throw new AccessDeniedException();
            }

            if (this.Header != null)
            {
                Header.Title = GetDisplayName(CurrentPage);
            }

            base.OnInit(e);
        }

        protected override void OnError(EventArgs e)
        {
            var ex = Server.GetLastError();

            // Only access denial is handled here; this override does nothing with any other
            // exception.
            if (ex is AccessDeniedException)
            {
                // The login page receives accessDenied=1 in its query string, and Response.End
                // stops the rest of the page from rendering after the redirect.
                FormsAuthentication.RedirectToLoginPage("accessDenied=1");
                Response.End();
            }
        }

        /// <summary>
        /// The page name, or the dynamic breadcrumb name where the page gives one (as Breadcrumbs does).
        /// </summary>
        protected string GetDisplayName(PageData page)
        {
            var dynamicPage = page as IDynamicBreadcrumbPage;
            string name = dynamicPage != null ? dynamicPage.GetDynamicBreadcrumbName() : null;
            return string.IsNullOrEmpty(name) ? page.PageName : name;
        }

        protected virtual void ValidateEntity(IEntityStatus entity, string entityTypeName = "entity")
        {
            // Example: a pending event passed with entityTypeName "event" throws "Missing or
            // invalid event"; with no name given, the message reads "Missing or invalid entity".
            if (entity == null || entity.Status != EntityStatus.Approved)
            {
                throw new Exception(string.Format("Missing or invalid {0}", entityTypeName));
            }
        }

        protected virtual void ValidateClubOwnership(IEntity entity)
        {
            var club = ClubContextManager.Instance.GetClubOwner(entity);
            var selectedClub = SelectedEntities.GetSelectedClub();

            // An entity with no club owner passes. A club-owned entity passes only when that same
            // club is the selected one, so it is rejected when no club is selected.
            if (club != null
                && (selectedClub == null || !club.EntityEquals(selectedClub))
                )
            {
                throw new Exception("Entity does not belong to specified club");
            }
        }
    }
}
