/*
 * Bookmark panel for the current user. It lists the user's saved links, saves the current page
 * under a name the user types and removes a link. Labels and the list are filled only on the first
 * request. View state carries them across postbacks. After adding or removing a link, InitControls
 * runs again so the list shows the change in the same response.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common;
using Solrolix.RelatePlus.Intranet.Links;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public class Bookmarks : RelatePlusUserControlBase<BookmarksGlobalization>
    {
        protected Literal literalBookmarksHeading;
        protected HyperLink hyperLinkBookmarkExpand;
        protected Label labelName;
        protected RequiredFieldValidator requiredFieldValidatorName;
        protected TextBox textBoxName;
        protected LinkButton linkButtonBookmark;
        protected ListView listViewBookmarks;

        protected override void OnLoad(EventArgs e)
        {
            // On postback the labels and list come back from view state. The click handlers rebind
            // after changing data.
            if (!IsPostBack)
                InitControls();

            base.OnLoad(e);
        }

        private void InitControls()
        {
            literalBookmarksHeading.Text = Translations.BookmarksHeading;
            labelName.Text = Translations.BookmarkThisPageHeading;
            linkButtonBookmark.Text = Translations.BookmarkButtonLabel;
            requiredFieldValidatorName.Text = Translations.NameRequired;
            hyperLinkBookmarkExpand.Text = Translations.BookmarkExpandLink;

            listViewBookmarks.DataSource = GetBookmarks(CurrentUser);
            listViewBookmarks.DataBind();
        }

        private IEnumerable<Link> GetBookmarks(IUser user)
        {
            // Links belong to the user's link container, not to the user directly. Adding and
            // listing both go through the same container call.
            var linkContainer = MemberManager.Instance.GetOrCreateLinkContainer(user);
            var links = LinkManager.Instance.GetLinks(linkContainer);
            return links;
        }

        protected void linkButtonBookmark_Click(object sender, EventArgs e)
        {
            // When the name validator fails, nothing is saved.
            if (!Page.IsValid) return;

            var headerText = textBoxName.Text;
            // RawUrl keeps the path and the query string. A bookmark made on /clubs/?id=5
            // therefore returns to that same club.
            var url = Request.RawUrl;

            var linkContainer = MemberManager.Instance.GetOrCreateLinkContainer(CurrentUser);

            var link = new Link(headerText, url, linkContainer);
            LinkManager.Instance.AddLink(link);

            InitControls();
        }

        protected void listViewBookmarks_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            // The ListView creates an EmptyItem only when the data source has no rows. That is the
            // only case in which the empty-list text is set.
            if (e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                var literalBlankBookmarks = ((Literal)e.Item.FindControl("literalBlankBookmarks"));
                literalBlankBookmarks.Text = Translations.NoBookmarks;
            }
        }

        protected void listViewBookmarks_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var bookmark = e.Item.DataItem as Link;

            // Rows without a Link as their data item, such as the empty item, are left untouched.
            if (bookmark == null) return;

            var hyperLinkBookmark = (HyperLink)e.Item.FindControl("hyperLinkBookmark");
            var linkButtonRemoveBookmark = (LinkButton)e.Item.FindControl("linkButtonRemoveBookmark");

            hyperLinkBookmark.Text = bookmark.Name;
            hyperLinkBookmark.NavigateUrl = bookmark.Url;
            
            linkButtonRemoveBookmark.Text = Translations.RemoveBookmarkButton;
            // The link's GUID goes into the command argument as text and is parsed back in
            // linkButtonRemoveBookmark_Command.
            linkButtonRemoveBookmark.CommandArgument = bookmark.UniqueID.ToString();
        }

        protected void linkButtonRemoveBookmark_Command(object sender, CommandEventArgs e)
        {
            Guid linkID;

            // A command argument that is not a valid GUID is ignored, and no link is removed.
            if (!Guid.TryParse(e.CommandArgument.ToString(), out linkID))
                return;

            var link = LinkManager.Instance.GetLink(linkID);

            LinkManager.Instance.RemoveLink(link);

            InitControls();
        }
    }
}
