// Stand-in for the host platform: a list of links held as one page value.
using System.Collections.Generic;

namespace EPiServer.SpecializedProperties
{
    public class LinkItemCollection : List<LinkItem>
    {
    }
}
