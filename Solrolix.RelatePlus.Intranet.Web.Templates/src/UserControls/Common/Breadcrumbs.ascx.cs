/*
 * Builds the breadcrumb trail for the current CMS page and binds it to a list view on load.
 * GetBreadcrumbPages asks GetAncestors for the chain of parent pages below the root page, reverses
 * it so the outermost page comes first, appends the current page, and keeps only non-null pages
 * that are shown in menus or implement IDynamicBreadcrumbPage. As each item binds, its name and
 * URL come from the page unless the dynamic breadcrumb interface supplies non-empty overrides. The
 * last item is written as plain text and every earlier one as a link.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer;
using EPiServer.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
	public partial class Breadcrumbs : RelatePlusUserControlBase<GeneralGlobalization>
	{
		#region overridden methods

		protected override void OnLoad(EventArgs e)
		{
			listViewBreadcrumb.DataSource = GetBreadcrumbPages();
			listViewBreadcrumb.DataBind();
			base.OnLoad(e);
		}

		#endregion

		#region private methods

		private IEnumerable<PageData> GetBreadcrumbPages()
		{
			var pagesForBreadcrumb = new List<PageData>();
			// Example: for Root > A > B > Current, GetAncestors yields B then A and stops at Root,
			// so reversing and appending gives A, B, Current.
			pagesForBreadcrumb.AddRange(GetAncestors(CurrentPage, PageReference.RootPage).Reverse());
			pagesForBreadcrumb.Add(CurrentPage);

			// The filter runs after the current page is added, so the current page can be dropped
			// too; the last remaining page then becomes the plain-text item.
			return pagesForBreadcrumb.Where(page => page != null && ((page.VisibleInMenu == true) || (page is IDynamicBreadcrumbPage)));
		}

		#endregion

		#region event handler

		protected void listViewBreadcrumb_ItemDataBound(object sender, ListViewItemEventArgs e)
		{
			var pageData = (PageData)e.Item.DataItem;

			string text = GetDisplayName(pageData);
			// Index of the last item. With three pages this is 2, so only DataItemIndex 2 uses the
			// literal. Count() re-enumerates the deferred query, so the ancestor walk runs again
			// for each bound item.
			int numSteps = ((IEnumerable<PageData>)listViewBreadcrumb.DataSource).Count() - 1;

			if (e.Item.DataItemIndex == numSteps)
			{
				var literalBreadCrumb = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalCurrentPage");

				literalBreadCrumb.Text = text.ToFormatted();
			}
			else
			{
				var url = GetUrl(pageData);

				var hyperlinkBreadCrumb = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("hyperLinkPage");

				hyperlinkBreadCrumb.Text = text.ToFormatted();
				hyperlinkBreadCrumb.NavigateUrl = url;
				hyperlinkBreadCrumb.Visible = true;
			}
		}

		#endregion

		#region private methods

		private string GetUrl(PageData page)
		{
			string url = page.LinkURL;

			if (page is IDynamicBreadcrumbPage)
			{
				string breadcrumbUrl = ((IDynamicBreadcrumbPage)page).GetDynamicBreadcrumbUrl();

				if (!String.IsNullOrEmpty(breadcrumbUrl))
				{
					url = breadcrumbUrl;
				}
			}

			return url;
		}

		private string GetDisplayName(PageData page)
		{
			string text = page.PageName;

			if (page is IDynamicBreadcrumbPage)
			{
				string breadcrumbText = ((IDynamicBreadcrumbPage)page).GetDynamicBreadcrumbName();

				if (!String.IsNullOrEmpty(breadcrumbText))
				{
					text = breadcrumbText;
				}
			}

			return text;
		}

		/// <summary>
		/// Recursive and lazy: each level yields its parent and then that parent's ancestors. It
		/// stops when a page has no parent or when the parent is rootPage, so the root itself is
		/// never yielded.
		/// </summary>
		public IEnumerable<PageData> GetAncestors(PageData page, PageReference rootPage)
		{
			PageData parent = GetParentPage(page);

			if (parent != null && !parent.PageLink.Equals(rootPage))
			{
				yield return parent;

				foreach (var ancestor in GetAncestors(parent, rootPage))
				{
					yield return ancestor;
				}
			}
		}

		private PageData GetParentPage(PageData page)
		{
			if (page == null || PageReference.IsNullOrEmpty(page.ParentLink))
			{
				return null;
			}

			return GetPage(page.ParentLink);
		}

		#endregion
	}
}
