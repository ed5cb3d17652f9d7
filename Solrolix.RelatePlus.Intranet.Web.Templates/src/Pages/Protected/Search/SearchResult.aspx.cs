/*
 * Shows search results for the search string selected by the request. Filtering and paging are
 * done by the filter base page. OnLoad sets up the filter selection and a heading containing the
 * formatted search string, then hands over to the base. The overridden properties supply the
 * controls, a page size of 25 and a filtering manager built around the search string.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Search;
using Solrolix.RelatePlus.Intranet.Search;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Search;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Search
{
    /// <summary>
    /// Page class for SearchResult.aspx
    /// </summary>
    public partial class SearchResult : FilterPageBase<SearchFilteringManager, SearchResultPageType, GeneralSearchGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            // RawUrl holds both the path and the query string, so the filter selection starts from
            // the current search request.
            filterSelection.BaseUrl = Request.RawUrl;
            filterSelection.Heading = Translations.SearchHeading;

            literalHeading.Text = string.Format(Translations.SearchResultsHeading, SelectedEntities.GetSelectedSearchString().ToFormatted());

            base.OnLoad(e);
        }

        public override FilterSelection FilterSelectionControl
        {
            get { return filterSelection; }
        }

        public override IListControl FilteredListControl
        {
            get { return searchResultList; }
        }

        public override int PageSize
        {
            get { return 25; }
        }

        public override Paging PagingControl
        {
            get { return paging; }
        }

        protected override SearchFilteringManager FilterManager
        {
            // A new manager is created on every read of this property, each one built from the
            // current search string.
            get { return new SearchFilteringManager(SelectedEntities.GetSelectedSearchString()); }
        }
    }
}
