/*
 * Shows one blog. The newest published, active entry appears as a snippet, followed by a page of
 * entries driven by the paging control, or a blank-state message when there are no entries. Both
 * queries sort by date descending, so the latest entry also appears at the top of the first list
 * page. Callers set Blog and then call DataBind. The write link is shown only to users allowed to
 * add entries.
 */
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer;
using EPiServer.Common;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;
using EPiServer.Community.MyPage;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs
{
    /// <summary>
    /// Displays the latest blog entry, and a paged list of the rest
    /// </summary>
    public partial class SingleBlog : RelatePlusUserControlBase<GeneralBlogsGlobalization>
    {
        /// <summary>
        /// This is the number of entries per list page. It is copied into the paging control, and
        /// the entries query reads it back from there.
        /// </summary>
        private int _blogEntriesPageSize = 10;

        public Blog Blog { get; set; }
        
        public override void DataBind()
        {
            Blog blog = this.Blog;

            // ----- Latest blog entry
            Entry latestEntry = this.GetLatestBlogEntry(blog);

            // The list and paging are bound only when at least one entry exists. Otherwise the
            // blank-state placeholder is shown.
            if (latestEntry != null)
            {
                this.blogPost.Visible = true;
                this.blogPost.Entry = latestEntry;
                this.blogPost.DisplaySnippet = true;
                this.blogPost.DataBind();

                // ----- Blog entries list
                this.paging.PageSize = this._blogEntriesPageSize;

                this.literalListHeader.Text = this.Translations.EntriesHeading;

                int totalItems;
                // GetBlogEntries reads paging.PageSize and CurrentPagingIndex, so the page size
                // must be set before this call. The total it returns then feeds the paging
                // control.
                this.blogEntryList.BlogEntries = this.GetBlogEntries(blog, out totalItems);
                this.blogEntryList.DataBind();                
                this.placeHolderBlogEntryList.Visible = true;

                this.paging.TotalItems = totalItems;
                this.paging.DataBind();
            }
            else
            {
                this.itemPlaceHolderBlankState.Visible = true;
                this.literalNoEntries.Text = this.Translations.NoEntries;
            }

            // This check runs whether or not entries exist, so an empty blog can still offer a
            // write link.
            if (SecurityManager.Instance.CanAddEntry(CurrentUser, blog))
            {
                this.hyperLinkWriteBlogEntry.Visible = true;
                this.hyperLinkWriteBlogEntry.Text = this.Translations.WriteEntryHeading;
                this.hyperLinkWriteBlogEntry.NavigateUrl = this.GetWriteBlogEntryPageUrl(blog);
            }
        }

        /// <summary>
        /// For a blog with a club owner, this returns that club's noticeboard write-entry URL. Any
        /// blog without a club owner gets the configured write-entry page.
        /// </summary>
        private string GetWriteBlogEntryPageUrl(Blog blog)
        {
            string writeBlogEntryPageUrl = null;

            // If this is a club blog, we show a link to the club write entry page
            Club clubOwner = ClubContextManager.Instance.GetClubOwner(blog);
            if (clubOwner != null)
            {
                writeBlogEntryPageUrl = ClubUrlUtility.GetClubNoticeboardWriteEntryUrl(clubOwner);
            }

            // Not a club blog - fine, we'll just guess it's a user's
            else
            {
                writeBlogEntryPageUrl = this.Settings.WriteBlogEntryPage.GetUrl();
            }

            return writeBlogEntryPageUrl;
        }
                
        /// <summary>
        /// Fetches one page of published, active entries, newest first, using the paging control's
        /// current index and size. totalItems counts all matching entries, not just this page. For
        /// example, a blog with 25 such entries gives 25 with a page size of 10.
        /// </summary>
        private EntryCollection GetBlogEntries(Blog blog, out int totalItems)
        {
            EntryCollection entries = BlogHandler.Instance.GetEntries(
                blog, 
                EntryPublishState.Published, 
                EntityStatus.Active, 
                this.paging.CurrentPagingIndex, 
                this.paging.PageSize, 
                out totalItems, 
                new EntrySortOrder(EntrySortField.Date, EPiServer.Common.Sorting.SortingDirection.Descending));

            return entries;
        }

        /// <summary>
        /// Asks for page 1 with a page size of 1 under the same date-descending order, so the
        /// single result is the newest entry. FirstOrDefault yields null for a blog with no
        /// matching entries.
        /// </summary>
        private Entry GetLatestBlogEntry(Blog blog)
        {
            int totalEntries;
            EntrySortOrder sortOrder = new EntrySortOrder(
                EntrySortField.Date,
                EPiServer.Common.Sorting.SortingDirection.Descending);
            EntryCollection entries = BlogHandler.Instance.GetEntries(
                blog,
                EntryPublishState.Published,
                EntityStatus.Active,
                1,
                1,
                out totalEntries,
                sortOrder);

            Entry latestEntry = entries.FirstOrDefault();

            return latestEntry;
        }
    }
}
