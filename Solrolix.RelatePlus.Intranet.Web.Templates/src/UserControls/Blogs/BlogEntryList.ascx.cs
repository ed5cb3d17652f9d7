/*
 * User control that renders blog entries through a ListView. The caller sets BlogEntries and then
 * calls DataBind. During binding, ItemCreated fills the column header and the empty-state text.
 * ItemDataBound fills each entry's linked header, body, creation date and count of approved
 * comments.
 */
using System.Collections.Generic;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common;
using EPiServer.Community.Blog;
using EPiServer.Common.Comments;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs
{
	public class BlogEntryList : RelatePlusUserControlBase<GeneralBlogsGlobalization>
	{
		protected System.Web.UI.WebControls.ListView listViewBlogEntries;

		public IEnumerable<Entry> BlogEntries { get; set; }

		public override void DataBind()
		{
			listViewBlogEntries.DataSource = BlogEntries;
			listViewBlogEntries.DataBind();
		}

		protected void listViewBlogEntries_ItemCreated(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
		{
			// The header literal is looked up in every created item and set only where FindControl
			// finds it, so items without it are skipped.
			var literalBlogEntryColumnHeader = e.Item.FindControl("literalEntryColumnHeader") as System.Web.UI.WebControls.Literal;
			if (literalBlogEntryColumnHeader != null)
			{
				literalBlogEntryColumnHeader.Text = Translations.BlogEntryListHeader;
			}

			if (e.Item.ItemType == System.Web.UI.WebControls.ListViewItemType.EmptyItem)
			{
				// The blank-state literal is cast directly, so the empty template must contain
				// literalBlankState or setting its Text throws.
				System.Web.UI.WebControls.Literal literalBlankState = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalBlankState");
				literalBlankState.Text = Translations.NoEntries;
			}
		}

		protected void listViewBlogEntries_ItemDataBound(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
		{
			// An item whose data is not an Entry is hidden and left unfilled.
			var entry = (e.Item as System.Web.UI.WebControls.ListViewDataItem).DataItem as Entry;
			if (entry == null)
			{
				e.Item.Visible = false;
				return;
			}

			// These casts assume the item template contains all four controls; if one is missing,
			// setting its value throws.
			System.Web.UI.WebControls.HyperLink hyperLinkBlogEntryHeader = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("hyperLinkBlogEntryHeader");
			System.Web.UI.WebControls.Literal literalBlogEntryContent = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalBlogEntryContent");
			System.Web.UI.WebControls.Literal literalLastUpdated = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalLastUpdated");
			System.Web.UI.WebControls.Literal literalComments = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalComments");
			
			hyperLinkBlogEntryHeader.Text = entry.Header.ToFormatted(50);
			hyperLinkBlogEntryHeader.NavigateUrl = entry.GetUrl();
			literalBlogEntryContent.Text = entry.Body.ToFormattedHtml(true);
			literalLastUpdated.Text = entry.Created.ToFormatted();

			// Only comments with Approved status are counted, so pending or removed comments do
			// not add to the number shown.
			var numComments = CommentHandler.Instance.GetNumComments(entry, EntityStatus.Approved);
			literalComments.Text = numComments.ToString();
		}
	}
}
