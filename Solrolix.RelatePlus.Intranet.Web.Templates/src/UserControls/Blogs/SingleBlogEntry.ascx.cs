/*
 * Shows one blog entry with its comments and a paged list of entries from the same blog. DataBind
 * reads the Entry property, which must be set first because every step uses it and its Blog. It
 * shows the edit link only if the current user may edit the entry, and the write link only if the
 * user may add entries to that blog. The pager's page size is set before GetBlogEntries runs,
 * because that query reads the size and current index from the pager. The total count the query
 * returns is then given back to the pager.
 */
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs
{
    public partial class SingleBlogEntry : RelatePlusUserControlBase<WriteBlogEntryGlobalization>
    {
        public Entry Entry { get; set; }

        /// <summary>
        /// Entries per page in the lower list. DataBind copies it into the pager, and the query
        /// takes its page size from there, not from this field.
        /// </summary>
        private int _blogEntriesPageSize = 10;

        public override void DataBind()
        {
            var entry = this.Entry;

            if (SecurityManager.Instance.CanEditEntry(this.CurrentUser, entry))
            {
                this.hyperLinkEditBlogEntry.Text = this.Translations.EditEntryHeading;
                this.hyperLinkEditBlogEntry.NavigateUrl = GetEditUrl(entry);
                this.hyperLinkEditBlogEntry.Visible = true;
            }

            if (SecurityManager.Instance.CanAddEntry(this.CurrentUser, entry.Blog))
            {
                this.hyperLinkWriteBlogEntry.Text = this.Translations.WriteEntryHeading;
                this.hyperLinkWriteBlogEntry.NavigateUrl = GetWriteBlogEntryPageUrl(entry.Blog);
                this.hyperLinkWriteBlogEntry.Visible = true;
            }

            this.blogPost.Entry = entry;
            this.blogPost.DataBind();

            this.commentList.EntityReference = entry;
            this.commentList.DataBind();

            // This must run before GetBlogEntries, which reads paging.PageSize and
            // paging.CurrentPagingIndex.
            this.paging.PageSize = this._blogEntriesPageSize;
            int totalItems;
            this.blogEntryList.BlogEntries = GetBlogEntries(entry.Blog, out totalItems);
            this.blogEntryList.DataBind();

            // The pager is bound after the list because TotalItems is only known once the query
            // has filled it.
            this.paging.TotalItems = totalItems;
            this.paging.DataBind();
        }
        
        private EntryCollection GetBlogEntries(EPiServer.Community.Blog.Blog blog, out int totalItems)
        {
            EntrySortOrder entrySortOrder = new EntrySortOrder(EntrySortField.Created, EPiServer.Common.Sorting.SortingDirection.Descending);
           
            // Newest first, published and active entries only, for the pager's current page.
            EntryCollection entries = BlogHandler.Instance.GetEntries(blog, EntryPublishState.Published, EntityStatus.Active, paging.CurrentPagingIndex, paging.PageSize, out totalItems, new EntrySortOrder[] { entrySortOrder });

            return entries;
        }

        /// <summary>
        /// For a club-owned entry the link starts from the club noticeboard's write page. Otherwise
        /// it starts from the site's write blog entry page with the entry's author appended as a
        /// selected entity. In both cases the entry itself is appended last. For a non-club entry,
        /// Author is cast to UserAuthor.
        /// </summary>
        private string GetEditUrl(Entry entry)
        {
            string url;

            Club club = ClubContextManager.Instance.GetClubOwner(entry);
            if (club != null)
            {
                url = ClubUrlUtility.GetClubNoticeboardWriteEntryUrl(club);
            }
            else
            {
                url = Settings.WriteBlogEntryPage.GetUrl();
                IUser entryAuthor = ((UserAuthor)entry.Author).User;
                url = SelectedEntities.AddEntityToUrl(entryAuthor, url);
            }

            url = SelectedEntities.AddEntityToUrl(entry, url);

            return url;
        }

        /// <summary>
        /// Makes the same club-or-site choice as GetEditUrl but appends no entity.
        /// </summary>
        private string GetWriteBlogEntryPageUrl(EPiServer.Community.Blog.Blog blog)
        {
            string url;

            Club club = ClubContextManager.Instance.GetClubOwner(blog);
            if (club != null)
            {
                url = ClubUrlUtility.GetClubNoticeboardWriteEntryUrl(club);
            }
            else
            {
                url = Settings.WriteBlogEntryPage.GetUrl();
            }

            return url;
        }
    }
}
