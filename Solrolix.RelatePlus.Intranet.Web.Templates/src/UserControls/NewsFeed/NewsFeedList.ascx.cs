/*
 * Renders news-feed stories in a ListView. DataBind hands the inherited Items to the list. For
 * each row, ItemDataBound loads an item control chosen by the story's action name, binds it, and
 * hides the row if the control turns itself invisible. Otherwise it fills in the date, the club
 * and user icons and a sticky class. ItemCreated sets the blank-state text when there are no rows.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
    /// <summary>
    /// Control for displaying the news feed.
    /// </summary>
    public partial class NewsFeedList : ListControlBase<NewsFeedGlobalization>
    {
        /// <summary>
        /// base.DataBind is not called, so this override binds only the ListView.
        /// </summary>
        public override void DataBind()
        {
            listViewNewsFeedStories.DataSource = Items;
            listViewNewsFeedStories.DataBind();
        }

        /// <summary>
        /// Process the <see cref="ListView.ItemCreated"/> event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected void listViewNewsFeedStories_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            // The ListView creates an EmptyItem only when the source has no rows; that row has no
            // data item, so its text is set here on creation.
            if (e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                var literalBlankState = (Literal)e.Item.FindControl("literalBlankState");
                literalBlankState.Text = Translations.NewsFeedListNoFeedEvents;
            }
        }

        /// <summary>
        /// Process the <see cref="ListView.ItemDataBound"/> event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected void listViewNewsFeedStories_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var placeHolder = (PlaceHolder)e.Item.FindControl("placeHolderFeedItem");
            // Rows whose data item is not a NewsFeedStory hide their placeholder instead of
            // failing.
            var story = e.Item.DataItem as NewsFeedStory;
            if (story == null)
            {
                placeHolder.Visible = false;
                return;
            }

            // The path comes from the action name; for example, action "DocumentAdded" loads
            // NewsFeedListItems/DocumentAdded.ascx. Each action needs a matching .ascx that
            // derives from NewsFeedListItemBase, or the load or the cast fails.
            var control = (NewsFeedListItemBase)LoadControl("NewsFeedListItems/" + story.Action.Name + ".ascx");
            // Story must be set before DataBind, because the item control decides its content and
            // visibility from it.
            control.Story = story;

            control.DataBind();
            // Item controls mark an unusable story by setting Visible to false in DataBind;
            // DocumentAdded does this when the file is missing. The row is then hidden and nothing
            // else is filled in.
            if (!control.Visible)
            {
                placeHolder.Visible = false;
                return;
            }

            var placeHolderStory = (PlaceHolder)e.Item.FindControl("placeHolderStory");
            placeHolderStory.Controls.Add(control);

            var literalDate = (Literal)e.Item.FindControl("literalDate");
            literalDate.Text = story.ActionDate.ToFormatted();

            // Club and ActorUser are read from the item control after its DataBind, so they
            // reflect the story it resolved.
            var newsfeedListItemIcons = (NewsfeedListItemIcons)e.Item.FindControl("newsfeedListItemIcons");
            newsfeedListItemIcons.Club = control.Club;
            newsfeedListItemIcons.User = control.ActorUser;
            newsfeedListItemIcons.DataBind();

            
            var articleFeedItem = (HtmlControl)e.Item.FindControl("articleFeedItem");
            if (SubscribedFiltersManager.Instance.IsSticky(story, CurrentUser))
            {
                // The leading space appends the sticky class to any classes already in the markup.
                articleFeedItem.Attributes["class"] += " sticky";
            }
        }
    }
}
