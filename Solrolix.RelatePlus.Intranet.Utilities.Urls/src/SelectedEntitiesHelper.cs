/*
 * Reads the entities, file, filter and search text that a URL's query string selects, and adds
 * entity IDs to URLs, taking parameter names from the shared type-to-parameter mapping. The URL
 * comes from the current HTTP request or from the constructor, and each read parses its query
 * again. The entity getters parse an integer ID and load the entity through the platform's entity
 * provider for the requested type.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using EPiServer;
using EPiServer.Common;
using System.Web;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.Common.Data;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;
using EPiServer.Community.Calendar;
using EPiServer.Community.Forum;
using System.Web.Hosting;
using EPiServer.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public class SelectedEntitiesHelper
    {
        static EntityTypeQueryStringMapping _queryStringMapping = new EntityTypeQueryStringMapping();
        public EntityTypeQueryStringMapping QueryStringMapping
        {
            get
            {
                return _queryStringMapping;
            }
        }

        Uri _url;

        public SelectedEntitiesHelper()
        {
            // Outside a request _url stays null. GetQueryString then returns an empty collection,
            // so every getter returns null or false.
            if (HttpContext.Current != null && HttpContext.Current.Request != null)
            {
                _url = HttpContext.Current.Request.Url;
            }
        }

        public SelectedEntitiesHelper(Uri url)
        {
            _url = url;
        }

        #region Entity getters
        public IUser GetSelectedUser()
        {
            return GetSelectedEntity<IUser>();
        }

        public Image GetSelectedImage()
        {
            return GetSelectedEntity<Image>();
        }

        public Entry GetSelectedBlogEntry()
        {
            return GetSelectedEntity<Entry>();
        }

        public Club GetSelectedClub()
        {
            return GetSelectedEntity<Club>();
        }

        public Event GetSelectedEvent()
        {
            return GetSelectedEntity<Event>();
        }

        public Topic GetSelectedTopic()
        {
            return GetSelectedEntity<Topic>();
        }

        public string GetSelectedSearchString()
        {
            NameValueCollection qs = GetQueryString();
            return qs["q"];
        }

        public VersioningFile GetSelectedFile()
        {
            NameValueCollection qs = GetQueryString();
            string paramName = QueryStringMapping[typeof(VersioningFile)];
            string docPath = qs[paramName];
            if (string.IsNullOrEmpty(docPath))
            {
                return null;
            }

            // The query value is used as a virtual path. The result is null when the provider
            // returns no file or a file that is not a VersioningFile.
            return HostingEnvironment.VirtualPathProvider.GetFile(docPath) as VersioningFile;
        }
        #endregion

        public IFilter GetSelectedFilter(IFilteringManager filteringManager, IUser user)
        {
            NameValueCollection qs = GetQueryString();
            string paramName = QueryStringMapping[typeof(IFilter)];
            string uniqueName = qs[paramName];
            if (string.IsNullOrEmpty(uniqueName))
            {
                return null;
            }

            IFilter selectedFilter = null;

            // try to find by part that should always be unique
            if (uniqueName.Contains("__"))
            {
                // For example, a value of a__b__c keeps only c, and the filter whose unique name
                // ends with c is chosen. SingleOrDefault returns null when nothing matches and
                // throws InvalidOperationException if several names end that way.
                string lastPart = uniqueName.Split(new string[] { "__" }, StringSplitOptions.None).Last();
                selectedFilter = filteringManager.GetFilters(user).SingleOrDefault(f => f.UniqueName.EndsWith(lastPart));
            }
            // otherwise try the whole name
            else
            {
                selectedFilter = filteringManager.GetFilters(user).SingleOrDefault(f => f.UniqueName == uniqueName);
            }

            return selectedFilter;
        }

        public T GetSelectedEntity<T>() where T : class, IEntity
        {
            int entityID;
            if (!TryGetEntityIDFromQueryString(typeof(T), out entityID))
            {
                return null;
            }
            
            // The provider is looked up by the requested type. The as cast returns null rather
            // than throwing if the instance is of another type.
            return EntityProviderHandler.Instance.GetEntityProvider(typeof(T)).GetEntityInstance(typeof(T), entityID) as T;
        }

        public bool TryGetEntityIDFromQueryString(Type entityType, out int entityID)
        {
            NameValueCollection qs = GetQueryString();
            string paramName = QueryStringMapping[entityType];
            // A missing or non-numeric parameter makes TryParse fail and leaves entityID at 0. An
            // unmapped type throws from the mapping before any parsing.
            if (int.TryParse(qs[paramName], out entityID))
            {
                return true;
            }

            return false;
        }

        #region URL modification utilities
        public string AddEntityToUrl(IEntity entity, string url)
        {
            UrlBuilder ub = new UrlBuilder(url);

            AddEntityToQuery(entity, ub.QueryCollection);

            return ub.ToString();
        }

        public void AddEntityToQuery(IEntity entity, NameValueCollection query)
        {
            // Uses the entity's runtime type, so that exact type must be in the mapping.
            // NameValueCollection.Add appends, so a parameter that is already present gains a
            // second value rather than being replaced.
            string paramName = QueryStringMapping[entity.GetType()];
            query.Add(paramName, entity.ID.ToString());
        }

        public string GetQueryStringParam(Type type)
        {
            return QueryStringMapping[type];
        }
        #endregion

        #region Private methods

        NameValueCollection GetQueryString()
        {
            if (_url == null)
            {
                return new NameValueCollection();
            }
            else
            {
                return HttpUtility.ParseQueryString(_url.Query);
            }
        }
        #endregion
    }
}
