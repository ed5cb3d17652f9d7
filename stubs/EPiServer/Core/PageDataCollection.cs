// Stand-in for the host platform: a list of pages.
using System.Collections.Generic;

namespace EPiServer.Core
{
    public class PageDataCollection : List<PageData>
    {
        public PageDataCollection()
        {
        }

        public PageDataCollection(IEnumerable<PageData> pages)
            : base(pages)
        {
        }
    }
}
