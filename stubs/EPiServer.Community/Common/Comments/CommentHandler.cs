// Stand-in for the host platform: the store of comments.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common.Data;
using EPiServer.Common.Sorting;

namespace EPiServer.Common.Comments
{
    public class CommentHandler : FrameworkFactoryBase
    {
        private static readonly CommentHandler _instance = new CommentHandler();
        /// <summary>
        /// The stub keeps comments only in this in-memory store, so they last just as long as the
        /// process, unlike EPiServer Community, whose CommentHandler saves them in its database.
        /// </summary>
        private readonly EntityStore<Comment> _comments = new EntityStore<Comment>();

        public static CommentHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler CommentAdded;

        public IComment AddComment(Comment comment)
        {
            Comment stored = _comments.Add(comment);
            EPiServerCommonEventHandler handler = CommentAdded;
            if (handler != null)
            {
                handler(stored.UniqueID.ToString(), new EPiServerCommonEventArgs(stored.UniqueID.ToString(), "CommentAdded", stored));
            }
            OnEntityAdded(stored);
            return stored;
        }

        /// <summary>Null when absent.</summary>
        public IComment GetComment(int id)
        {
            return _comments.Get(id);
        }

        /// <summary>
        /// One page (1-based) of the comments on the entity with the status, created within
        /// [from, to]; author, when given, keeps only that user's or guest's comments.
        /// </summary>
        public CommentCollection GetComments(EntityReference entity, IAuthor author, DateTime from, DateTime to, EntityStatus status, int page, int pageSize, out int totalItems, params CommentSortOrder[] sortOrder)
        {
            IEnumerable<Comment> comments = Find(entity, status)
                .Where(c => c.Created >= from && c.Created <= to && (author == null || c.Author.IsSameAuthor(author)))
                .OrderBy(c => c.ID);
            CommentSortOrder order = (sortOrder ?? new CommentSortOrder[0]).FirstOrDefault(o => o != null);
            if (order != null)
            {
                comments = order.Direction == SortingDirection.Descending ? comments.OrderByDescending(c => c.Created) : comments.OrderBy(c => c.Created);
            }
            return new CommentCollection(EntityStore.Page(comments, page, pageSize, out totalItems));
        }

        public int GetNumComments(EntityReference entity, EntityStatus status)
        {
            return Find(entity, status).Count();
        }

        public void RemoveComment(IComment comment)
        {
            Comment stored = comment == null ? null : _comments.Get(comment.ID);
            if (stored != null)
            {
                _comments.Remove(stored);
                OnEntityRemoved(stored);
            }
        }

        private IEnumerable<Comment> Find(EntityReference entity, EntityStatus status)
        {
            return _comments.All.Where(c => c.CommentedEntity == entity && c.Status.Matches(status));
        }
    }
}
