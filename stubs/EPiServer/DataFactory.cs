// Stand-in for the host platform: the in-memory page tree; pages are handed out read-only.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.DataAccess;
using EPiServer.Security;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PageTypeBuilder")]

namespace EPiServer
{
    public class DataFactory : PageStoreBase
    {
        private static readonly DataFactory _instance = new DataFactory();
        /// <summary>
        /// Pages live only in this dictionary, keyed by page ID, so they are gone when the process
        /// ends; the platform's DataFactory keeps them in its database.
        /// </summary>
        private readonly Dictionary<int, PageData> _pages = new Dictionary<int, PageData>();
        private readonly object _lock = new object();
        private int _lastPageId;
        private int _lastFolderId;

        public static DataFactory Instance
        {
            get { return _instance; }
        }

        public event PageEventHandler PublishedPage;

        public event PageEventHandler DeletingPage;

        public event PageEventHandler DeletedPage;

        /// <summary>
        /// An empty or unknown reference gives null in this stub, unlike the platform's
        /// DataFactory, which throws PageNotFoundException for a page it cannot find.
        /// </summary>
        public PageData GetPage(PageReference pageLink)
        {
            if (PageReference.IsNullOrEmpty(pageLink))
            {
                return null;
            }
            lock (_lock)
            {
                PageData page;
                return _pages.TryGetValue(pageLink.ID, out page) ? page : null;
            }
        }

        internal PageData FindPage(Func<PageData, bool> match)
        {
            lock (_lock)
            {
                return _pages.Values.OrderBy(p => p.PageLink.ID).FirstOrDefault(match);
            }
        }

        /// <summary>
        /// The page in the request's "id" query parameter; without one, the first page whose template is the
        /// requested file (there are no friendly URLs, so a link that dropped its query names its page by template).
        /// </summary>
        internal PageReference GetRequestedPageLink(System.Web.HttpRequest request)
        {
            int id;
            if (int.TryParse(request.QueryString["id"], out id))
            {
                return new PageReference(id);
            }
            PageData page = FindPage(p => p.LinkURL.StartsWith(request.Path + "?", StringComparison.OrdinalIgnoreCase));
            return page == null ? PageReference.EmptyReference : page.PageLink;
        }

        public PageDataCollection GetChildren(PageReference pageLink)
        {
            lock (_lock)
            {
                return new PageDataCollection(_pages.Values.Where(p => p.ParentLink.Equals(pageLink)).OrderBy(p => p.PageLink.ID));
            }
        }

        /// <summary>A new writable page of the page type's class under the parent, with the type's default values and the parent's access list.</summary>
        public PageData GetDefaultPageData(PageReference parentPageLink, int pageTypeId)
        {
            var pageType = PageTypeInfo.Load(pageTypeId);
            if (pageType == null)
            {
                throw new ArgumentException("No page type with ID " + pageTypeId + ".", "pageTypeId");
            }
            var page = pageType.CreatePage();
            page.PageTypeID = pageTypeId;
            page.ParentLink = parentPageLink;
            page.PageGuid = Guid.NewGuid();
            page.PageName = pageType.DefaultPageName;
            page.VisibleInMenu = pageType.DefaultVisibleInMenu;
            page.Created = DateTime.Now;
            var principal = PrincipalInfo.CurrentPrincipal;
            page.CreatedBy = principal != null && principal.Identity != null ? principal.Identity.Name : null;
            foreach (var definition in PageDefinition.List(pageTypeId))
            {
                var property = definition.Type != null && typeof(PropertyData).IsAssignableFrom(definition.Type)
                    ? (PropertyData)Activator.CreateInstance(definition.Type)
                    : new PropertyData();
                property.Name = definition.Name;
                property.Value = definition.DefaultValue;
                page.Property.Add(property);
            }
            lock (_lock)
            {
                page.Property.Add(new PropertyNumber { Name = "PageFolderID", Number = ++_lastFolderId });
            }
            var parent = GetPage(parentPageLink);
            if (parent != null)
            {
                page.ACL = parent.ACL.Copy(null);
            }
            return page;
        }

        /// <summary>Stores a copy of the page (a new one under the next ID) and returns its reference. NoAccess skips the access check.</summary>
        public PageReference Save(PageData page, SaveAction action, AccessLevel access)
        {
            bool isNew = PageReference.IsNullOrEmpty(page.PageLink);
            CheckAccess(isNew ? GetPage(page.ParentLink) : GetPage(page.PageLink), access);
            var stored = page.CreateWritableClone();
            bool publish = (action & SaveAction.Publish) == SaveAction.Publish;
            lock (_lock)
            {
                if (isNew)
                {
                    stored.PageLink = new PageReference(++_lastPageId);
                    if (stored.PageGuid == Guid.Empty)
                    {
                        stored.PageGuid = Guid.NewGuid();
                    }
                    if (stored.Created == default(DateTime))
                    {
                        stored.Created = DateTime.Now;
                    }
                }
                else if (!_pages.ContainsKey(page.PageLink.ID))
                {
                    throw new ArgumentException("No page with ID " + page.PageLink.ID + ".", "page");
                }
                stored.Changed = DateTime.Now;
                if (publish)
                {
                    stored.IsPublished = true;
                    if (stored.StartPublish == default(DateTime))
                    {
                        stored.StartPublish = DateTime.Now;
                    }
                }
                int id = stored.PageLink.ID;
                stored.ACL = stored.ACL.Copy(acl => StoreAccessControlList(id, acl));
                stored.MakeReadOnly();
                // Each save replaces the single stored copy, so even a save without Publish
                // changes what GetPage returns; the platform keeps page versions, and GetPage
                // gives the published one.
                _pages[id] = stored;
            }
            // Only the created and published events are raised, and only after storing; the
            // platform's DataFactory also raises SavingPage, SavedPage, CreatingPage and
            // PublishingPage, which this Save does not.
            var args = new PageEventArgs(stored.PageLink, stored);
            if (isNew)
            {
                OnCreatedPage(args);
            }
            if (publish)
            {
                Raise(PublishedPage, args);
            }
            return stored.PageLink;
        }

        /// <summary>Deletes the page and everything below it, raising the events for each page, the deepest first.</summary>
        public void Delete(PageReference pageLink, bool forceDelete, AccessLevel access)
        {
            var page = GetPage(pageLink);
            if (page == null)
            {
                return;
            }
            CheckAccess(page, access);
            if (!forceDelete && GetChildren(pageLink).Count > 0)
            {
                throw new InvalidOperationException("The page has children; delete with forceDelete.");
            }
            foreach (var child in GetChildren(pageLink))
            {
                Delete(child.PageLink, true, AccessLevel.NoAccess);
            }
            var args = new PageEventArgs(page.PageLink, page);
            Raise(DeletingPage, args);
            lock (_lock)
            {
                _pages.Remove(pageLink.ID);
            }
            Raise(DeletedPage, args);
        }

        private void StoreAccessControlList(int pageId, AccessControlList acl)
        {
            lock (_lock)
            {
                PageData page;
                if (_pages.TryGetValue(pageId, out page))
                {
                    page.ACL = acl.Copy(a => StoreAccessControlList(pageId, a));
                }
            }
        }

        private static void CheckAccess(PageData page, AccessLevel access)
        {
            if (access != AccessLevel.NoAccess && page != null && !page.QueryDistinctAccess(access))
            {
                throw new UnauthorizedAccessException("Access denied to page " + page.PageLink + ".");
            }
        }

        private void Raise(PageEventHandler handler, PageEventArgs args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
