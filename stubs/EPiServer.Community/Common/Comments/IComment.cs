// Stand-in for the host platform: a comment on an entity.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Common.Comments
{
    public interface IComment : ISecurableEntity, IEntityStatus
    {
        EntityReference CommentedEntity { get; }

        string Body { get; }

        IAuthor Author { get; }

        DateTime Created { get; }
    }
}
