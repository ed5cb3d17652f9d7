using System;

using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Start;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;

using EPiServer;
using EPiServer.Web.UI;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Start
{
    /// <summary>
    /// The start.
    /// </summary>
    public partial class Start : FilterPageBase<NewsFeedFilteringManager, StartPageType, NewsFeedGlobalization>
    {
        /// <summary>
        /// The news feed filter selection.
        /// </summary>
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedFilterSelection
            newsFeedFilterSelection;

        /// <summary>
        /// The news feed list.
        /// </summary>
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedList newsFeedList;

        /// <summary>
        /// Raises an event in the lifecycle of the page and is used to perform the loading of data.
        /// </summary>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // Adds an RSS autodiscovery link whose feed URL holds the current user's unique ID;
            // CurrentUser is used without a null check, so this page assumes a logged-in user.
            var feedLink = new System.Web.UI.HtmlControls.HtmlLink();
            feedLink.Attributes.Add("rel", "alternate");
            feedLink.Attributes.Add("type", "application/rss+xml");
            feedLink.Attributes.Add("title", "RSS");
            feedLink.Attributes.Add("href", "/Templates/Handlers/Feed.ashx?guid=" + this.CurrentUser.UniqueID);
            this.Header.Controls.Add(feedLink);

            this.newsFeedFilterSelection.Heading = this.Translations.FilterFeedHeading;
            // These are set before base.OnLoad because the base class binds the filter selection
            // there.
            this.newsFeedFilterSelection.ShowAddFilters = true;
            
            base.OnLoad(e);
        }

        /// <summary>
        /// Gets the filter selection control.
        /// </summary>
        public override FilterSelection FilterSelectionControl
        {
            get
            {
                return this.newsFeedFilterSelection;
            }
        }

        /// <summary>
        /// Gets the filtered list control.
        /// </summary>
        public override IListControl FilteredListControl
        {
            get
            {
                return this.newsFeedList;
            }
        }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        public override int PageSize
        {
            get
            {
                // The start feed shows at most 50 items, and with no paging control only the first
                // page is ever fetched.
                return 50;
            }
        }

        /// <summary>
        /// Gets the paging control.
        /// </summary>
        public override Paging PagingControl
        {
            get
            {
                // Returning null makes the base class skip paging entirely.
                return null;
            }
        }
    }
}
