// Stand-in for the host platform: the page a page event is about.
using System;
using EPiServer.Core;

namespace EPiServer
{
    public delegate void PageEventHandler(object sender, PageEventArgs e);

    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(PageReference pageLink, PageData page)
        {
            PageLink = pageLink;
            Page = page;
        }

        public PageReference PageLink { get; private set; }

        public PageData Page { get; private set; }
    }
}
