using System;

namespace Solrolix.RelatePlus.Intranet.Web.TestClients
{
    public partial class UpdateIndex : System.Web.UI.Page
    {
        /// <summary>
        /// Every request to this page resets the "default" CMS index and re-adds all community
        /// entities before replying.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Rebuilds the CMS default search index
            EPiServer.Search.SearchHandler.Instance.ResetIndex("default");

            // Rebuilds the community search index
            EPiServer.Community.Search.SearchHandler.Instance.AddCommunityEntitiesToIndex(true);

            Response.Write("Update done");

            base.OnLoad(e);
        }
    }
}
