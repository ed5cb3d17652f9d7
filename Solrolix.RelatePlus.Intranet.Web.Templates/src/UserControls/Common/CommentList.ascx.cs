/*
 * Lists the comments on one entity and, for users allowed to comment, shows a form to add one. The
 * target entity is kept in ViewState as an ID and a type, so the add and remove handlers can
 * rebuild it on postback. DataBind, adding and removing all go through InitCommentsList, which
 * reloads the comments and rebinds the list view. Each bound item checks removal rights and may
 * show a confirmable delete button whose command argument carries the comment ID.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common;
using EPiServer.Common.Comments;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class CommentList : RelatePlusUserControlBase<CommentsGlobalization>
    {
        public override void DataBind()
        {
            if (EntityReference == null)
            {
                // The host must assign EntityReference before calling DataBind.
                throw new Exception("No commentable entity");
            }

            this.InitCommentsList();

            if (SecurityManager.Instance.CanAddComment(this.CurrentUser, this.EntityReference))
            {
                this.PlaceHolderAddComment.Visible = true;
                InitAddCommentField();
            }

            base.DataBind();
        }

        private void InitAddCommentField()
        {
            this.literalCreateCommentHeader.Text = this.Translations.CreateCommentHeading;
            this.requiredFieldValidatorComment.Text = this.Translations.LabelValidatorComment;
            this.linkButtonAddComment.Text = this.Translations.AddCommentButton;
        }

        /// <summary>
        /// Returns when validation failed, for example an empty comment rejected by the required
        /// field validator. The comment is saved with an empty header and the current user as
        /// author. The list is then reloaded so the new comment appears, and the text box is
        /// cleared.
        /// </summary>
        protected void linkButtonAddComment_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
            {
                return;
            }

            string body = this.textBoxComment.Text;
            
            Comment comment = new Comment(this.EntityReference, string.Empty, body, new UserAuthor(CurrentUser));
            CommentHandler.Instance.AddComment(comment);

            this.InitCommentsList();
            this.textBoxComment.Text = string.Empty;
        }

        protected void listViewComments_LayoutCreated(object sender, EventArgs e)
        {
            Literal literalCommentsHeader = (Literal)this.listViewComments.FindControl("literalCommentsHeader");
            literalCommentsHeader.Text = this.Translations.CommentsHeading;
            PlaceHolder placeHolderFooter = (PlaceHolder)this.listViewComments.FindControl("placeHolderFooter");
        }

        private void InitCommentsList()
        {
            int totalItems;
            // The newest 25 comments are fetched and then listed oldest first, so a new comment
            // always appears.
            CommentSortOrder commentSortOrder = new CommentSortOrder(CommentSortField.Created, EPiServer.Common.Sorting.SortingDirection.Descending);
            // Reads page index 1 of published comments over the full DateTime range, with
            // _pageSize items. totalItems is filled but not used afterwards.
            CommentCollection comments = CommentHandler.Instance.GetComments(
                this.EntityReference, 
                null, 
                DateTime.MinValue, 
                DateTime.MaxValue, 
                EntityStatus.Published, 
                1, 
                this._pageSize, 
                out totalItems, 
                new CommentSortOrder[] { commentSortOrder });
            // The newest-first page is reversed for display. For example, comments created at 9,
            // 10 and 11 o'clock arrive as 11, 10, 9 and are listed as 9, 10, 11.
            comments.Reverse();

            this.listViewComments.DataSource = comments;
            this.listViewComments.DataBind();
        }

        protected void listViewComments_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            ListViewDataItem dataItem = (ListViewDataItem)e.Item;
            IComment comment = dataItem.DataItem as IComment;

            if (comment == null)
            {
                this.Visible = false;
                return;
            }

            // The cast assumes the author is a UserAuthor, as the add handler creates it.
            IUser commenter = ((UserAuthor)comment.Author).User;

            HyperLink hyperLinkCommenter = (HyperLink)e.Item.FindControl("hyperLinkCommenter");
            hyperLinkCommenter.Text = commenter.GivenName.ToFormatted(false);
            hyperLinkCommenter.NavigateUrl = commenter.GetUrl(); 

            Literal literalTimeAgo = (Literal)e.Item.FindControl("literalTimeAgo");
            literalTimeAgo.Text = comment.Created.ToFormatted();

            Image imageCommenter = (Image)e.Item.FindControl("imageCommenter");
            imageCommenter.ImageUrl = commenter.GetProfileImageUrl(ImageSizes.PhotoThumbnail);
            imageCommenter.AlternateText = commenter.GetDisplayName(true).ToFormattedToolTip();

            Literal literalComment = (Literal)e.Item.FindControl("literalComment");
            literalComment.Text = comment.Body.ToFormatted(false);

            // The delete button stays hidden unless the user may remove this comment.
            // MakeConfirmable appends the confirmable CSS class and puts the confirmation text in
            // the button's rel attribute.
            if (SecurityManager.Instance.CanRemoveComment(this.CurrentUser, comment))
            {
                LinkButton linkButtonRemoveComment = (LinkButton)e.Item.FindControl("linkButtonRemoveComment");
                linkButtonRemoveComment.Text = this.Translations.DeleteCommentButton;
                linkButtonRemoveComment.CommandArgument = comment.ID.ToString();

                this.MakeConfirmable(linkButtonRemoveComment);

                linkButtonRemoveComment.Visible = true;
            }
        }

        private void MakeConfirmable(LinkButton linkButton)
        {
            linkButton.CssClass += " confirmable";
            linkButton.Attributes["rel"] = this.Translations.Confirm;
        }
        
        /// <summary>
        /// Ignores a command argument that is not an integer. Removal rights are checked again
        /// against the loaded comment before it is removed, and then the list is reloaded.
        /// </summary>
        protected void linkButtonRemoveComment_Command(object sender, CommandEventArgs e)
        {
            int commentID;
            if (!int.TryParse(e.CommandArgument.ToString(), out commentID))
            {
                return;
            }

            IComment comment = CommentHandler.Instance.GetComment(commentID);
            if (!SecurityManager.Instance.CanRemoveComment(this.CurrentUser, comment))
            {
                return;
            }

            CommentHandler.Instance.RemoveComment(comment);

            this.InitCommentsList();
        }

        /// <summary>
        /// The getter caches the reference in this field and otherwise builds it from the two
        /// ViewState keys. The setter writes only ViewState and leaves this field untouched.
        /// </summary>
        private EntityReference _entityReference;
        public EntityReference EntityReference
        {
            get
            {
                if (this._entityReference == null)
                {
                    int entityReferenceID = (int)this.ViewState["CommentEntityReferenceID"];
                    Type entityReferenceType = (Type)this.ViewState["CommentEntityReferenceType"];

                    this._entityReference = new EntityReference(entityReferenceType, entityReferenceID);
                }
                return this._entityReference;
            }
            set
            {
                this.ViewState["CommentEntityReferenceID"] = value.ID;
                this.ViewState["CommentEntityReferenceType"] = value.Type;
            }
        }

        /// <summary>
        /// The number of comments fetched per load. Only this many, the newest, are shown.
        /// </summary>
        private int _pageSize = 25;
    }
}
