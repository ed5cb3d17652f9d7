// Stand-in for the host platform: one item sent to the search index, with what to do with it.
using System;
using System.Collections.ObjectModel;

namespace EPiServer.Search
{
    public enum IndexAction
    {
        None,
        Add,
        Update,
        Remove
    }

    public enum ItemStatus
    {
        Approved
    }

    public class IndexRequestItem
    {
        private readonly Collection<string> _authors = new Collection<string>();
        private readonly Collection<string> _virtualPathNodes = new Collection<string>();
        private readonly Collection<string> _accessControlList = new Collection<string>();
        private readonly Collection<string> _categories = new Collection<string>();

        public IndexRequestItem(string id, IndexAction indexAction)
        {
            Id = id;
            IndexAction = indexAction;
        }

        public string Id { get; private set; }

        public IndexAction IndexAction { get; set; }

        public ItemStatus ItemStatus { get; set; }

        public string ItemType { get; set; }

        public string Title { get; set; }

        public string DisplayText { get; set; }

        public string Metadata { get; set; }

        public Uri Uri { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }

        public string Culture { get; set; }

        /// <summary>After this time the item no longer comes up in results; null means never.</summary>
        public DateTime? PublicationEnd { get; set; }

        public Collection<string> Authors
        {
            get { return _authors; }
        }

        public Collection<string> VirtualPathNodes
        {
            get { return _virtualPathNodes; }
        }

        /// <summary>Who may find the item: "U:&lt;user&gt;" and "G:&lt;group&gt;" entries.</summary>
        public Collection<string> AccessControlList
        {
            get { return _accessControlList; }
        }

        public Collection<string> Categories
        {
            get { return _categories; }
        }
    }
}
