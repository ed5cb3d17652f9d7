// Stand-in for the host platform: an entry in a blog.
using System;
using System.ServiceModel.Syndication;
using EPiServer.Common;
using EPiServer.Common.Content;
using EPiServer.Common.Syndication;

namespace EPiServer.Community.Blog
{
    public class Entry : FrameworkEntityBase, IContent, ISyndicatable
    {
        public Entry(Blog blog, string header, string body, IAuthor author)
        {
            Blog = blog;
            Header = header;
            Body = body;
            Author = author;
            Created = DateTime.Now;
        }

        public Blog Blog { get; private set; }

        public string Header { get; set; }

        public string Body { get; set; }

        public IAuthor Author { get; private set; }

        public DateTime Created { get; internal set; }

        public SyndicationItem ToSyndicationItem()
        {
            return ContentSyndication.ToSyndicationItem(this, Header, Body, Author, Created);
        }
    }
}
