/*
 * Keeps an EPiServer search index in step with CMS pages, versioned files and community entities,
 * and runs per-user searches against it. SearchModule subscribes at startup to page publish and
 * delete, file add and delete, and community entity add, update and remove events, as well as to
 * the community search handler's UpdatingIndex hook. Each handler builds an IndexRequestItem keyed
 * by a page Guid, file Guid or entity UniqueID and passes it to
 * SearchHandler.Instance.UpdateIndex. Items carry "U:" and "G:" access strings, category ids and
 * category or tag names in Metadata. SearchFilteringManager ANDs the escaped search text, the same
 * kind of access strings for the current user and an optional type restriction into one Lucene
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Hosting;

using EPiServer;
using EPiServer.Community.Calendar;
using EPiServer.Community.Search.Queries;
using EPiServer.Framework;
using EPiServer.Search;
using EPiServer.Web;
using EPiServer.Web.Hosting;

using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Tags;
using EPiServer.Community.Blog;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Search
{
    #region Module
    /// <summary>
    /// Module that makes sure the search index is properly updated.
    /// </summary>
    [ModuleDependencyAttribute(typeof(EPiServer.Web.InitializationModule))]
    internal class SearchModule : IInitializableModule
    {
        /// <summary>
        /// Entity types that community indexing may keep. ShouldSkipIndexing compares the entity's
        /// exact runtime type with Contains, so a type that is not listed here is skipped.
        /// </summary>
        private static List<Type> _typesToIndex;

        public void Initialize(EPiServer.Framework.Initialization.InitializationEngine context)
        {
            // Must run before the subscriptions below and before AddCommunityEntitiesToIndex at
            // the end. That call raises UpdatingIndex, whose handler reads _typesToIndex.
            InitTypesToIndex();

            // Community search calls this hook for each entity it is about to index, so the
            // handler can cancel the item or add extra data to it in place.
            EPiServer.Community.Search.SearchHandler.UpdatingIndex += new EPiServer.Community.Search.UpdateIndexEventHandler(SearchHandler_UpdatingIndex);

            DataFactory.Instance.PublishedPage += new EPiServer.PageEventHandler(Instance_PublishedPage);
            DataFactory.Instance.DeletingPage += new EPiServer.PageEventHandler(Instance_DeletingPage);

            FrameworkFactoryBase.EntityAdded += new EntityEventHandler(FrameworkFactoryBase_EntityAdded);
            FrameworkFactoryBase.EntityRemoved += new EntityEventHandler(FrameworkFactoryBase_EntityRemoved);
            FrameworkFactoryBase.EntityUpdated += new EntityEventHandler(FrameworkFactoryBase_EntityUpdated);

            EPiServer.Web.Hosting.UnifiedDirectory.UnifiedFileAdded += new EPiServer.Web.Hosting.UnifiedDirectoryEventHandler(VersioningDirectory_UnifiedFileAdded);
            EPiServer.Web.Hosting.UnifiedFile.UnifiedFileDeleted += new EPiServer.Web.Hosting.UnifiedFileEventHandler(VersioningFile_UnifiedFileDeleted);

            // Community entities stored before this hook was in place (the seeded users) go through it once.
            EPiServer.Community.Search.SearchHandler.Instance.AddCommunityEntitiesToIndex(true);
        }

        private static void InitTypesToIndex()
        {
            _typesToIndex = new List<Type>()
                                {
                                    typeof (EPiServer.Community.Forum.Topic),
                                    typeof (Entry),
                                    typeof (EPiServer.Community.ImageGallery.Image),
                                    typeof (Event),
                                    typeof (Event),
                                    typeof (EPiServer.Community.Club.Club),
                                    typeof (IUser),
                                    typeof (User)
                                };
        }

        public void Preload(string[] parameters)
        {
        }

        public void Uninitialize(EPiServer.Framework.Initialization.InitializationEngine context)
        {
            // nop
        }

        private void VersioningDirectory_UnifiedFileAdded(UnifiedDirectory sender, UnifiedVirtualPathEventArgs e)
        {
            // First verify that we really have a file
            if (!HostingEnvironment.VirtualPathProvider.FileExists(e.NewVirtualPath))
                return;
            
            // Only files that the provider returns as VersioningFile are indexed. Any other file
            // type at the new path is ignored.
            VersioningFile file = HostingEnvironment.VirtualPathProvider.GetFile(e.NewVirtualPath) as VersioningFile;
            if (file == null)
                return;

            IndexRequestItem item = BuildSearchIndexRequestItem(file);
            SearchHandler.Instance.UpdateIndex(item);
        }

        private void VersioningFile_UnifiedFileDeleted(UnifiedFile sender, UnifiedVirtualPathEventArgs e)
        {
            // The file is gone from the provider by now, so its Guid is read from the deleted file
            // itself.
            VersioningFile file = sender as VersioningFile;
            if (file == null)
                return;

            IndexRequestItem item = new IndexRequestItem(file.Guid.ToString(), IndexAction.Remove);
            SearchHandler.Instance.UpdateIndex(item);
        }

        private void FrameworkFactoryBase_EntityAdded(IEntityEventArgs args)
        {
            // Only versioned document entities are handled here. Other community entities reach
            // the index through SearchHandler_UpdatingIndex instead.
            if (args.Entity != null && args.Entity is VersioningFileCommunityEntity)
            {
                VersioningFileCommunityEntity entity = (VersioningFileCommunityEntity)args.Entity;
                IndexRequestItem item = BuildSearchIndexRequestItem(entity);
                SearchHandler.Instance.UpdateIndex(item);
            }
        }

        private void FrameworkFactoryBase_EntityUpdated(IEntityEventArgs args)
        {
            if (args.Entity != null && args.Entity is VersioningFileCommunityEntity)
            {
                VersioningFileCommunityEntity entity = (VersioningFileCommunityEntity)args.Entity;
                IndexRequestItem item = BuildSearchIndexRequestItem(entity);
                SearchHandler.Instance.UpdateIndex(item);
            }
        }

        private void FrameworkFactoryBase_EntityRemoved(IEntityEventArgs args)
        {
            if (args.Entity != null && args.Entity is VersioningFileCommunityEntity)
            {
                VersioningFileCommunityEntity entity = (VersioningFileCommunityEntity)args.Entity;
                // The remove request is keyed by the entity's UniqueID. The add and update
                // handlers key their items by the Guid of the resolved file.
                IndexRequestItem item = new IndexRequestItem(entity.UniqueID.ToString(), IndexAction.Remove);
                SearchHandler.Instance.UpdateIndex(item);
            }
        }

        /// <summary>
        /// Build the searchindex item from a document entity
        /// </summary>
        /// <remarks>
        /// By using the entity we also get the document category for free.
        /// </remarks>
        private IndexRequestItem BuildSearchIndexRequestItem(VersioningFileCommunityEntity entity)
        {
            // The entity is resolved to its stored file so the file-based builder can do the
            // common work. Category ids and names from the entity are then added on top.
            VersioningFile file = DocumentManager.Instance.GetFile(entity);
            IndexRequestItem item = BuildSearchIndexRequestItem(file);

            // Add all category ids 
            AddCategoryToIndexItem(entity, item);

            // Also, add names of categories to the metadata field 
            AddCategoryMetaDataToIndexItem(entity.Categories, item);

            return item;
        }

        private IndexRequestItem BuildSearchIndexRequestItem(VersioningFile file)
        {
            // The file's Guid is the index id, so a later remove request made with the same Guid
            // targets this entry.
            IndexRequestItem item = new IndexRequestItem(file.Guid.ToString(), IndexAction.Update);
            item.ItemStatus = ItemStatus.Approved;
            item.ItemType = EntityProviderHandler.Instance.GetTypeName(typeof(VersioningFile));

            item.Title = DocumentManager.Instance.GetDisplayName(file);
            // The author is the name of the user that DocumentManager reports as the uploader, not
            // the user who raised the event.
            item.Authors.Add(DocumentManager.Instance.GetUploader(file).Name);
            // The permanent link path is made absolute for the application and then resolved
            // against the base URI from the configured URI provider.
            item.Uri = new Uri(EPiServer.Common.Uri.UriProviderHandler.Instance.GetUriProvider().BaseUri, VirtualPathUtility.ToAbsolute(file.PermanentLinkVirtualPath));

            // Read access is taken from the parent directory's ACL, so the file's search
            // visibility follows the folder that contains it.
            AddAccessControlList(item, file.Parent.ACL);

            // Build the virtual nodes list by going upwards from the file location
            foreach (string node in GetVirtualPathNodesForCmsFiles(file))
                item.VirtualPathNodes.Add(node);

            return item;
        }

        private void Instance_DeletingPage(object sender, EPiServer.PageEventArgs e)
        {
            if (e.PageLink == null)
                return;

            // The event supplies only a page link, but the index id is the PageGuid. The page is
            // therefore loaded here, and nothing is removed if it cannot be found.
            PageData pageData = DataFactory.Instance.GetPage(e.PageLink);
            if (pageData == null)
                return;

            IndexRequestItem item = new IndexRequestItem(pageData.PageGuid.ToString(), IndexAction.Remove);

            SearchHandler.Instance.UpdateIndex(item);
        }

        private void Instance_PublishedPage(object sender, EPiServer.PageEventArgs e)
        {
            // Only published pages that implement IEditorialPage are indexed. Deletion, by
            // contrast, removes the Guid of any page.
            if (!(e.Page is IEditorialPage))
                return;

            IndexRequestItem item = BuildSearchIndexRequestItem(e.Page);
            SearchHandler.Instance.UpdateIndex(item);
        }

        private IndexRequestItem BuildSearchIndexRequestItem(PageData page)
        {
            IndexRequestItem item = new IndexRequestItem(page.PageGuid.ToString(), IndexAction.Update);

            item.Title = page.PageName;
            // The body text joins the web-string values of the page type's searchable properties
            // with spaces. A page type with no searchable properties gives an empty string.
            item.DisplayText = string.Join(" ", GetSearchableProperties(page));
            item.Created = page.Created;
            item.Modified = page.Changed;
            item.Culture = page.LanguageID;
            item.ItemStatus = ItemStatus.Approved;
            item.ItemType = EntityProviderHandler.Instance.GetTypeName(typeof(IEditorialPage));
            item.Uri = new EPiServer.Url(page.LinkURL).Uri;

            // DateTime.MaxValue means the page has no stop-publish date. PublicationEnd is set
            // only when a real end date exists.
            if (page.StopPublish != DateTime.MaxValue)
                item.PublicationEnd = page.StopPublish;

            PageDataCommunityEntity dataEntity = EditorialManager.Instance.GetCommunityEntity(page, false);
            // A page with no community entity still gets indexed, just without category ids or
            // category names.
            if (dataEntity != null)
            {
                AddCategoryToIndexItem(dataEntity, item);
                AddCategoryMetaDataToIndexItem(dataEntity.Categories, item);
            }

            AddAccessControlList(item, page.ACL);

            return item;
        }

        private static IEnumerable<string> GetSearchableProperties(PageData page)
        {
            // Properties are chosen from the page type's definitions by their Searchable flag.
            // Each value is then read from the page by the definition's name.
            return PageDefinition.List(page.PageTypeID)
                .Where(def => def.Searchable)
                .Select(def => page.Property[def.Name].ToWebString());
        }

        void SearchHandler_UpdatingIndex(IEntity entity, IndexRequestItem item)
        {
            if (ShouldSkipIndexing(entity))
            {
                // Setting the action to None cancels the item whatever its action was, including
                // Remove. It also stops the Add or Update enrichment below from running.
                item.IndexAction = IndexAction.None;
            }

            if (item.IndexAction == IndexAction.Add || item.IndexAction == IndexAction.Update)
            {
                if (entity is IUser)
                {
                    IUser user = (IUser)entity;

                    // The user's tag names are appended to Metadata, which makes users findable by
                    // their tags.
                    AddTagsToIndexItem(user.EntityTags, item);

                    // Every indexed user gets the community member group as a reader. A searcher
                    // finds users only if that group's name is among their own groups, which
                    // AddGroups turns into "G:" entries.
                    item.AccessControlList.Add("G:" + SecurityManager.Instance.GetCommunityMemberGroup().Name);
                }

                // This covers any categorizable entity type, so category names are added to its
                // Metadata in addition to the tags added for users.
                if (entity is EPiServer.Common.Categories.ICategorizableEntity)
                {
                    AddCategoryMetaDataToIndexItem(((EPiServer.Common.Categories.ICategorizableEntity)entity).Categories, item);
                }
            }
        }

        private bool ShouldSkipIndexing(IEntity entity)
        {
            // Three independent checks each can only set the flag to true, and none returns early.
            // Any one of them is enough to skip the entity.
            bool shouldSkip = false;

            // Skip blog entries that belongs to status messages blog
            if (entity is Entry)
            {
                Entry blogEntry = (Entry)entity;
                // Entries are skipped when their blog carries a true "IsStatusMessageBlog"
                // attribute.
                if (blogEntry.Blog.GetAttributeValue<Boolean>("IsStatusMessageBlog"))
                {
                    shouldSkip = true;
                }
            }

            // Images owned under the "Portrait" or "Logotype" context are left out of the index.
            // Other gallery images pass this check.
            if (IsLogotype(entity) || IsProfileImage(entity))
            {
                shouldSkip = true;
            }

            // The lookup uses the exact runtime type, so a subclass of a listed type does not
            // match and is skipped.
            if (!_typesToIndex.Contains(entity.GetType()))
                shouldSkip = true;

            return shouldSkip;
        }

        private bool IsProfileImage(IEntity entity)
        {
            if (entity != null && entity is EPiServer.Community.ImageGallery.Image)
            {
                EPiServer.Community.ImageGallery.Image image = (EPiServer.Community.ImageGallery.Image)entity;
                if (image.OwnedBy != null && image.OwnedBy.Context == "Portrait")
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsLogotype(IEntity entity)
        {
            if (entity != null && entity is EPiServer.Community.ImageGallery.Image)
            {
                EPiServer.Community.ImageGallery.Image image = (EPiServer.Community.ImageGallery.Image)entity;
                if (image.OwnedBy != null && image.OwnedBy.Context == "Logotype")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The walk goes upward from the file's directory and inserts each name at the front, so
        /// the list runs from the root down. For directories root, "Docs" and "Reports" it visits
        /// Reports, then Docs, then root, and produces [root, Docs, Reports].
        /// </summary>
        private List<string> GetVirtualPathNodesForCmsFiles(UnifiedFile file)
        {
            List<string> nodes = new List<string>();

            // Start off with the parent root
            for (UnifiedDirectory currentDirectory = file.Parent; currentDirectory != null; currentDirectory = currentDirectory.Parent)
                nodes.Insert(0, currentDirectory.Name);

            return nodes;
        }

        private void AddAccessControlList(IndexRequestItem item, EPiServer.Security.AccessControlList acl)
        {
            // HasFlag keeps any entry whose level includes Read, for example Read|Edit. Entries
            // that lack Read add nothing.
            var accessControlList = from a in acl
                                    where a.Value.Access.HasFlag(EPiServer.Security.AccessLevel.Read)
                                    select a;

            foreach (var ace in accessControlList)
            {
                // Every entity type other than User gets the "G" prefix. A group entry "Editors"
                // with Read becomes "G:Editors", and a user entry "editor1" becomes "U:editor1".
                string prefix = (ace.Value.EntityType == EPiServer.Security.SecurityEntityType.User) ? "U" : "G";
                string value = string.Format("{0}:{1}", prefix, ace.Key);
                item.AccessControlList.Add(value);
            }
        }

        private void AddCategoryMetaDataToIndexItem(EPiServer.Common.Categories.CategoryCollection categoryCollection, IndexRequestItem item)
        {
            // Metadata is appended to after a space, so when both tags and category names are added
            // to the same item, the last tag and the first category name stay apart.
            item.Metadata += " " + string.Join(" ", categoryCollection.Select(c => c.Name));
        }

        private void AddTagsToIndexItem(EntityTagCollection entityTagCollection, IndexRequestItem item)
        {
            // Each entity tag contributes the name of its Tag. Tags "x" and "y" append " x y" to
            // whatever Metadata already holds.
            item.Metadata += " " + string.Join(" ", entityTagCollection.Cast<EntityTag>().Select(t => t.Tag.Name));
        }

        private void AddCategoryToIndexItem(EPiServer.Common.Categories.ICategorizableEntity entity, IndexRequestItem item)
        {
            foreach (var category in entity.Categories)
            {
                // Categories are stored by UniqueID string, while their names go separately into
                // Metadata through AddCategoryMetaDataToIndexItem.
                item.Categories.Add(category.UniqueID.ToString());
            }
        }
    }
    #endregion

    #region Filtering manager
    /// <summary>
    /// Filtering manager responsible for filtering search results
    /// </summary>
    public class SearchFilteringManager : Framework.Filtering.FilteringManagerBase
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and GetFilteredItems then returns
        /// no results.
        /// </summary>
        private string _searchQuery;

        public SearchFilteringManager()
        {
        }

        /// <summary>
        /// Returns a new instance of the SearchFilteringManager
        /// </summary>
        public SearchFilteringManager(string searchQuery)
        {
            _searchQuery = searchQuery;
        }

        #region FilteringManagerBase overrides
        /// <summary>
        /// Returns available filters
        /// </summary>
        /// <param name="user">User requesting available filters</param>
        public override IEnumerable<Framework.Filtering.IFilter> GetFilters(EPiServer.Common.Security.IUser user)
        {
            // Each filter's type is later turned into an EntityTypeQuery, so these types have to
            // match the item types written by the indexing code. The strings are display labels.
            List<Framework.Filtering.IFilter> filters = new List<Framework.Filtering.IFilter>()
                                                            {
                                                                new Framework.Filtering.TypeFilter(typeof(EPiServer.Community.Forum.Topic), "Topics"),
                                                                new Framework.Filtering.TypeFilter(typeof(EPiServer.Community.Blog.Entry), "Blog entries"),
                                                                new Framework.Filtering.TypeFilter(typeof(EPiServer.Community.ImageGallery.Image), "Images"),
                                                                new Framework.Filtering.TypeFilter(typeof(Event), "Events"),
                                                                new Framework.Filtering.TypeFilter(typeof(EPiServer.Community.Club.Club), "Clubs"),
                                                                new Framework.Filtering.TypeFilter(typeof(IUser), "Users"),
                                                                new Framework.Filtering.TypeFilter(typeof(IEditorialPage), "Editorial"),
                                                                new Framework.Filtering.TypeFilter(typeof(VersioningFile), "Document"),
                                                            };
            return filters;
        }

        /// <summary>
        /// Get filtered search result
        /// </summary>
        /// <param name="filter">Filter</param>
        /// <param name="user">User requesting filtered result</param>
        /// <param name="page">Page to get - zero based</param>
        /// <param name="pageSize">Page size</param>
        /// <param name="totalItems">Total count</param>
        public override System.Collections.ICollection GetFilteredItems(Framework.Filtering.IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            // Callers receive null rather than an empty collection when no query text is set, with
            // totalItems set to 0.
            if (string.IsNullOrEmpty(_searchQuery))
            {
                totalItems = 0;
                return null;
            }

            // AND means a hit must match the text, must be readable by the user through the
            // access-control query, and must be of the filtered type if one is given.
            EPiServer.Search.Queries.Lucene.GroupQuery groupQuery = new EPiServer.Search.Queries.Lucene.GroupQuery(EPiServer.Search.Queries.Lucene.LuceneOperator.AND);
            // The user's text is escaped, so query syntax in it is searched as plain text, and "*"
            // is appended for a prefix match on the default field; "budg" becomes "budg*".
            groupQuery.QueryExpressions.Add(new EPiServer.Search.Queries.Lucene.FieldQuery(EPiServer.Search.Queries.Lucene.LuceneHelpers.Escape(_searchQuery) + "*", EPiServer.Search.Queries.Lucene.Field.Default));
            // Without this expression, results would include items whose access lists name none of
            // this user's "U:" or "G:" values.
            groupQuery.QueryExpressions.Add(BuildAccessControlListQuery(user));
            // Filters other than TypeFilter add no type restriction, so every indexed type can
            // match.
            if (filter is Framework.Filtering.TypeFilter)
            {
                Framework.Filtering.TypeFilter typeFilter = (Framework.Filtering.TypeFilter)filter;
                groupQuery.QueryExpressions.Add(new EntityTypeQuery(typeFilter.Type));
            }

            // The page number is zero-based and pageSize limits the number of items returned.
            SearchResults results = SearchHandler.Instance.GetSearchResults(groupQuery, page, pageSize);

            // TotalHits counts every match, not only the items on the returned page, so it can
            // drive paging.
            totalItems = results.TotalHits;
            return results.IndexResponseItems;
        }

        private EPiServer.Search.Queries.Lucene.AccessControlListQuery BuildAccessControlListQuery(IUser user)
        {
            EPiServer.Search.Queries.Lucene.AccessControlListQuery q = new EPiServer.Search.Queries.Lucene.AccessControlListQuery();
            // Together with the user's group names, this must match the "U:"/"G:" entries that
            // SearchModule writes into the index: community entities name a user by UniqueID,
            // page and folder access lists by user name.
            q.Items.Add("U:" + user.UniqueID.ToString());
            q.Items.Add("U:" + user.UserName);

            AddGroups(user.Groups, q);
            return q;
        }

        /// <summary>
        /// Group names are used as given, so they must be spelled exactly as the names that
        /// AddAccessControlList and the community member group entry wrote into the index.
        /// </summary>
        private void AddGroups(GroupCollection groups, EPiServer.Search.Queries.Lucene.AccessControlListQuery q)
        {
            foreach (IGroup group in groups)
            {
                q.Items.Add("G:" + group.Name);
            }
        }
        #endregion
    }
    #endregion
}
