/*
 * Renders one forum reply with its body, age, author link and thumbnail, reply and quote links,
 * and a remove button. The reply and remove parts are switched on only when SecurityManager allows
 * the current user to reply to the topic or to remove the reply. The remove click checks that
 * permission again before it deletes the reply and reloads the page.
 */
using System;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community.Forum;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public class ReplyItem : RelatePlusUserControlBase<ReplyItemGlobalization>
    {
        protected Literal literalTopicBody;
        protected Image imageAuthor;
        protected HyperLink hyperLinkAuthor;
        protected Literal literalDateAgo;
        protected PlaceHolder placeHolderReply;
        protected HyperLink hyperLinkReply;
        protected HyperLink hyperLinkQuote;
        protected PlaceHolder placeHolderRemove;
        protected LinkButton linkButtonRemoveReply;

        public Reply Reply { get; set; }

        public override void DataBind()
        {
            if (Reply == null)
            {
                // Without a reply nothing is set, and base.DataBind is not called either.
                return;
            }

            InitControls(Reply);
        }

        private void InitControls(Reply reply)
        {
            literalTopicBody.Text = reply.Body.ToFormattedHtml();
            literalDateAgo.Text = reply.Created.ToFormatted();
            
            // This is a direct cast, so a reply whose author is not a UserAuthor makes it throw
            // InvalidCastException.
            var author = ((UserAuthor)reply.Author).User;
            hyperLinkAuthor.Text = author.GetDisplayName(true).ToFormatted();
            hyperLinkAuthor.NavigateUrl = author.GetUrl();
            imageAuthor.ImageUrl = author.GetProfileImageUrl(ImageSizes.ProfileThumbnailTiny);

            hyperLinkReply.Text = Translations.ReplyButton;
            hyperLinkQuote.Text = Translations.QuoteButton;
            hyperLinkQuote.Attributes["href"] = "#forum-reply";

            if (SecurityManager.Instance.CanReplyToTopic(CurrentUser, reply.Topic))
            {
                // This code only switches the placeholders on; it never hides them.
                placeHolderReply.Visible = true;
            }

            if (SecurityManager.Instance.CanRemoveReply(CurrentUser, reply))
            {
                placeHolderRemove.Visible = true;
                linkButtonRemoveReply.Text = Translations.RemoveReplyButton;
                MakeConfirmable(linkButtonRemoveReply);
            }
        }

        private void MakeConfirmable(LinkButton linkButton)
        {
            // The leading space keeps the new class apart from any CSS class already set, and the
            // confirmation text is carried in the rel attribute.
            linkButton.CssClass += " confirmable";
            linkButton.Attributes["rel"] = Translations.Confirm;
        }

        protected void linkButtonRemoveReply_Click(object sender, EventArgs e)
        {
            // The permission is checked again because a postback can raise this event whether or
            // not the button was shown. Reply must also be set again on the postback before this
            // runs, since the auto-property is not kept in view state.
            if (!SecurityManager.Instance.CanRemoveReply(CurrentUser, Reply))
            {
                return;
            }

            ForumHandler.Instance.RemoveReply(Reply);

            // Reloading the same URL renders the list without the removed reply, and
            // Response.Redirect ends the current response.
            Response.Redirect(Request.RawUrl);
        }
    }
}
