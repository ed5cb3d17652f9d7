/*
 * Sets up the editorial list page as a filtered, paged list. Before the base page loads, OnLoad
 * sets the filter heading, the base address for filter links and the page heading. The overridden
 * properties then give the base class its filter, list and paging controls, a page size of 30 and
 * a filtering manager built from the current page.
 */
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using System;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
	/// <summary>
	/// Page for listing editorial content
	/// </summary>
	public partial class EditorialList : FilterPageBase<EditorialFilteringManager, EditorialListPageType, EditorialGlobalization>
	{
		protected override void OnLoad(EventArgs e)
		{
			filterSelection.Heading = Translations.FilterPagesHeading;
			// Filter links lead back to this page (its address, not the request's, which holds the filter).
			filterSelection.BaseUrl = CurrentPage.LinkURL;
			// Both the plain page name and the page name followed by the translated "in" text are
			// passed, and GetFilterContextHeading returns the text shown.
			literalHeading.Text = GetFilterContextHeading(CurrentPage.PageName, CurrentPage.PageName + Translations.InHeading);

			// The base OnLoad runs only after the heading and base address are set, so anything it
			// does during load sees them.
			base.OnLoad(e);
		}

		public override FilterSelection FilterSelectionControl
		{
			get { return filterSelection; }
		}

		public override IListControl FilteredListControl
		{
			get { return editorialList; }
		}

		public override int PageSize
		{
			get 
			{
				return 30;
			}
		}

		public override Paging PagingControl
		{
			get { return paging; }
		}

		protected override EditorialFilteringManager FilterManager
		{
			// A new manager is built on each read, from the page's list container and its
			// period-filter flag, so later edits to those page properties take effect on the next
			// read.
			get { return new EditorialFilteringManager(CurrentPage.ListContainerPage, CurrentPage.EnablePeriodFilter); }
		}
	}
}
