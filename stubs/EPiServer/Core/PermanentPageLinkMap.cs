// Stand-in for the host platform: the permanent link of a page.
using System;
using System.Linq;

namespace EPiServer.Core
{
    public class PermanentPageLinkMap : PermanentLinkMap
    {
        public PermanentPageLinkMap(Guid guid, PageReference pageReference, string mappedUrl)
            : base(guid, mappedUrl)
        {
            PageReference = pageReference;
        }

        public PageReference PageReference { get; private set; }

        /// <summary>The map of the stored page with this GUID, or null.</summary>
        internal static PermanentPageLinkMap Find(Guid pageGuid)
        {
            var page = DataFactory.Instance.FindPage(p => p.PageGuid == pageGuid);
            return page == null ? null : new PermanentPageLinkMap(pageGuid, page.PageLink, page.LinkURL);
        }
    }
}
