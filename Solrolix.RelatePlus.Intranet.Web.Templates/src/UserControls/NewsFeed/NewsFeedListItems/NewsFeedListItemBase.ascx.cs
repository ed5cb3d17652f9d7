using System.Linq;
using System.Web;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using EPiServer.Community.NewsFeed;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
	/// <summary>
	/// Base for news feed list entries. Story must be set before the members that read it are used.
	/// </summary>
	public abstract class NewsFeedListItemBase : RelatePlusUserControlBase<NewsFeedItemGlobalization>
	{
		/// <summary>
		/// Gets or sets the story to display.
		/// </summary>
		/// <value>
		/// The story.
		/// </value>
		public NewsFeedStory Story { get; set; }

		/// <summary>
		/// Gets the club for the story.
		/// </summary>
		/// <value>
		/// The club.
		/// </value>
		public virtual Club Club
		{
			get
			{
				if(Story == null)
					return null;
				else
					return Story.Targets.OfType<Club>().FirstOrDefault();
			}
		}

		/// <summary>
		/// Determines whether the specified story is valid.
		/// </summary>
		/// <typeparam name="TAttachment">The type of the attachment.</typeparam>
		/// <returns>
		///   <c>true</c> if the specified story is valid; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool IsValidStory<TAttachment>() where TAttachment : class, IEntity
		{
			// A story that is not active is invalid even when it has an attachment of the
			// requested type.
			if (Story == null || Story.Status != EntityStatus.Active) return false;

			return NewsFeedManager.Instance.GetAttachmentOfType<TAttachment>(Story).Any();
		}

		/// <summary>
		/// Builds the link.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <param name="linkText">The link text.</param>
		/// <param name="addQuotes">if set to <c>true</c> add quotes.</param>
		protected virtual string BuildLink(IEntity entity, string linkText, bool addQuotes = false)
		{
			string url = entity.GetUrl();
			return BuildLink(url, linkText, addQuotes);
		}

		/// <summary>
		/// Builds the link.
		/// </summary>
		/// <param name="url">The URL.</param>
		/// <param name="linkText">The link text.</param>
		/// <param name="addQuotes">if set to <c>true</c> add quotes.</param>
		protected virtual string BuildLink(string url, string linkText, bool addQuotes = false)
		{
			// Quotes are added before encoding, so they end up inside the link text.
			if (addQuotes) linkText = "“" + linkText + "”";

			// The URL is attribute-encoded and the text HTML-encoded, so linkText must be plain
			// text; any markup in it shows literally.
			return string.Format( "<a href=\"{0}\">{1}</a>", HttpUtility.HtmlAttributeEncode(url), HttpUtility.HtmlEncode(linkText) );
		}

		/// <summary>
		///     Get the user who triggered the current story.
		/// </summary>
		public IUser ActorUser
		{
			get
			{
				// Get the author of the NewsFeed story
				NewsFeedStoryActor actor = Story.Actors.FirstOrDefault();

				IUser user = null;

				// Null when the author is not a UserAuthor or has no user.
				if (actor.Author is UserAuthor && ((UserAuthor)actor.Author).User != null)
				{
					user = ((UserAuthor)actor.Author).User;
				}

				// Return the ActorUser
				return user;
			}
		}

		/// <summary>
		/// Gets the actor link.
		/// </summary>
		/// <param name="actor">The actor.</param>
		protected virtual string GetActorLink(NewsFeedStoryActor actor)
		{
			if (actor.Author is UserAuthor && ((UserAuthor)actor.Author).User != null)
			{
				IUser actingUser = ((UserAuthor)actor.Author).User;
				return BuildLink(actingUser, actingUser.GetDisplayName(true));
			}
			// Authors without a user get their encoded name as plain text instead of a link.
			return HttpUtility.HtmlEncode(actor.Author.Name);
		}
	}
}
