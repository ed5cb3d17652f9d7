// Stand-in for the host platform: a page with its built-in fields, its named values and its access list.
using System;
using EPiServer.DataAbstraction;
using EPiServer.Security;

namespace EPiServer.Core
{
    public class PageData
    {
        private PropertyDataCollection _property = new PropertyDataCollection();
        private AccessControlList _acl = new AccessControlList();
        private string _pageName;
        private PageReference _pageLink = PageReference.EmptyReference;
        private PageReference _parentLink = PageReference.EmptyReference;
        private Guid _pageGuid;
        private int _pageTypeId;
        private DateTime _created;
        private DateTime _changed;
        private DateTime _startPublish;
        private DateTime _stopPublish = DateTime.MaxValue;
        private string _createdBy;
        private string _languageId = "en";
        private bool _visibleInMenu = true;

        public bool IsReadOnly { get; private set; }

        /// <summary>True once the page has been saved with SaveAction.Publish.</summary>
        public bool IsPublished { get; internal set; }

        public PropertyDataCollection Property
        {
            get { return _property; }
        }

        /// <summary>The named value; null when the page has none or it is empty (IsNull).</summary>
        public object this[string name]
        {
            get
            {
                var property = _property[name];
                return property == null || property.IsNull ? null : property.Value;
            }
            set
            {
                ThrowIfReadOnly();
                var property = _property[name];
                if (property == null)
                {
                    property = new PropertyData { Name = name };
                    _property.Add(property);
                }
                property.Value = value;
            }
        }

        public string PageName
        {
            get { return _pageName; }
            set { Set(ref _pageName, value); }
        }

        public PageReference PageLink
        {
            get { return _pageLink; }
            set { Set(ref _pageLink, value ?? PageReference.EmptyReference); }
        }

        public PageReference ParentLink
        {
            get { return _parentLink; }
            set { Set(ref _parentLink, value ?? PageReference.EmptyReference); }
        }

        public Guid PageGuid
        {
            get { return _pageGuid; }
            set { Set(ref _pageGuid, value); }
        }

        public int PageTypeID
        {
            get { return _pageTypeId; }
            set { Set(ref _pageTypeId, value); }
        }

        public DateTime Created
        {
            get { return _created; }
            set { Set(ref _created, value); }
        }

        public DateTime Changed
        {
            get { return _changed; }
            set { Set(ref _changed, value); }
        }

        public DateTime StartPublish
        {
            get { return _startPublish; }
            set { Set(ref _startPublish, value); }
        }

        public DateTime StopPublish
        {
            get { return _stopPublish; }
            set { Set(ref _stopPublish, value); }
        }

        public string CreatedBy
        {
            get { return _createdBy; }
            set { Set(ref _createdBy, value); }
        }

        public string LanguageID
        {
            get { return _languageId; }
            set { Set(ref _languageId, value); }
        }

        public bool VisibleInMenu
        {
            get { return _visibleInMenu; }
            set { Set(ref _visibleInMenu, value); }
        }

        public AccessControlList ACL
        {
            get { return _acl; }
            internal set { _acl = value; }
        }

        /// <summary>The page type's template with the page id, e.g. "/Templates/Pages/Start.aspx?id=3".</summary>
        public string LinkURL
        {
            get
            {
                var pageType = PageTypeInfo.Load(PageTypeID);
                string file = pageType == null || string.IsNullOrEmpty(pageType.FileName) ? "/" : pageType.FileName;
                if (file.StartsWith("~/"))
                {
                    string appPath = System.Web.HttpRuntime.AppDomainAppVirtualPath ?? "/";
                    file = appPath.TrimEnd('/') + file.Substring(1);
                }
                // EPiServer's own LinkURL also appends the page's language as an epslanguage
                // parameter; this stub returns only the template path and the id.
                return file + "?id=" + PageLink.ID;
            }
        }

        public bool QueryDistinctAccess(AccessLevel access)
        {
            return ACL.QueryDistinctAccess(PrincipalInfo.CurrentPrincipal, access);
        }

        public bool CheckPublishedStatus(PagePublishedStatus status)
        {
            if (status == PagePublishedStatus.Ignore)
            {
                return true;
            }
            // Every status other than Ignore is checked here against IsPublished and both publish
            // dates alike, whereas in EPiServer PublishedIgnoreDates skips the date checks and
            // PublishedIgnoreStopPublish skips the stop date.
            DateTime now = DateTime.Now;
            return IsPublished && StartPublish <= now && StopPublish > now;
        }

        /// <summary>The page's folder (named after its PageFolderID), created when missing and asked for; null otherwise.</summary>
        public Web.Hosting.UnifiedDirectory GetPageDirectory(bool createIfMissing)
        {
            return Web.Hosting.VirtualPathHandler.GetPageDirectory(this, createIfMissing);
        }

        /// <summary>An editable copy of the same page class, values and access list.</summary>
        public PageData CreateWritableClone()
        {
            var clone = (PageData)MemberwiseClone();
            clone.IsReadOnly = false;
            clone._property = _property.Copy();
            clone._acl = _acl.CreateWritableClone();
            return clone;
        }

        internal void MakeReadOnly()
        {
            IsReadOnly = true;
        }

        private void Set<T>(ref T field, T value)
        {
            ThrowIfReadOnly();
            field = value;
        }

        private void ThrowIfReadOnly()
        {
            if (IsReadOnly)
            {
                throw new NotSupportedException("The page is read-only; edit a copy from CreateWritableClone().");
            }
        }
    }
}
