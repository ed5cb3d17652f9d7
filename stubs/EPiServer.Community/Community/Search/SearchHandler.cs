// Stand-in for the host platform: sends community content and users to the site's search index.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Content;
using EPiServer.Common.Data;
using EPiServer.Common.Security;
using EPiServer.Common.Syndication;
using EPiServer.Search;

namespace EPiServer.Community.Search
{
    /// <summary>Lets a subscriber change a request, or cancel it with IndexAction.None, before it is sent.</summary>
    public delegate void UpdateIndexEventHandler(IEntity entity, IndexRequestItem item);

    /// <summary>
    /// Content (IContent) and users (under the type IUser) are indexed as they are added, updated
    /// and removed, keyed by UniqueID; those not approved are taken out. Readers are the principals
    /// with Read on the entity or on its container (calendar, gallery, room, blog, topic).
    /// </summary>
    public class SearchHandler
    {
        private static readonly SearchHandler _instance = new SearchHandler();

        static SearchHandler()
        {
            FrameworkFactoryBase.EntityAdded += args => _instance.UpdateIndex(args.Entity, IndexAction.Add);
            FrameworkFactoryBase.EntityUpdated += args => _instance.UpdateIndex(args.Entity, IndexAction.Update);
            FrameworkFactoryBase.EntityRemoved += args => _instance.UpdateIndex(args.Entity, IndexAction.Remove);
        }

        public static SearchHandler Instance
        {
            get { return _instance; }
        }

        public static event UpdateIndexEventHandler UpdatingIndex;

        /// <summary>Sends every stored community entity to the index; the index is in memory, so this completes before it returns.</summary>
        public void AddCommunityEntitiesToIndex(bool waitForCompletion)
        {
            foreach (IEntity entity in EntityProviderHandler.Instance.GetEntities(typeof(IEntity)))
            {
                UpdateIndex(entity, IndexAction.Add);
            }
        }

        private void UpdateIndex(IEntity entity, IndexAction action)
        {
            if (!(entity is IContent || entity is IUser))
            {
                return;
            }
            IEntityStatus withStatus = entity as IEntityStatus;
            if (action != IndexAction.Remove && withStatus != null && !withStatus.Status.Matches(EntityStatus.Approved))
            {
                action = IndexAction.Remove;
            }
            IndexRequestItem item = new IndexRequestItem(entity.UniqueID.ToString(), action);
            if (action != IndexAction.Remove)
            {
                Describe(entity, item);
            }
            UpdateIndexEventHandler handler = UpdatingIndex;
            if (handler != null)
            {
                handler(entity, item);
            }
            if (item.IndexAction != IndexAction.None)
            {
                EPiServer.Search.SearchHandler.Instance.UpdateIndex(item);
            }
        }

        private static void Describe(IEntity entity, IndexRequestItem item)
        {
            item.ItemStatus = ItemStatus.Approved;
            item.ItemType = EntityProviderHandler.Instance.GetTypeName(entity is IUser ? typeof(IUser) : entity.GetType());
            item.Created = item.Modified = DateTime.Now;
            IContent content = entity as IContent;
            if (content != null)
            {
                item.Title = content.Header;
                if (content.Author != null)
                {
                    item.Authors.Add(content.Author.Name);
                }
            }
            switch (entity)
            {
                case Club.Club club:
                    item.DisplayText = club.Body;
                    item.Created = club.Created;
                    break;
                case Calendar.Event evt:
                    item.DisplayText = string.Join(" ", evt.Body, evt.Place, evt.ArrangerName);
                    item.Created = evt.Created;
                    item.Modified = evt.Modified;
                    break;
                case Blog.Entry entry:
                    item.DisplayText = entry.Body;
                    item.Created = entry.Created;
                    break;
                case Forum.Message message:
                    item.DisplayText = message.Body;
                    item.Created = message.Created;
                    break;
                case ImageGallery.Image image:
                    item.DisplayText = image.Description;
                    item.Created = image.Created;
                    break;
                case IUser user:
                    item.Title = string.Join(" ", user.GivenName, user.SurName).Trim();
                    item.DisplayText = string.Join(" ", user.Alias, user.UserName, user.EMail);
                    break;
            }
            item.Uri = GetUri(entity);
            foreach (string reader in GetReaders(entity))
            {
                item.AccessControlList.Add(reader);
            }
        }

        /// <summary>The entity's page, when the site's URI provider knows one.</summary>
        private static System.Uri GetUri(IEntity entity)
        {
            try
            {
                return SyndicationHandler.Instance.GetViewModeUri(entity);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static IEnumerable<string> GetReaders(IEntity entity)
        {
            return new[] { entity, GetContainer(entity) }
                .OfType<ISecurableEntity>()
                .SelectMany(e => EntitySecurityHandler.Instance.GetAccessRightsEntries(e))
                .Where(entry => ((AccessRightsBase)entry.Value).Grants("Read"))
                .Select(entry => entry.Key is IUser ? "U:" + entry.Key.UniqueID : "G:" + ((IGroup)entry.Key).Name)
                .Distinct()
                .ToList();
        }

        private static IEntity GetContainer(IEntity entity)
        {
            switch (entity)
            {
                case Calendar.Event evt:
                    return evt.Calendar;
                case ImageGallery.Image image:
                    return image.ImageGallery;
                case Forum.Topic topic:
                    return topic.Room;
                case Forum.Reply reply:
                    return reply.Topic;
                case Blog.Entry entry:
                    return entry.Blog;
                default:
                    return null;
            }
        }
    }
}
