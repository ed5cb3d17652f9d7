// Stand-in for the host platform: the actor of a news-feed story and what the actor's action was about.
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Categories;

namespace EPiServer.Community.NewsFeed
{
    public class NewsFeedStoryActor
    {
        private readonly List<IEntity> _attachments;

        internal NewsFeedStoryActor(IAuthor author, IEnumerable<IEntity> attachments)
        {
            Author = author;
            _attachments = (attachments ?? Enumerable.Empty<IEntity>()).Where(a => a != null).ToList();
        }

        public IAuthor Author { get; private set; }

        /// <summary>The attached entities as their handlers hold them now; removed ones drop out.</summary>
        public IEnumerable<IEntity> Attachments
        {
            get { return _attachments.Select(a => new EntityReference(a).GetEntity()).Where(a => a != null).ToList(); }
        }

        /// <summary>The categories of the actor when the actor is a user; else none.</summary>
        public IEnumerable<ICategory> Categories
        {
            get
            {
                UserAuthor user = Author as UserAuthor;
                return user != null && user.User != null ? user.User.Categories.ToList() : new List<ICategory>();
            }
        }
    }
}
