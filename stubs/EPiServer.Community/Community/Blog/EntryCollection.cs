// Stand-in for the host platform: a list of blog entries.
using System.Collections.Generic;

namespace EPiServer.Community.Blog
{
    public class EntryCollection : List<Entry>
    {
    }
}
