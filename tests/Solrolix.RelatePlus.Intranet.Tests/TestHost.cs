/*
 * Prepares in-process state for tests that call site code directly instead of over HTTP. Provider
 * registration comes first, and the site step builds on it: it starts the initialization engine,
 * makes sure every category root exists, then publishes a settings page and a start page that
 * points to it. The published start page becomes PageReference.StartPage, which later tests use as
 * a parent. Both steps share one lock and their own flag, so each runs to completion at most once
 * per process while concurrent callers wait.
 */
using System.Linq;
using EPiServer;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Core;
using EPiServer.DataAccess;
using EPiServer.Framework.Initialization;
using EPiServer.Security;
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Start;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// Registers the providers as the site's Application_Start does and, for the tests of the
    /// feature rules, starts the host's modules over a start page, a settings page and the
    /// category roots the settings name, all in process.
    /// </summary>
    public static class TestHost
    {
        /// <summary>
        /// Shared by both initializers so each flag check and its setup happen together; a second
        /// caller blocks, then sees the flag set and returns.
        /// </summary>
        private static readonly object _lock = new object();
        private static bool _initialized;
        private static bool _siteInitialized;

        public static void Initialize()
        {
            lock (_lock)
            {
                if (_initialized)
                {
                    return;
                }

                // ObjectFactory.Initialize configures the container afresh, which is why the flag
                // keeps it to a single run.
                StructureMap.ObjectFactory.Initialize(x =>
                {
                    x.For<ISettingsProvider>().Use<PageDataSettingsProvider>();
                    x.For<IGlobalizationProvider>().Use<CommunityGlobalizationProvider>();
                });
                _initialized = true;
            }
        }

        public static void InitializeSite()
        {
            // Registers the providers first, before taking the lock; Initialize acquires the same
            // lock itself.
            Initialize();
            lock (_lock)
            {
                if (_siteInitialized)
                {
                    return;
                }

                InitializationEngine.Initialize();
                // These paths match the roots assigned to the settings below; for example,
                // Editorial/ is the parent under which S3 expects Editorial/S3/.
                foreach (string root in new[] { "Global/", "Events/", "Forum/", "Images/", "Documents/", "Editorial/", "Titles/", "Units/", "Clubs/" })
                {
                    CategoryUtility.AssertCategoryExists(root);
                }

                var settings = NewPage<SettingsPageType>(PageReference.RootPage);
                settings.GlobalCategoriesRootPath = "Global/";
                settings.EventCategoriesRoot = "Events/";
                settings.ForumCategoriesRoot = "Forum/";
                settings.ImageCategoriesRootPath = "Images/";
                settings.DocumentCategoriesRootPath = "Documents/";
                settings.EditorialRootCategoriesRoot = "Editorial/";
                settings.MemberTitleCategoriesRootPath = "Titles/";
                settings.MemberOrganizationUnitCategoriesRootPath = "Units/";
                settings.ClubCategoriesRootPath = "Clubs/";
                settings.DocumentFilesRootPath = "/Documents/";
                var start = NewPage<StartPageType>(PageReference.RootPage);
                // Save publishes the settings page and returns its reference for the start page to
                // store; the start page is then published and made the process's start page.
                start.SettingsPage = Save(settings);
                PageReference.StartPage = Save(start);
                // Set only after every step succeeds, so an exception leaves the flag false and a
                // later call repeats the whole sequence.
                _siteInitialized = true;
            }
        }

        /// <summary>
        /// Makes the user the thread's principal, with the user's groups as roles.
        /// </summary>
        public static void SignIn(IUser user)
        {
            // Replaces the principal only on the calling thread.
            System.Threading.Thread.CurrentPrincipal = new System.Security.Principal.GenericPrincipal(
                new System.Security.Principal.GenericIdentity(user.UserName, "Forms"), user.Groups.Select(g => g.Name).ToArray());
        }

        public static T NewPage<T>(PageReference parent) where T : PageData
        {
            // Looks up the page type ID that PageTypeBuilder holds for T; .Value throws if T has
            // none, and the cast expects the default data to be of type T.
            return (T)DataFactory.Instance.GetDefaultPageData(parent, PageTypeResolver.Instance.GetPageTypeID(typeof(T)).Value);
        }

        public static PageReference Save(PageData page)
        {
            // Publishes with AccessLevel.NoAccess, so the save does not depend on the current
            // principal's rights.
            return DataFactory.Instance.Save(page, SaveAction.Publish, AccessLevel.NoAccess);
        }

        /// <summary>
        /// A new community user in the community members group and the given groups.
        /// </summary>
        public static IUser AddUser(string userName, params IGroup[] groups)
        {
            var security = CommunitySystem.CurrentContext.DefaultSecurity;
            // A GUID suffix keeps user names unique across tests and runs, so "anna" becomes
            // "anna" followed by 32 hex digits, while GivenName keeps the readable name.
            var user = security.AddUser(new User { UserName = userName + System.Guid.NewGuid().ToString("N"), GivenName = userName });
            // Adds the community member group first, then the caller's groups, saving each group
            // after adding the user.
            foreach (var group in new[] { SecurityManager.Instance.GetCommunityMemberGroup() }.Concat(groups))
            {
                group.Users.Add(user);
                security.UpdateGroup(group);
            }

            // Returns the user fetched again by ID rather than the object built above.
            return security.GetUser(user.ID);
        }
    }
}
