using System;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base
{
    /// <summary>
    /// The filter page base.
    /// </summary>
    public abstract class FilterPageBase<TFilterManager, TPageType, TGlob> : RelatePlusPageBase<TPageType, TGlob> where TFilterManager : IFilteringManager, new() where TPageType : PageTypeBuilder.TypedPageData where TGlob : class, IGlobalizationSection, new()
    {
        /// <summary>
        /// Gets the filter selection control.
        /// </summary>
        public abstract FilterSelection FilterSelectionControl { get; }

        /// <summary>
        /// Gets the filtered list control.
        /// </summary>
        public abstract IListControl FilteredListControl { get; }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        public abstract int PageSize { get; }

        /// <summary>
        /// Gets the paging control.
        /// </summary>
        public abstract Paging PagingControl { get; }

        /// <summary>
        /// Raises an event in the lifecycle of the page and is used to perform the loading of data.
        /// </summary>
        /// <param name="e">The EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Pages without a paging control always fetch page 1.
            int currentPageIndex = 1;

            if (this.PagingControl != null)
            {
                currentPageIndex = this.PagingControl.CurrentPagingIndex;
                this.PagingControl.PageSize = this.PageSize;
            }

            // The filter menu is bound before the list, and both resolve the selected filter from
            // the request separately.
            this.FilterSelectionControl.FilteringManager = this.FilterManager;
            this.FilterSelectionControl.DataBind();

            int totalItems;
            // totalItems comes back from the filter manager and is passed to the paging control
            // afterwards, so paging must be bound after this call.
            this.FilteredListControl.Items = this.FilterManager.GetFilteredItems(
                        this.SelectedFilter,
                        this.CurrentUser,
                        currentPageIndex,
                        this.PageSize,
                        out totalItems);

            this.FilteredListControl.DataBind();

            if (this.PagingControl != null)
            {
                this.PagingControl.TotalItems = totalItems;
                this.PagingControl.DataBind();
            }
        }

        /// <summary>
        /// Gets the filter manager.
        /// </summary>
        protected virtual TFilterManager FilterManager
        {
            get
            {
                // Each access creates a new manager, so SelectedFilter and OnLoad each work with
                // their own instance.
                return new TFilterManager();
            }
        }

        /// <summary>
        /// Gets the selected filter.
        /// </summary>
        public IFilter SelectedFilter
        {
            get
            {
                return this.SelectedEntities.GetSelectedFilter(this.FilterManager, this.CurrentUser);
            }
        }

        /// <summary>
        /// The get filter context heading.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="headerWithFilter">The header with filter.</param>
        /// <returns>The System.String.</returns>
        protected virtual string GetFilterContextHeading(string header, string headerWithFilter)
        {
            if (this.SelectedFilter != null)
            {
                // headerWithFilter must contain a {0} placeholder for the filter name.
                return string.Format(headerWithFilter, this.SelectedFilter.DisplayName.ToFormatted());
            }

            return header;
        }
    }
}
