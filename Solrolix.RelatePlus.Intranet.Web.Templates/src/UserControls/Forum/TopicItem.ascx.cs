/*
 * Fills the controls for one forum topic: body, date, author link and thumbnail, the edit, reply
 * and quote links, and a poll when the topic has one. The remove, edit and reply areas are shown
 * only when SecurityManager allows them for the current user. The edit URL and the list URL used
 * after removal both depend on whether the topic belongs to a club. Topic must be set before
 * DataBind, and again before a postback, because the remove handler reads it and this class does
 * not persist it.
 */
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.Forum;
using EPiServer;
using System;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
	public partial class TopicItem : RelatePlusUserControlBase<TopicItemGlobalization>
	{
		#region Properties

		public Topic Topic { get; set; }

		#endregion

		#region Public methods

		public override void DataBind()
		{
			// Without a Topic nothing is bound, so every placeholder keeps its markup default.
			if (Topic == null) { return; }

			InitControls(Topic);
		}

		#endregion

		#region Private methods

		private void InitControls(Topic topic)
		{
			literalTopicBody.Text = topic.Body.ToFormattedHtml();
			literalDateAgo.Text = topic.Created.ToFormatted();

			var user = topic.Author.User;

			hyperLinkAuthor.Text = user.GetDisplayName(true).ToFormatted();
			hyperLinkAuthor.NavigateUrl = user.GetUrl();
			imageAuthor.ImageUrl = user.GetProfileImageUrl(ImageSizes.ProfileThumbnailTiny);

			// The edit link text and URL are always filled, but it is only shown when the edit
			// check below makes placeholderEdit visible.
			hyperLinkEdit.Text = Translations.EditButton;
			hyperLinkEdit.NavigateUrl = GetEditUrl(topic);

			hyperLinkReply.Text = Translations.ReplyButton;

			hyperLinkQuote.Text = Translations.QuoteButton;
			// Quote points to an in-page anchor through the raw href attribute instead of
			// NavigateUrl; reply gets only its text here.
			hyperLinkQuote.Attributes["href"] = "#forum-reply";

			if (topic.Poll != null)
			{
				poll.Visible = true;
				poll.SelectedPoll = topic.Poll;
				poll.DataBind();
			}

			if (SecurityManager.Instance.CanRemoveTopic(CurrentUser, topic))
			{
				placeHolderRemove.Visible = true;
				linkButtonRemove.Text = Translations.RemoveButton;
				MakeConfirmable(linkButtonRemove);
			}

			if (SecurityManager.Instance.CanEditTopic(CurrentUser, topic))
			{
				placeHolderEdit.Visible = true;
			}

			if (SecurityManager.Instance.CanReplyToTopic(CurrentUser, topic))
			{
				placeHolderReply.Visible = true;
			}
		}

		private void MakeConfirmable(System.Web.UI.WebControls.LinkButton linkButton)
		{
			// The leading space appends the class and keeps any existing classes; the confirmation
			// text goes in the rel attribute.
			linkButton.CssClass += " confirmable";
			linkButton.Attributes["rel"] = Translations.Confirm;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Club topics get the club's own edit URL. Other topics get the global edit page URL with
		/// the topic added as a selected entity.
		/// </summary>
		private string GetEditUrl(Topic topic)
		{
			string url;

			var clubOwner = ClubContextManager.Instance.GetClubOwner(topic);

			if (clubOwner != null)
			{
				url = ClubUrlUtility.GetClubForumTopicEditUrl(topic, clubOwner);
			}
			else
			{
				url = Settings.EditForumTopicPage.GetUrl();
				url = SelectedEntities.AddEntityToUrl(topic, url);
			}
			
			return url;
		}

		private string GetTopicListUrl(Topic topic)
		{
			var clubOwner = ClubContextManager.Instance.GetClubOwner(topic);

			if (clubOwner != null)
			{
				return ClubUrlUtility.GetClubForumUrl(clubOwner);
			}

			return Settings.ForumListTopics.GetUrl();
		}

		protected void linkButtonRemove_Click(object sender, System.EventArgs e)
		{
			// Permission is checked again when the click is handled, not only when the button is
			// rendered.
			if (!SecurityManager.Instance.CanRemoveTopic(CurrentUser, Topic))
			{
				return;
			}

			// The list URL is resolved before removal, while the topic's club owner can still be
			// looked up from it.
			var topicListUrl = GetTopicListUrl(Topic);

			ForumHandler.Instance.RemoveTopic(Topic);

			Response.Redirect(topicListUrl);
		}

		#endregion
	}
}
