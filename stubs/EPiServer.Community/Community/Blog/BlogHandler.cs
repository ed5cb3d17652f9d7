// Stand-in for the host platform: the store of blogs and their entries.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Sorting;

namespace EPiServer.Community.Blog
{
    public class BlogHandler : FrameworkFactoryBase
    {
        private static readonly BlogHandler _instance = new BlogHandler();
        private readonly EntityStore<Blog> _blogs = new EntityStore<Blog>();
        private readonly EntityStore<Entry> _entries = new EntityStore<Entry>();

        public static BlogHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler BlogAdded;

        public event EPiServerCommonEventHandler EntryAdded;

        public Blog AddBlog(Blog blog)
        {
            _blogs.Add(blog);
            HandlerEvents.Raise(BlogAdded, this, "BlogAdded", blog);
            OnEntityAdded(blog);
            return blog;
        }

        public Entry AddEntry(Entry entry)
        {
            entry.Created = DateTime.Now;
            _entries.Add(entry);
            HandlerEvents.Raise(EntryAdded, this, "EntryAdded", entry);
            OnEntityAdded(entry);
            return entry;
        }

        public void UpdateEntry(Entry entry)
        {
            _entries.Update(entry);
            OnEntityUpdated(entry);
        }

        public void RemoveEntry(Entry entry)
        {
            _entries.Remove(entry);
            OnEntityRemoved(entry);
        }

        /// <summary>The blog's entries with the status, newest first unless a sort order is given.</summary>
        public EntryCollection GetEntries(Blog blog, EntryPublishState publishState, EntityStatus status, int page, int pageSize, out int totalItems, params EntrySortOrder[] sortOrder)
        {
            IEnumerable<Entry> entries = _entries.All
                .Where(e => e.Blog != null && e.Blog.ID == blog.ID && e.Status.Matches(status))
                .OrderByDescending(e => e.Created)
                .ThenByDescending(e => e.ID);
            EntrySortOrder order = (sortOrder ?? new EntrySortOrder[0]).FirstOrDefault(o => o != null);
            if (order != null)
            {
                entries = order.Direction == SortingDirection.Descending
                    ? entries.OrderByDescending(e => e.Created).ThenByDescending(e => e.ID)
                    : entries.OrderBy(e => e.Created).ThenBy(e => e.ID);
            }
            EntryCollection result = new EntryCollection();
            result.AddRange(EntityStore.Page(entries, page, pageSize, out totalItems));
            return result;
        }
    }
}
