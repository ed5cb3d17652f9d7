using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Community.Forum;
using EPiServer.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Core;
using EPiServer.Web;


namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    /// <summary>
    /// Form to reply to a forum topic/reply
    /// </summary>
    public partial class ReplyForm : RelatePlusUserControlBase<ReplyFormGlobalization>
    {
        #region Properties

        public Topic Topic { get; set; }
        
        /// <summary>
        /// Also used for the parent whether this is a reply to a topic or a reply
        /// </summary>
        public int ParentListPageSize { get; set; }

        /// <summary>
        /// Whichever the parent post uses
        /// </summary>
        public ReplySortOrder ParentListSortOrder { get; set; }

        /// <summary>
        /// For redirecting
        /// </summary>
        public string ParentListPagingQueryStringParam { get; set; }

        #endregion

        #region Data binding

        /// <summary>
        /// base.DataBind runs before the permission check, so child controls are bound even when
        /// the form is then hidden.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();

            if (!SecurityManager.Instance.CanReplyToTopic(this.CurrentUser, this.Topic))
            {
                // The form is hidden rather than throwing, so the rest of the page still renders
                // for users who may not reply.
                this.Visible = false;
                return;
            }

            this.linkButtonPostReply.Text = this.Translations.PostReplyButton;

            this.requiredFieldValidatorReply.Text = this.Translations.LabelValidatorReply;
        }

        #endregion

        #region Events

        protected void linkButtonPostReply_Click(object sender, EventArgs e)
        {
            // Check whether the validators are OK and the user may still reply
            if(!Page.IsValid || !SecurityManager.Instance.CanReplyToTopic(this.CurrentUser, this.Topic))
            {
                return;
            }

            string body = this.editorBody.Text.Trim();            
            
            // The reply takes the topic's header as its own.
            var reply = new Reply(this.Topic, this.Topic.Header, body, new UserAuthor(this.CurrentUser));
            reply = ForumHandler.Instance.AddReply(reply);

            // The parent list's page size and sort order are used, so the page number points at
            // the page that now holds the new reply.
            int pageNumber = ForumHandler.Instance.GetListingPageNumber(
                reply, 
                EntityStatus.Active,
                this.ParentListPageSize, 
                this.ParentListSortOrder);

            // Note: Sorting order doesn't need to be included in the redirect URL, because SortingOrder isn't persistent
            string replyForumUrl =
                EPiServer.UriSupport.AddQueryString(
                    this.Request.RawUrl, 
                    this.ParentListPagingQueryStringParam, 
                    pageNumber.ToString());
            // Redirecting after the post means a browser refresh does not repost the reply.
            this.Response.Redirect(replyForumUrl);
        }

        #endregion
    }
}
