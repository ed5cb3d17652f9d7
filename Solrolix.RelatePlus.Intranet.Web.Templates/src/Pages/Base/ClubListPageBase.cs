using System;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base
{
    /// <summary>
    /// The club list page base.
    /// </summary>
    public abstract class ClubListPageBase<TFilterManager, TPageType, TGlob> : RelatePlusPageBase<TPageType, TGlob> where TFilterManager : IFilteringManager, new() where TPageType : ClubPageBase where TGlob : class, IGlobalizationSection, new()
    {
        /// <summary>
        /// Gets the list control.
        /// </summary>
        public abstract IListControl ListControl { get; }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        public abstract int PageSize { get; }

        /// <summary>
        /// Gets the paging control.
        /// </summary>
        public abstract Paging PagingControl { get; }
        
        /// <summary>
        /// The on init.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnInit(EventArgs e)
        {
            // The club is checked in OnInit so a missing club fails before any controls load.
            if (this.SelectedClub == null)
            {
                throw new ArgumentException("Missing club");
            }

            base.OnInit(e);
        }

        /// <summary>
        /// Raises an event in the lifecycle of the page and is used to perform the loading of data.
        /// </summary>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // PagingControl is required here; unlike FilterPageBase there is no null check.
            this.PagingControl.PageSize = this.PageSize;

            ClubFilter filter = new ClubFilter(this.SelectedClub);

            int totalItems;
            this.ListControl.Items = this.FilterManager.GetFilteredItems(filter, this.CurrentUser, this.PagingControl.CurrentPagingIndex, this.PagingControl.PageSize, out totalItems);
            this.ListControl.DataBind();

            // The total is set after the list is fetched because it is an output of that query.
            this.PagingControl.TotalItems = totalItems;
            this.PagingControl.DataBind();
        }

        /// <summary>
        /// Gets the filter manager.
        /// </summary>
        protected virtual TFilterManager FilterManager
        {
            get
            {
                return new TFilterManager();
            }
        }

        /// <summary>
        /// Gets the selected club.
        /// </summary>
        protected EPiServer.Community.Club.Club SelectedClub
        {
            get
            {
                return this.SelectedEntities.GetSelectedClub();
            }
        }
    }
}
