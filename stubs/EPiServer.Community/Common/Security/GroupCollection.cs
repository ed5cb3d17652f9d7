// Stand-in for the host platform: a list of groups.
using System.Collections.Generic;

namespace EPiServer.Common.Security
{
    public class GroupCollection : List<IGroup>
    {
        public GroupCollection()
        {
        }

        public GroupCollection(IEnumerable<IGroup> groups)
            : base(groups)
        {
        }
    }
}
