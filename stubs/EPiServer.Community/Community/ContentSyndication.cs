// Stand-in for the host platform: the feed item of a piece of community content.
using System;
using System.ServiceModel.Syndication;
using EPiServer.Common;
using EPiServer.Common.Syndication;

namespace EPiServer.Community
{
    internal static class ContentSyndication
    {
        /// <summary>Title, HTML body, link to the entity's page (when the site has one), author and date.</summary>
        public static SyndicationItem ToSyndicationItem(IEntity entity, string header, string body, IAuthor author, DateTime changed)
        {
            SyndicationItem item = new SyndicationItem(
                header,
                new TextSyndicationContent(body ?? string.Empty, TextSyndicationContentKind.Html),
                SyndicationHandler.Instance.GetViewModeUri(entity),
                entity.UniqueID.ToString(),
                new DateTimeOffset(changed));
            if (author != null)
            {
                item.Authors.Add(author.ToSyndicationPerson());
            }
            return item;
        }
    }
}
