// Stand-in for the host platform: the common part of forum topics and replies.
using System;
using System.ServiceModel.Syndication;
using EPiServer.Common;
using EPiServer.Common.Content;
using EPiServer.Common.Syndication;

namespace EPiServer.Community.Forum
{
    public abstract class Message : FrameworkEntityBase, IContent, ISyndicatable
    {
        protected Message(string header, string body, IAuthor author)
        {
            Header = header;
            Body = body;
            Author = author;
            Created = DateTime.Now;
        }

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
