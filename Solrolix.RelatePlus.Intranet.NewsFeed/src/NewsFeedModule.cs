using System;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer.Common;
using EPiServer.Common.Cache;
using EPiServer.Common.Comments;
using EPiServer.Common.Content;
using EPiServer.Common.Data;
using EPiServer.Common.Extensions;
using EPiServer.Common.Framework;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Blog;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.NewsFeed;
using EPiServer.Configuration;
using EPiServer.Core;
using EPiServer.Framework;
using EPiServer.Web.Hosting;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
	[ModuleDependency(typeof(InitializationModule))]	
	public class NewsFeedModule : IInitializableModule
	{
		public void Initialize(EPiServer.Framework.Initialization.InitializationEngine context)
		{
            // Handlers are attached once at startup and never detached, since Uninitialize does
            // nothing.
            ImageManager.ImageUploaded += new EPiServerCommonEventHandler(ImageManager_ImageUploaded);
            
            CalendarHandler.Instance.EventAdded += new EPiServerCommonEventHandler(Instance_EventAdded);

            ForumHandler.Instance.TopicAdded += new EPiServerCommonEventHandler(Instance_TopicAdded);
            ForumHandler.Instance.ReplyAdded += new EPiServerCommonEventHandler(Instance_ReplyAdded);

            BlogHandler.Instance.EntryAdded += new EPiServerCommonEventHandler(Instance_EntryAdded);

            CommentHandler.Instance.CommentAdded += new EPiServerCommonEventHandler(Instance_CommentAdded);

            ClubHandler.Instance.MembershipAdded += new EPiServerCommonEventHandler(Instance_MembershipAdded);

            FrameworkFactoryBase.EntityAdded += new EntityEventHandler(FrameworkFactoryBase_EntityAdded);

            // Event listeners
            NewsFeedHandler.Instance.StoryPublished += new EPiServerCommonEventHandler(Instance_StoryPublished);
		}


        /// <summary>
        /// Handles the ImageUploaded event of the ImageManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void ImageManager_ImageUploaded(string sender, EPiServerCommonEventArgs e)
        {
            var image = e.Object as Image;
            if (image == null)
                return;
            
            PublishNewsFeedStory(NewsFeedActions.ImageAdded, image);
        }


        /// <summary>
        /// Handles the EventAdded event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_EventAdded(string sender, EPiServerCommonEventArgs e)
        {
            var ev = e.Object as Event;
            if (ev == null)
                return;
            
            PublishNewsFeedStory(NewsFeedActions.EventAdded, ev);
        }

        /// <summary>
        /// Handles the TopicAdded event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_TopicAdded(string sender, EPiServerCommonEventArgs e)
        {
            var topic = e.Object as Topic;
            if (topic == null)
                return;
            
            PublishNewsFeedStory(NewsFeedActions.TopicAdded, topic);
        }

        /// <summary>
        /// Handles the ReplyAdded event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_ReplyAdded(string sender, EPiServerCommonEventArgs e)
        {
            var reply = e.Object as Reply;
            if (reply == null || reply.Topic == null)
                return;

            var entities = new List<IEntity>();

            // The first target is the reply's club or the default target; the topic author's user
            // is added as a second target so the topic owner sees the reply.
            entities.Add(ResolveTarget(reply));

            var author = (UserAuthor)reply.Topic.Author;
            IUser user = author.User;

            entities.Add(user);

            // The reply's own author is the actor, and the reply is attached ahead of its topic.
            PublishNewsFeedStory(NewsFeedActions.TopicReplyAdded, entities, (UserAuthor)reply.Author, reply, reply.Topic);
        }

        /// <summary>
        /// Handles the EntryAdded event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_EntryAdded(string sender, EPiServerCommonEventArgs e)
        {
            var entry = e.Object as Entry;
            if (entry == null || entry.Blog == null)
                return;

            var author = (UserAuthor)entry.Author;
            NewsFeedAction action = null;
            // Status messages are blog entries in a blog flagged with this attribute; an empty
            // status is dropped and nothing is published.
            if (entry.Blog.GetAttributeValue<bool>("IsStatusMessageBlog"))
            {
                action = NewsFeedActions.StatusUpdated;
                if (string.IsNullOrEmpty(entry.Body))
                    return;
            }
            else
                action = NewsFeedActions.BlogEntryAdded;

            var entities = new List<IEntity>();

            // The default target is always included, and the owning club is added on top when
            // there is one, so club entries reach both audiences.
            entities.Add(NewsFeedManager.Instance.GetDefaultTarget());

            var club = ClubContextManager.Instance.GetClubOwner(entry);

            if (club != null)
                entities.Add(club);

            PublishNewsFeedStory(action, entities, author, entry);
        }

        /// <summary>
        /// Handles the CommentAdded event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_CommentAdded(string sender, EPiServerCommonEventArgs e)
        {
            var comment = e.Object as IComment;
            // GetEntity is checked here and called again below, so a null result at either call
            // ends or breaks handling.
            if (comment == null || comment.CommentedEntity == null || comment.CommentedEntity.GetEntity() == null)
                return;

            var author = (UserAuthor)((IContent)comment).Author;
            
            var commentedEntity = comment.CommentedEntity.GetEntity();

            var entities = new List<IEntity>();

            entities.Add(NewsFeedManager.Instance.GetDefaultTarget());

            var club = ClubContextManager.Instance.GetClubOwner(commentedEntity);
            if (club != null)
                entities.Add(club);           
            
            // Only commented content with a user author gets that user as an extra target;
            // other entities get only the default and club targets.
            if (commentedEntity is IContent && ((IContent)commentedEntity).Author is UserAuthor)
            {
                var content = (IContent)commentedEntity;
                var user = ((UserAuthor)content.Author).User;
                entities.Add(user);
            }

            // The comment is attached first and the commented entity second.
            PublishNewsFeedStory(NewsFeedActions.CommentAdded, entities, author, comment, commentedEntity);
        }

        /// <summary>
        /// Handles the MembershipAdded event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_MembershipAdded(string sender, EPiServerCommonEventArgs e)
        {
            var membership = e.Object as Membership;
            // Only plain member memberships produce a story; other membership types are ignored.
            if (membership == null || membership.User == null || membership.Club == null || membership.MembershipType != MembershipType.Member)
                return;

            PublishNewsFeedStory(NewsFeedActions.ClubMembershipAdded, membership.Club, new UserAuthor(membership.User), membership);

            //Automatically subscribe to the club
            SubscribedFiltersManager.Instance.AddSubscribedFilter(membership.User, new[] { new ClubFilter(membership.Club) });
        }

        /// <summary>
        /// Handles the EntityAdded event of the FrameworkFactoryBase control.
        /// </summary>
        /// <param name="args">The <see cref="EPiServer.Common.IEntityEventArgs"/> instance containing the event data.</param>
        private void FrameworkFactoryBase_EntityAdded(IEntityEventArgs args)
        {
            // This event fires for every added entity; only documents and editorial pages are
            // turned into stories here.
            if (args.Entity is VersioningFileCommunityEntity)
            {
                var fileEntity = (VersioningFileCommunityEntity)args.Entity;
                var file = DocumentManager.Instance.GetFile(fileEntity);
                var club = ClubContextManager.Instance.GetClubOwner(file);
                // A club owner wins; otherwise the story goes to the default target.
                var target = (IEntity)club ?? NewsFeedManager.Instance.GetDefaultTarget();
                var author = (UserAuthor)DocumentManager.Instance.GetUploader(file);

                PublishNewsFeedStory(NewsFeedActions.DocumentAdded, target, author, fileEntity);
            }
            else if (args.Entity is PageDataCommunityEntity)
            {
                var pageEntity = (PageDataCommunityEntity)args.Entity;
                var page = EditorialManager.Instance.GetPage(pageEntity);
                var club = ClubContextManager.Instance.GetClubOwner(page);
                var target = (IEntity)club ?? NewsFeedManager.Instance.GetDefaultTarget();
                var author = (UserAuthor)EditorialManager.Instance.GetCreator(page);

                PublishNewsFeedStory(NewsFeedActions.EditorialPageAdded, target, author, pageEntity);
            }
        }

        /// <summary>
        /// Publishes a news feed story.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="attachments">The attachments.</param>
        private void PublishNewsFeedStory(NewsFeedAction action, params IContent[] attachments)
        {
            // The author of the first attachment becomes the actor; at least one attachment is
            // required or First throws, and the cast fails if that author is not a UserAuthor.
            var author = (UserAuthor)attachments.First().Author;
            // The cast only reinterprets the array, since every IContent here is also an IEntity.
            PublishNewsFeedStory(action, author, (IEntity[])attachments);
        }

        /// <summary>
        /// Publishes a news feed story.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="actor">The actor.</param>
        /// <param name="attachments">The attachments.</param>
        private void PublishNewsFeedStory(NewsFeedAction action, UserAuthor actor, params IEntity[] attachments)
        {
            // Only the first attachment decides the target, so callers put the primary item first.
            var target = ResolveTarget(attachments.First());
            PublishNewsFeedStory(action, new List<IEntity> {target}, actor, attachments);
        }

        /// <summary>
        /// Publishes a news feed story.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="target">The target.</param>
        /// <param name="actor">The actor.</param>
        /// <param name="attachments">The attachments.</param>
        private void PublishNewsFeedStory(NewsFeedAction action, IEntity target, UserAuthor actor, params IEntity[] attachments)
        {
            PublishNewsFeedStory(action, new List<IEntity>() { target }, actor, attachments);
        }

        /// <summary>
        /// Publishes a news feed story.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="targets">The targets.</param>
        /// <param name="actor">The actor.</param>
        /// <param name="attachments">The attachments.</param>
        private void PublishNewsFeedStory(NewsFeedAction action, IEnumerable<IEntity> targets, UserAuthor actor, params IEntity[] attachments)
        {
            var story = new NewsFeedStory(action, actor, new EntityCollection(attachments), targets.FirstOrDefault());
            // The constructor seeds the story with the first target; clearing and re-adding makes
            // the given list the whole target set, in order, with no duplicate of the first. An
            // empty list leaves the story with no targets.
            story.Targets.Clear();

            targets.ToList().ForEach(t => story.Targets.Add(t));

            // The stored story returned by AddStory is the one published, so the mini feed
            // receives the persisted instance rather than the unsaved one.
            story = NewsFeedHandler.Instance.AddStory(story);

            // Every story is also published to the actor's own local feed, created on first use,
            // so actor must carry a user.
            var userMiniFeed = GetOrCreateUserMiniFeed(actor.User);
            NewsFeedHandler.Instance.PublishStory(userMiniFeed, story);
        }

        /// <summary>
        /// Resolves the target entity for a news feed story attachment.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private IEntity ResolveTarget(IEntity entity)
        {
            var club = ClubContextManager.Instance.GetClubOwner(entity);
            return club ?? NewsFeedManager.Instance.GetDefaultTarget();
        }

        /// <summary>
        /// Fetches the or create user mini feed.
        /// </summary>
        /// <param name="user">The user.</param>
        private EPiServer.Community.NewsFeed.NewsFeed GetOrCreateUserMiniFeed(IUser user)
        {
            // Looks up the user's local feed and adds one only when none exists, so each user has
            // a single mini feed.
            var userMiniFeed = NewsFeedHandler.Instance.GetNewsFeedByUser(user, NewsFeedType.Local);
            if (userMiniFeed == null)
            {
                userMiniFeed = new EPiServer.Community.NewsFeed.NewsFeed(NewsFeedType.Local, user);
                userMiniFeed = NewsFeedHandler.Instance.AddNewsFeed(userMiniFeed);
            }

            return userMiniFeed;
        }

        #region IInitializableModule Members

        public void Preload(string[] parameters)
        {
        }

        public void Uninitialize(EPiServer.Framework.Initialization.InitializationEngine context)
        {
        }

        #endregion


        /// <summary>
        /// Handles the StoryPublished event of the Instance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EPiServer.Common.EPiServerCommonEventArgs"/> instance containing the event data.</param>
        private void Instance_StoryPublished(string sender, EPiServerCommonEventArgs e)
        {
            NewsFeedStory story = e.Object as NewsFeedStory;
            if (story == null)
                return;

            // The cache is cleared before mail is sent so a mail failure cannot leave the feed
            // stale.
            NewsFeedManager.Instance.ClearNewsFeedCache(story);

            // Any failure while sending subscription mail is swallowed, so publishing never fails
            // because of e-mail.
            try
            {
                SubscribedFiltersManager.Instance.SendSubscriptionUpdateMail(story);
            }
            catch (Exception)
            {

            }
        }
	}
}
