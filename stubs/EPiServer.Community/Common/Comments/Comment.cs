// Stand-in for the host platform: the comment class.
using System;
using System.ServiceModel.Syndication;
using EPiServer.Common.Content;
using EPiServer.Common.Syndication;

namespace EPiServer.Common.Comments
{
    public class Comment : FrameworkEntityBase, IComment, IContent, ISyndicatable
    {
        public Comment(EntityReference commentedEntity, string header, string body, IAuthor author)
        {
            CommentedEntity = commentedEntity;
            Header = header;
            Body = body;
            Author = author;
            Created = DateTime.Now;
        }

        public EntityReference CommentedEntity { get; private set; }

        public string Header { get; private set; }

        public string Body { get; private set; }

        public IAuthor Author { get; private set; }

        public DateTime Created { get; internal set; }

        /// <summary>Linked to the commented entity's page when a URI provider knows it.</summary>
        public SyndicationItem ToSyndicationItem()
        {
            SyndicationItem item = new SyndicationItem
            {
                Id = UniqueID.ToString(),
                Title = new TextSyndicationContent(Header ?? string.Empty),
                Content = new TextSyndicationContent(Body ?? string.Empty),
                PublishDate = Created,
                LastUpdatedTime = Created
            };
            if (Author != null)
            {
                item.Authors.Add(Author.ToSyndicationPerson());
            }
            IEntity commented = CommentedEntity == null ? null : CommentedEntity.GetEntity();
            System.Uri link = commented == null ? null : SyndicationHandler.Instance.GetViewModeUri(commented);
            if (link != null)
            {
                item.Links.Add(SyndicationLink.CreateAlternateLink(link));
            }
            return item;
        }
    }
}
