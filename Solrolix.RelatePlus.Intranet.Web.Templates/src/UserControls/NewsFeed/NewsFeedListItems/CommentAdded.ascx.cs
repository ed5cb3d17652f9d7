/*
 * News feed item for a story about an added comment. DataBind hides the item unless the story is a
 * valid IComment story whose commented entity resolves. It then fills the action line and the
 * comment body. The action line links the actor and the commented entity, and adds a club link
 * when the story has a club.
 */
using System.Linq;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Editorial;

using System.Web.UI.WebControls;
using EPiServer.Common;
using EPiServer.Common.Comments;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using EPiServer;
using EPiServer.Common.Content;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
	/// <summary>
	/// UserControl for NewsStory about adding comments
	/// </summary>
	public class CommentAdded : NewsFeedListItemBase
	{
		protected Literal literalAction;
		protected Literal literalContent;

		public override void DataBind()
		{
			if (!IsValidStory<IComment>() || CommentedEntity == null)
			{
				Visible = false;
				return;
			}

			Visible = true;
			literalAction.Text = GetActionText();
			literalContent.Text = GetContentText();
		}

		/// <summary>
		/// Gets the action text, HTML formatted.
		/// </summary>
		public string GetActionText()
		{
			if (!IsValidStory<IComment>() || CommentedEntity == null)
			{
				return null;
			}

			var actorString = BuildLink(ActorUser, ActorUser.GetDisplayName(true));
			var entityString = BuildEntityLink(CommentedEntity);

			// CommentAdded takes the actor link as {0} and the entity link as {1}. CommentInClub
			// takes the club link and is appended to it.
			var result = string.Format(Translations.CommentAdded, actorString, entityString);
			if (Club != null)
			{
				var clubString = BuildLink(Club, Club.Header);
				result += string.Format(Translations.CommentInClub, clubString);
			}
			return result;
		}

		private string BuildEntityLink(EPiServer.Common.IEntity commentedEntity)
		{
			// Content entities link with their formatted header, and page-backed entities link to
			// the found CMS page. Any other entity, or a page that is not found, yields null,
			// which string.Format renders as empty text.
			if (commentedEntity is IContent)
			{
				return BuildLink(commentedEntity, ((IContent)commentedEntity).Header.ToFormatted(false), true);
			}

			if (commentedEntity is PageDataCommunityEntity)
			{
				var page = EditorialManager.Instance.GetPage((PageDataCommunityEntity)commentedEntity);
				if (page != null)
				{
					var displayString = EditorialManager.Instance.GetDisplayName(page);
					return BuildLink(page.PageLink.GetUrl(), displayString.ToFormatted(false), true);
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the content text.
		/// </summary>
		public string GetContentText()
		{
			return Comment.Body.ToFormattedHtml(true);
		}

		/// <summary>
		/// Gets the comment.
		/// </summary>
		public IComment Comment
		{
			// Only the first IComment attachment is used; if the story has none, this returns
			// null.
			get { return NewsFeedManager.Instance.GetAttachmentOfType<IComment>(Story).FirstOrDefault(); }
		}

		/// <summary>
		/// Gets the commented entity.
		/// </summary>
		public EPiServer.Common.IEntity CommentedEntity
		{
			get
			{
				var entityRef = Comment.CommentedEntity;
				EPiServer.Common.IEntity entity = null;
				// An empty entity reference is treated like null and yields no entity.
				if (entityRef != null && entityRef != EPiServer.Common.EntityReference.Empty)
				{
					entity = entityRef.GetEntity();
				}
				return entity;
			}
		}
	}
}
