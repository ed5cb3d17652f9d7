// Stand-in for the host platform: a list of comments.
using System.Collections.Generic;

namespace EPiServer.Common.Comments
{
    public class CommentCollection : List<IComment>
    {
        public CommentCollection(IEnumerable<IComment> comments)
            : base(comments)
        {
        }
    }
}
