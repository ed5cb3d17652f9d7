/*
 * Serves an RSS 2.0 feed of news-feed stories for a user named by the "guid" query-string value,
 * not by the login session. ProcessRequest resolves that user through TryGetUser and answers 401
 * when none is found. Otherwise it asks NewsFeedFilteringManager for stories, passing 1 and 100 as
 * paging arguments, and hands them to BuildSyndicationItems. That method fetches each story's
 * attachment by action type and turns it into a SyndicationItem, through library extension methods
 * or the two private ToSyndicationItem overloads. It then rewrites the title, adds the owning club
 * and stamps the story's action date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Web;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Events;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using EPiServer;
using EPiServer.Common;
using EPiServer.Common.Comments;
using EPiServer.Common.Cultures;
using EPiServer.Common.Data;
using EPiServer.Common.Security;
using EPiServer.Common.Syndication;
using EPiServer.Community.Blog;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.NewsFeed;
using Image = EPiServer.Community.ImageGallery.Image;

// Ignore Spelling: rss ashx

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Handlers
{
	/// <summary>
	///     A <c>HttpHandler</c> that serves the RSS feed.
	/// </summary>
	public class Feed : IHttpHandler
	{
		/// <summary>
		///     Gets a value indicating whether the implementing <c>IHttpHandler</c> instance is reusable.
		/// </summary>
		/// <value><c>true</c> if the instance is reusable; otherwise, <c>false</c>.</value>
		public bool IsReusable
		{
			// The handler keeps no fields, and returning false makes ASP.NET create a new instance
			// for each request.
			get { return false; }
		}

		/// <summary>
		///     Processes the HTTP request.
		/// </summary>
		/// <param name="context">The <c>HttpContext</c> of the current request.</param>
		public void ProcessRequest(HttpContext context)
		{
			IUser user;

			// Identity comes only from the guid in the query string, so the feed URL itself acts
			// as the credential.
			if (!TryGetUser(out user, context))
			{
				// Without this, forms authentication would turn the 401 into a redirect to the login page.
				context.Response.SuppressFormsAuthenticationRedirect = true;
				context.Response.StatusCode = 401;
				// Response.End stops the response here, and the return keeps the feed code below
				// from running if End ever returns normally.
				context.Response.End();
				return;
			}

			int totalCount;
			var manager = new NewsFeedFilteringManager();
			// Cast throws InvalidCastException for any item that is not a NewsFeedStory, and that
			// would surface when BuildSyndicationItems enumerates the sequence.
			IEnumerable<NewsFeedStory> filteredItems = manager.GetFilteredItems(null, user, 1, 100, out totalCount).Cast<NewsFeedStory>();

			var feed = new SyndicationFeed();
			feed.Title = new TextSyndicationContent("Intranet");
			// BuildSyndicationItems returns a finished list, so every attachment lookup runs
			// before any XML is written.
			feed.Items = BuildSyndicationItems(filteredItems);

			Rss20FeedFormatter formatter = feed.GetRss20Formatter();
			context.Response.ContentType = "application/rss+xml";

			// Disposing the XmlWriter flushes it, and without that the end of the feed might never
			// reach the output stream.
			using(var writer = System.Xml.XmlWriter.Create( context.Response.OutputStream))
			{
				formatter.WriteTo(writer);
			}
		}

		/// <summary>
		/// Maps each story to at most one item. The action decides which attachment type is read
		/// and how the title is shaped. Unknown actions, and attachments that are missing or fail
		/// their status checks, leave the item null, and the story is dropped. This means the feed
		/// can hold fewer items than the manager returned.
		/// </summary>
		private IEnumerable<SyndicationItem> BuildSyndicationItems(IEnumerable<NewsFeedStory> stories)
		{
			var items = new List<SyndicationItem>();

			foreach (NewsFeedStory story in stories)
			{

				// Both stay null unless a branch succeeds, and club stays null for status updates,
				// so those never get a club prefix.
				SyndicationItem syndicationItem = null;
				Club club = null;

				if (story.Action == NewsFeedActions.BlogEntryAdded)
				{
					// Only the first attachment of the requested type is used, and any further
					// ones are ignored.
					Entry attachment = NewsFeedManager.Instance.GetAttachmentOfType<Entry>(story).FirstOrDefault();

					if (attachment != null && attachment.Status == EntityStatus.Active)
					{
						syndicationItem = attachment.ToSyndicationItem();

						// Edit titles --> "Entry added: ..." instead of just "..."
						syndicationItem.Title = Prefix(syndicationItem.Title, "Entry added: ");

						club = ClubContextManager.Instance.GetClubOwner(attachment);
					}
				}
				else if (story.Action == NewsFeedActions.ClubMembershipAdded)
				{
					Membership attachment = NewsFeedManager.Instance.GetAttachmentOfType<Membership>(story).FirstOrDefault();

					if (attachment != null && attachment.MembershipType == MembershipType.Active)
					{
						syndicationItem = ToSyndicationItem(attachment);
						club = attachment.Club;
					}
				}
				else if (story.Action == NewsFeedActions.CommentAdded)
				{
					IComment attachment = NewsFeedManager.Instance.GetAttachmentOfType<IComment>(story).FirstOrDefault();

					if (attachment != null && IsValidComment(attachment))
					{
						// IsValidComment has already ensured this entity is non-null and is either
						// IContent or PageDataCommunityEntity, so one of the two branches below
						// applies.
						IEntity attachedTo = attachment.CommentedEntity.GetEntity();

						// Stays empty when the editorial page cannot be found, which gives the
						// title "Comment on “”".
						string commentOn = String.Empty;

						if (attachedTo is EPiServer.Common.Content.IContent)
						{
							commentOn = ((EPiServer.Common.Content.IContent)attachedTo).Header;
						}
						else if (attachedTo is PageDataCommunityEntity)
						{
							var page = EditorialManager.Instance.GetPage((PageDataCommunityEntity)attachedTo);

							if (page != null)
							{
								commentOn = EditorialManager.Instance.GetDisplayName(page);
							}
						}

						// The explicit cast throws InvalidCastException if the comment does not
						// implement ISyndicatable.
						syndicationItem = ((ISyndicatable)attachment).ToSyndicationItem();

						// Edit titles to "Comment on “{page.Header}”"
						syndicationItem.Title = new TextSyndicationContent(String.Format("Comment on “{0}”", commentOn));

						// The club is taken from the commented entity, not from the comment
						// itself.
						club = ClubContextManager.Instance.GetClubOwner(attachedTo);
					}
				}
				else if (story.Action == NewsFeedActions.DocumentAdded)
				{
					VersioningFileCommunityEntity attachment = NewsFeedManager.Instance.GetAttachmentOfType<VersioningFileCommunityEntity>(story).FirstOrDefault();

					if (attachment != null)
					{
						// A document is listed only while DocumentManager can still resolve its
						// file, and the club owner comes from that file.
						EPiServer.Web.Hosting.VersioningFile file = DocumentManager.Instance.GetFile(attachment);

						if (file != null)
						{
							syndicationItem = attachment.ToSyndicationItem();

							club = ClubContextManager.Instance.GetClubOwner(file);
						}
					}
				}
				else if (story.Action == NewsFeedActions.EditorialPageAdded)
				{
					PageDataCommunityEntity attachment = NewsFeedManager.Instance.GetAttachmentOfType<PageDataCommunityEntity>(story).FirstOrDefault();

					if (attachment != null)
					{
						// An editorial page is listed only while it still resolves, and the club
						// owner comes from the resolved page.
						var page = EditorialManager.Instance.GetPage(attachment);

						if (page != null)
						{
							syndicationItem = attachment.ToSyndicationItem();

							club = ClubContextManager.Instance.GetClubOwner(page);
						}
					}
				}
				else if (story.Action == NewsFeedActions.EventAdded)
				{
					Event attachment = NewsFeedManager.Instance.GetAttachmentOfType<Event>(story).FirstOrDefault();

					if (attachment != null && attachment.Status == EntityStatus.Active)
					{
						// Uses the private overload below, which builds an XHTML body with dates,
						// place and organizer.
						syndicationItem = ToSyndicationItem(attachment);

						club = ClubContextManager.Instance.GetClubOwner(attachment);
					}
				}
				else if (story.Action == NewsFeedActions.ImageAdded)
				{
					Image attachment = NewsFeedManager.Instance.GetAttachmentOfType<Image>(story).FirstOrDefault();

					if (attachment != null && attachment.Status == EntityStatus.Active)
					{
						syndicationItem = attachment.ToSyndicationItem();

						syndicationItem.Title = Prefix(syndicationItem.Title, "Image uploaded: ");

						club = ClubContextManager.Instance.GetClubOwner(attachment);
					}
				}
				else if (story.Action == NewsFeedActions.StatusUpdated)
				{
					// Status updates read an Entry attachment, just like blog entries, but their
					// title shows the author's name, as in "Status update by {name}".
					Entry attachment = NewsFeedManager.Instance.GetAttachmentOfType<Entry>(story).FirstOrDefault();

					if (attachment != null && attachment.Status == EntityStatus.Active)
					{
						syndicationItem = attachment.ToSyndicationItem();

						syndicationItem.Title = new TextSyndicationContent(String.Format("Status update by {0}", attachment.Author.Name));
					}
				}
				else if (story.Action == NewsFeedActions.TopicAdded)
				{
					Topic attachment = NewsFeedManager.Instance.GetAttachmentOfType<Topic>(story).FirstOrDefault();

					if (attachment != null && attachment.Status == EntityStatus.Active)
					{
						syndicationItem = attachment.ToSyndicationItem();

						// Edit titles to "Topic created: {topic.Header}"
						syndicationItem.Title = Prefix(syndicationItem.Title, "Topic created: ");

						club = ClubContextManager.Instance.GetClubOwner(attachment);
					}
				}
				else if (story.Action == NewsFeedActions.TopicReplyAdded)
				{
					Reply attachment = NewsFeedManager.Instance.GetAttachmentOfType<Reply>(story).FirstOrDefault();

					// Both the reply and its topic must be active, so a reply under a removed
					// topic is left out.
					if (attachment != null && attachment.Status == EntityStatus.Active && attachment.Topic != null && attachment.Topic.Status == EntityStatus.Active)
					{
						syndicationItem = attachment.ToSyndicationItem();

						// Edit titles to "Reply added in “{replyTopic.Header}”"
						syndicationItem.Title = new TextSyndicationContent(String.Format("Reply added in “{0}”", attachment.Topic.Header));

						club = ClubContextManager.Instance.GetClubOwner(attachment.Topic);
					}
				}

				// If we created an item, do some clean up
				if (syndicationItem != null)
				{
					// Add club information, if relevant
					if (club != null)
					{
						// The club prefix is added after the type prefix, so it ends up outermost.
						// For example, "Photo" in club "Sales" becomes "[Sales] - Image uploaded:
						// Photo".
						syndicationItem.Title = Prefix(syndicationItem.Title, "[" + club.Header.ToFormatted(false) + "] - ");
					}

					// get the correct date from the newsfeed entry
					syndicationItem.PublishDate = new DateTimeOffset(story.ActionDate);

					// add it to the list
					items.Add(syndicationItem);
				}
			}

			// Return the items
			return items;
		}

		#region Private methods

		/// <summary>
		/// Guid.TryParse fails on a missing or malformed value, and the "as" cast turns a guid of a
		/// non-user entity into null. Both cases produce false and lead to a 401.
		/// </summary>
		private bool TryGetUser(out IUser user, HttpContext context)
		{
			Guid globalId;

			if(Guid.TryParse(context.Request.QueryString["guid"], out globalId))
			{
				user = EntityProviderHandler.Instance.GetEntityReference(globalId).GetEntity() as IUser;
			}
			else
			{
				user = null;
			}

			return user != null;
		}

		/// <summary>
		/// The new content is built from Text alone with the plain-text constructor, so it is plain
		/// text whatever kind the original was.
		/// </summary>
		private TextSyndicationContent Prefix(TextSyndicationContent content, string prefix)
		{
			return new TextSyndicationContent(prefix + content.Text);
		}

		/// <summary>
		/// Determines whether the specified comment is valid, and should be shown in the RSS feed.
		/// </summary>
		/// <param name="comment">The comment being checked.</param>
		/// <returns>
		///   <c>true</c> if the specified comment is valid; otherwise, <c>false</c>.
		/// </returns>
		private bool IsValidComment(IComment comment)
		{
			// The type test must match the two branches of the CommentAdded case, because comments
			// on any other entity type are left out of the feed.
			return comment != null
					&& comment.Status == EntityStatus.Active
					&& comment.CommentedEntity != null
					&& comment.CommentedEntity.GetEntity() != null
					&& (comment.CommentedEntity.GetEntity() is EPiServer.Common.Content.IContent || comment.CommentedEntity.GetEntity() is PageDataCommunityEntity);
		}

		#endregion


		#region BuilderExtensions

		/// <summary>
		/// Builds the title, for example "Event created: Party on {long start date}", and an XHTML
		/// body of paragraphs. The item is linked to the event's view page.
		/// </summary>
		private static SyndicationItem ToSyndicationItem(Event evt)
		{
			var titleContent = String.Format("Event created: {0} on {1}", evt.Header, evt.StartDate.ToFormatted(DateFormat.NormalLongDate));

			var contentString = String.Empty;
			var sb = new System.Text.StringBuilder();

			// Fragment conformance without a declaration allows several top-level p elements, so
			// the result can be embedded as XHTML content.
			var writer = System.Xml.XmlWriter.Create(sb, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = System.Xml.ConformanceLevel.Fragment });
			try 
			{
				var dateFormat = DateFormat.NormalLongDateTime;
				// A start at exactly 00:00 is treated as all-day, so start and end show only the
				// date. A start at 09:30 shows the date and time for both.
				if (evt.StartDate.Hour == 0 && evt.StartDate.Minute == 0) dateFormat =  DateFormat.NormalLongDate;

				writer.WriteStartElement("p");
				writer.WriteStartElement("strong");
				writer.WriteString("Starts: ");
				writer.WriteFullEndElement();
				writer.WriteString(evt.StartDate.ToFormatted(dateFormat));
				writer.WriteFullEndElement();
				// The Ends paragraph is written only when the end differs from the start, with the
				// time of day included in the comparison.
				if (evt.EndDate != evt.StartDate)
				{
					writer.WriteStartElement("p");
					writer.WriteStartElement("strong");
					writer.WriteString("Ends: ");
					writer.WriteFullEndElement();
					writer.WriteString(evt.EndDate.ToFormatted(dateFormat));
					writer.WriteFullEndElement();
				}
				if (!string.IsNullOrWhiteSpace(evt.Place))
				{
					writer.WriteStartElement("p");
					writer.WriteStartElement("strong");
					writer.WriteString("Location: ");
					writer.WriteFullEndElement();
					writer.WriteString(evt.Place);
					writer.WriteFullEndElement();
				}
				if(!string.IsNullOrWhiteSpace(evt.ArrangerName))
				{
					writer.WriteStartElement("p");
					writer.WriteStartElement("strong");
					writer.WriteString("Organizer: ");
					writer.WriteFullEndElement();
					writer.WriteString(evt.ArrangerName);
					writer.WriteFullEndElement();
				}
				writer.WriteStartElement("p");
				// WriteString escapes markup, so any tags in Body appear as text rather than as
				// HTML.
				writer.WriteString(evt.Body);
				writer.WriteFullEndElement();

			}
			finally 
			{ 
				// Disposing flushes the writer into sb, and this must happen before sb.ToString
				// reads the fragment.
				if (writer != null) writer.Dispose();
			}

			contentString = sb.ToString();

			// The last-updated time is the later of Created and Modified, for example Modified
			// when the event was edited after creation. PublishDate is set later from the story.
			var item = new SyndicationItem(titleContent,
										new TextSyndicationContent(contentString, TextSyndicationContentKind.XHtml),
										SyndicationHandler.Instance.GetViewModeUri(evt),
										evt.UniqueID.ToString(),
										new DateTimeOffset(evt
												.Created > evt.Modified ?
													evt.Created :
													evt.Modified));

			if (evt.Author != null)
			{
				item.Authors.Add(evt.Author.ToSyndicationPerson());
			}

			return item;
		}

		/// <summary>
		/// The title reads "{alias} is now a member of {club header}", the content is empty, the
		/// link points to the club, the time is MemberSince, and the new member is the author.
		/// </summary>
		private static SyndicationItem ToSyndicationItem(Membership membership)
		{
			var titleContent = membership.User.Alias + " is now a member of " + membership.Club.Header;
			var contentString = string.Empty;

			return new SyndicationItem(titleContent,
										new TextSyndicationContent(contentString),
										SyndicationHandler.Instance.GetViewModeUri(membership.Club),
										membership.UniqueID.ToString(),
										new DateTimeOffset(membership.MemberSince))
			{
				Authors = { new UserAuthor(membership.User).ToSyndicationPerson() }
			};
		}

		#endregion
	}
}
