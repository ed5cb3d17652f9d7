using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.Forum;
using EPiServer.Common.Sorting;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    /// <summary>
    /// Codebehind for the singletopic user control.
    /// </summary>
    public partial class SingleTopic : RelatePlusUserControlBase<SingleTopicGlobalization>
    {
        public override void DataBind()
        {
            this.InitControls(this.Topic);
        }


        #region Methods

        /// <summary>
        /// Init controls for displaying.
        /// </summary>
        private void InitControls(Topic topic)
        {
            // Topic must be set before DataBind is called, since it is dereferenced here without a
            // check.
            this.literalHeader.Text = topic.Header.ToFormatted();

            this.paging.PageSize = this.PageSize;

            // Init topic item on first page
            if (this.paging.CurrentPagingIndex == 1)
            {
                this.topicItem.Visible = true;
                this.topicItem.Topic = topic;
                this.topicItem.DataBind();
            }

            // Init forum replies
            int replyCount;
            var sortOrder = new ReplySortOrder(ReplySortField.DateCreated, SortingDirection.Ascending);
            // Only activated replies are fetched, oldest first, and only the current page of them;
            // replyCount receives the total count for paging.
            var replies = ForumHandler.Instance.GetReplies(topic, EPiServer.Common.EntityStatus.Activated, this.paging.CurrentPagingIndex, this.paging.PageSize, out replyCount, sortOrder);

            this.listViewTopicReplies.DataSource = replies;
            this.listViewTopicReplies.DataBind();

            // Set the total items count equal to the reply count for paging control
            this.paging.TotalItems = replyCount;
            this.paging.DataBind();

            this.replyForm.Topic = topic;
            this.replyForm.ParentListPageSize = this.PageSize;
            // The reply form receives the same page size, sort order and query string parameter as
            // the list, presumably so that after posting it can work out which page the new reply
            // lands on.
            this.replyForm.ParentListSortOrder = sortOrder;
            this.replyForm.ParentListPagingQueryStringParam = this.paging.QueryStringParameter;
            this.replyForm.DataBind();

            this.hyperLinkEdit.Text = this.Translations.EditButton;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Handler for the ItemDataBound event of the topic listview
        /// </summary>
        protected void listViewTopicReplies_ItemDataBound(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
        {
            var reply = e.Item.DataItem as Reply;
            if (reply == null)
            {
                // This hides the whole SingleTopic control, not just the one row, whenever a data
                // item is not a Reply.
                this.Visible = false;
                return;
            }

            var replyItem = (ReplyItem)e.Item.FindControl("replyItem");
            replyItem.Reply = reply;
            replyItem.DataBind();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the topic.
        /// </summary>
        public Topic Topic { get; set; }

        /// <summary>
        /// Gets number of items on each page.
        /// </summary>
        private int PageSize
        {
            get
            {
                // Five replies per page; the reply form is given this same value.
                return 5;
            }
        }

        #endregion
    }
}
