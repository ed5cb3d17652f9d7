using System.Security.Principal;
using System.Web;
using EPiServer.Common.Comments;
using EPiServer.Common.Owner;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;
using EPiServer.Community.Blog.Security;
using EPiServer.Community.Calendar.Security;
using EPiServer.Community.Club;
using EPiServer.Community.Club.Security;
using EPiServer.Community.Forum;
using EPiServer.Community.Forum.Security;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.ImageGallery.Security;
using EPiServer.Community.Security;
using EPiServer.Community;
using EPiServer.Common;
using EPiServer.Community.Calendar;
using Solrolix.RelatePlus.Intranet.Editorial;
using EPiServer.Web.Hosting;
using EPiServer.Core;
using EPiServer.Security;
using System;
using System.Linq;

namespace Solrolix.RelatePlus.Intranet.Framework.Security
{
    /// <summary>
    /// Helper class that checks access rights of users for various community stuff (forum topics, calendar events etc.).
    /// </summary>
	public class SecurityManager
    {
        //---------------------------- PROPERITES -----------------------------------

        private static SecurityManager _instance = new SecurityManager();
        /// <summary>
        /// Retusn an instance of the current SecurityManager to perform security checks.
        /// </summary>
        public static SecurityManager Instance
        {
            // The single instance is created when the class is first used. Every method works
            // through static handler instances, so sharing one instance adds no per-user state.
            get { return _instance; }
        }

        //---------------------------- Image gallery -----------------------------------


        /// <summary>
        /// Checks if the user has permission to upload images.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="imageGallery">The image gallery where the file should be uploaded.</param>
        public bool CanUploadImages(IUser user, ImageGallery imageGallery)
        {
            // Uploading checks the Upload right on the gallery itself, not on any image.
            var accessRights = new ImageGalleryAccessRights
            {
                Upload = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(imageGallery, user, accessRights);
        }

        /// <summary>
        /// Checks if the user can edit/update the image.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="image">The image to check edit permissions for.</param>
        public bool CanEditImage(IUser user, Image image)
        {
            var accessRights = new ImageAccessRights
            {
                Modify = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(image, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has view permission on the image.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="image">The image to check view permissions for.</param>
        public bool CanViewImage(IUser user, Image image)
        {
            var accessRights = new ImageAccessRights
            {
                Read = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(image, user, accessRights);
        }

        /// <summary>
        /// Checks if the user can remove the image.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="image">The image to check remove permissions for.</param>
        public bool CanRemoveImage(IUser user, Image image)
        {
            var accessRights = new ImageAccessRights
            {
                Remove = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(image, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to view the images in an image gallery.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="gallery">The image gallery to check permissions for.</param>
        public bool CanViewImages(IUser user, ImageGallery gallery)
        {
            var accessRights = new ImageGalleryAccessRights
            {
                Read = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(gallery, user, accessRights);
        }

        //---------------------------- End Image gallery -----------------------------------

        #region Community Calendar

        /// <summary>
        /// Checks if the user has permission to remove the event.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="evt">The event to check remove permissions for.</param>
        public bool CanRemoveEvent(IUser user, Event evt)
        {
            var accessRights = new FrameworkEntityAccessRights
            {
                Remove = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(evt, user, accessRights);
        }

        /// <summary>
        /// Checks if the user can add a new event to the calendar.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="calendar">The calendar to add the event to.</param>
        public bool CanAddEvent(IUser user, Calendar calendar)
        {
            // Adding an event checks CreateEvent on the calendar, not on the event.
            var accessRights = new CalendarAccessRights
            {
                CreateEvent = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(calendar, user, accessRights);
        }

        /// <summary>
        /// Checks if the user can edit this event.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="evt">The event to update.</param>
        public bool CanEditEvent(IUser user, Event evt)
        {
            var accessRights = new FrameworkEntityAccessRights
            {
                Modify = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(evt, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to view this event.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="evt">The event to check view permissions for.</param>
        public bool CanViewEvent(IUser user, Event evt)
        {
            var accessRights = new FrameworkEntityAccessRights
            {
                Read = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(evt, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to view the events in the calendar.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="calendar">The calendar to check view permissions for.</param>
        public bool CanViewEvents(IUser user, Calendar calendar)
        {
            // This reads access on the calendar as a whole, using generic framework rights.
            var accessRights = new FrameworkEntityAccessRights
            {
                Read = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(calendar, user, accessRights);
        }

        #endregion

        //---------------------------- Community BLOG -----------------------------------

        /// <summary>
        /// Checks if the user has permission to add a new entry/blog post.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="blog">The blog to add the entry to.</param>
        public bool CanAddEntry(IUser user, Blog blog)
        {
            // New blog entries are checked against CreateEntry on the blog, not on the entry.
            var accessRights = new BlogAccessRights
            {
                CreateEntry = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(blog, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to edit a blog post.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="entry">The blog entry to edit</param>
        public bool CanEditEntry(IUser user, Entry entry)
        {
            var accessRights = new EntryAccessRights
            {
                Modify = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(entry, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to remove a blog post.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="entry">The blog entry to delete</param>
        public bool CanRemoveEntry(IUser user, Entry entry)
        {
            var accessRights = new EntryAccessRights
            {
                Remove = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(entry, user, accessRights);
        }

        /// <summary>
        /// Checks if the user can view an entry/blog post
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="entry">The blog entry to view</param>
        public bool CanViewEntry(IUser user, Entry entry)
        {
            EntryAccessRights accessRights = new EntryAccessRights();
            accessRights.Read = true;
            return EntitySecurityHandler.Instance.CheckAccess(entry, user, accessRights);
        }

        //---------------------------- End Community BLOG -----------------------------------


        //---------------------------- Community Comment -----------------------------------

        /// <summary>
        /// Checks if the given user has permission to delete the comment.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="comment">The comment to check remove permissions for.</param>
        public bool CanRemoveComment(IUser user, IComment comment)
        {
            // Comments are checked with the generic FrameworkEntityAccessRights Remove flag.
            var accessRights = new FrameworkEntityAccessRights
            {
                Remove = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(comment, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to add a comment to the specified page/entity.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="reference">The reference to the page/entity to add a commnent to.</param>
        public bool CanAddComment(IUser user, EntityReference reference)
        {
            FrameworkEntityAccessRights accessRights = new FrameworkEntityAccessRights
            {
                Comment = true
            };
            // An unresolved reference returns false immediately, so the type checks below never
            // see null.
            IEntity refEntity = reference.GetEntity();
            if (refEntity == null)
            {
                return false;
            }

            // Handling of PageData entity
            if (refEntity is PageDataCommunityEntity)
            {
                var pageDataEntity = refEntity as PageDataCommunityEntity;
                // A page entity only counts as commentable when its page implements
                // ICommunityCommentablePage. Any other page type gives false.
                var commentablePage = EditorialManager.Instance.GetPage(pageDataEntity) as ICommunityCommentablePage;
                if (commentablePage == null) return false;
                
                // For pages, the community access rights in accessRights are not checked. The
                // result depends only on the page's AllowComments flag and Read access.
                // QueryDistinctAccess without a principal checks the current request's user, not
                // the user argument.
                return commentablePage.AllowComments && ((PageData)commentablePage).QueryDistinctAccess(AccessLevel.Read);
            }
            // Normal and default handling
            else if (refEntity is ISecurableEntity)
            {
                // Entities that are neither pages nor ISecurableEntity fall through to false.
                return EntitySecurityHandler.Instance.CheckAccess(refEntity as ISecurableEntity, user, accessRights);
            }

            return false;
        }
        //---------------------------- End Community Comment -----------------------------------
       
        //---------------------------- Community Documents -----------------------------------

        /// <summary>
        /// Checks if the given principal has view permissions on the given folder.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="directory">The folder to check access to.</param>
        public bool CanViewDocuments(IUser user, VersioningDirectory directory)
        {
            // Document checks go through the EPiServer ACL using a principal built from the user
            // name. Unlike the community checks, user is dereferenced here, so it must not be
            // null.
            return directory.ACL.QueryDistinctAccess(GetAsPrincipal(user), AccessLevel.Read);
        }

        /// <summary>
        /// Checks if the given principal can create new documents (upload documents) in the given folder.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="directory">The folder to check create access to.</param>
        public bool CanCreateDocuments(IUser user, VersioningDirectory directory)
        {
            return directory.ACL.QueryDistinctAccess(GetAsPrincipal(user), AccessLevel.Create);
        }

        /// <summary>
        /// Checks if the given principal can edit/update documents in the given directory.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="directory">The folder to check edit access to.</param>
        public bool CanEditDocuments(IUser user, VersioningDirectory directory)
        {
            return directory.ACL.QueryDistinctAccess(GetAsPrincipal(user), AccessLevel.Edit);
        }

        /// <summary>
        /// Checks if the given principal can edit/update the given file.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="file">The file to check edit access to.</param>
        public bool CanEditDocument(IUser user, VersioningFile file)
        {
            // File permission is taken from the parent directory's ACL. If Parent is not a
            // VersioningDirectory, the cast yields null, and that null is passed to
            // CanEditDocuments.
            return CanEditDocuments(user, file.Parent as VersioningDirectory);
        }

        /// <summary>
        /// Checks if the given principal can delete documents from the given directory.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="directory">The folder to check delete access to.</param>
        public bool CanDeleteDocuments(IUser user, VersioningDirectory directory)
        {
            return (directory.ACL.QueryDistinctAccess(GetAsPrincipal(user), AccessLevel.Delete));
        }

        /// <summary>
        /// Checks if the given principal can delete the given file.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="file">The file to check delete access to.</param>
        public bool CanDeleteDocument(IUser user, VersioningFile file)
        {
            // Delete rights for a file come from its parent directory, so all files in one folder
            // share the same delete permission.
            return CanDeleteDocuments(user, file.Parent as VersioningDirectory);
        }

        /// <summary>
        /// Checks if the given principla can categorize documents in the given folder.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="directory">The folder to check categorize access to.</param>
        public bool CanCategorizeDocuments(IUser user, VersioningDirectory directory)
        {
            // Categorizing needs the same Edit access level as editing. Changing CanEditDocuments
            // also changes who may categorize.
            return CanEditDocuments(user, directory);
        }

        /// <summary>
        /// Checks if the given principal can categorize (assign category, add/remove categories) from the given file.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="file">The file to check caegorize access to.</param>
        public bool CanCategorizeDocument(IUser user, VersioningFile file)
        {
            // Categorizing a single file follows the file-edit rule, which in turn uses the parent
            // directory's Edit access.
            return CanEditDocument(user, file);
        }

        //---------------------------- End Community Documents -----------------------------------

        #region  Community Club

        /// <summary>
        /// Checks if the current user has permission to create a new club directly under the given club root.
        /// </summary>
        /// <param name="clubRoot">The page where the club should be created.</param>
        public bool CanCreateClub(PageData clubRoot)
        {
            // No user is passed in. The check runs against the current request's principal on the
            // club root page.
            return clubRoot.QueryDistinctAccess(AccessLevel.Create);
        }

        /// <summary>
        /// Checks if the user has permission to view the given club.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="club">The club to view.</param>
        public bool CanViewClub(IUser user, Club club)
        {
            // Club checks pass the user straight through. The comments on these methods describe
            // null as meaning an anonymous user.
            var accessRights = new ClubAccessRights
            {
                Read = true
            };

            return EntitySecurityHandler.Instance.CheckAccess(club, user, accessRights);
            
        }

        /// <summary>
        /// Checks if the user has permission to edit the given club.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="club">The club to edit.</param>
        public bool CanEditClub(IUser user, Club club)
        {
            var accessRights = new ClubAccessRights
            {
                Modify = true
            };

            return EntitySecurityHandler.Instance.CheckAccess(club, user, accessRights);
            
        }

        /// <summary>
        /// Checks if the user has permission to delete the given club.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="club">The club to delete.</param>
        public bool CanRemoveClub(IUser user, Club club)
        {
            var accessRights = new ClubAccessRights
            {
                Remove = true
            };

            return EntitySecurityHandler.Instance.CheckAccess(club, user, accessRights);
        }

        /// <summary>
        /// Returns the 'Members' group for the given club.
        /// </summary>
        /// <param name="club">The club to get members group for.</param>
        /// <param name="createIfMissing">If true, it will be automatically created.</param>
        /// <returns>IGroup object or null if createIfMissing is false and the group is missing.</returns>
        public IGroup GetClubMembersGroup(Club club, bool createIfMissing = true)
        {
            IGroup membersGroup = null;
            // Looks up the group this club owns under the "MembersGroup" context, the same context
            // assigned further down when a group is created. If the two strings differ, every call
            // would create yet another group for the club.
            EntityReference membersGroupRef = OwnerHandler.Instance.GetOwnedObject(club.ToEntityReference(), "MembersGroup");
            // A missing group may come back either as null or as EntityReference.Empty, so both
            // cases are treated as "no group".
            if (membersGroupRef != null && membersGroupRef != EntityReference.Empty)
            {
                // A reference that points to an entity which is not an IGroup, or no longer
                // exists, leaves membersGroup null. With createIfMissing set, that case also leads
                // to a new group being created.
                membersGroup = membersGroupRef.GetEntity() as IGroup;
            }

            // Group is missing -> create one
            if (membersGroup == null && createIfMissing)
            {
                membersGroup = CommunitySystem.CurrentContext.DefaultSecurity.NewGroup;
                // The name includes the club's UniqueID so that each club's members group has its
                // own name.
                membersGroup.Name = "Club members " + club.UniqueID;

                // Set membership
                int totalItems;
                // Only approved memberships are copied, starting at page 1 with Int32.MaxValue as
                // the page size, so every approved member is read in one call. totalItems is
                // required by the signature but is not used.
                foreach (Membership member in ClubHandler.Instance.GetMembers(club, MembershipApproval.Approved, 1, Int32.MaxValue, out totalItems, new MembershipSortOrder[0]))
                {
                    // This copies the member list once, when the group is created. Members
                    // approved later are not added to the group by this method.
                    membersGroup.Users.Add(member.User);
                }

                (membersGroup as IOwnable).OwnedBy.Entity = club;
                (membersGroup as IOwnable).OwnedBy.Context = "MembersGroup";

                // The ownership fields are set before AddGroup so they are stored with the group.
                // The returned instance replaces the local one because it is the stored group.
                membersGroup = CommunitySystem.CurrentContext.DefaultSecurity.AddGroup(membersGroup);
            }

            return membersGroup;
        }

        #endregion Community Club

        //---------------------------- Community Forum-----------------------------------

        /// <summary>
        /// Checks if the user has permission to view topics in the given forum room. This means View threads/topics permission.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="roomBase">The room to check view access to.</param>
        public bool CanViewTopics(IUser user, RoomBase roomBase)
        {
            // Viewing the topics of a room means Read access on the room itself.
            var accessRights = new RoomAccessRights
            {
                Read = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(roomBase, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to create new topic in the room.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="room">The room to check create access to.</param>
        public bool CanCreateTopic(IUser user, RoomBase room)
        {
            // Creating a topic is checked on the room, because the topic does not exist yet.
            var accessRights = new RoomAccessRights
            {
                CreateTopic = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(room, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to edit/modify the topic/thread.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="topic">The topic/thread to check edit access to.</param>
        public bool CanEditTopic(IUser user, Topic topic)
        {
            var accessRights = new TopicAccessRights
            {
                Modify = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(topic, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to remove/delete the topic/thread. Topics that have replies cannot be removed.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="topic">The topic/thread to delete.</param>
        public bool CanRemoveTopic(IUser user, Topic topic)
        {
            var accessRights = new TopicAccessRights
            {
                Remove = true
            };

            // The access check runs first. A topic with any replies is then refused even to users
            // who hold the Remove right.
            var hasAccess = EntitySecurityHandler.Instance.CheckAccess(topic, user, accessRights);

            // No remove access if it has reply
            hasAccess = (hasAccess && topic.NumReplies == 0);
            
            return hasAccess;
        }

        /// <summary>
        /// Checks if the user has permission to add replies to the topic.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="topic">The replies topic.</param>
        public bool CanReplyToTopic(IUser user, Topic topic)
        {
            // Replying checks ReplyToTopic on the topic, not on the room.
            var accessRights = new TopicAccessRights
            {
                ReplyToTopic = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(topic, user, accessRights);
        }

        /// <summary>
        /// Checks if the user can remove a reply.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="reply">The reply to remove.</param>
        public bool CanRemoveReply(IUser user, Reply reply)
        {
            // Reply removal does not look at the parent topic's replies or state.
            var accessRights = new ReplyAccessRights
            {
                Remove = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(reply, user, accessRights);
        }

        /// <summary>
        /// Checks if the user has permission to read/view a topic/thread given a topic.
        /// </summary>
        /// <param name="user">The user to check the permission for. null means anonymous users.</param>
        /// <param name="topic">The topic/thread to check view access to.</param>
        public bool CanViewTopic(IUser user, Topic topic)
        {
            var accessRights = new TopicAccessRights
            {
                Read = true
            };
            return EntitySecurityHandler.Instance.CheckAccess(topic, user, accessRights);
        }

        //---------------------------- End Community Forum-----------------------------------

        //---------------------------- Editorial -----------------------------------

        /// <summary>
        /// Checks if the given principal has permission to create sub-/child pages under the given page.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="page">The page to check the permission for.</param>
        public bool CanCreateEditorial(IUser user, PageData page)
        {
            // This uses the page ACL with the given user's principal rather than the current
            // request's principal.
            return page.ACL.QueryDistinctAccess(GetAsPrincipal(user), AccessLevel.Create);
        }
        //---------------------------- End Editorial -----------------------------------

        //---------------------------- Other -----------------------------------


        /// <summary>
        /// Checks if the given principal has permission to add a new mandatory feed filter.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="group">The group to check the permission for.</param>
        public bool CanAddMandatoryFeedFilter(IUser user, IGroup group)
        {
            // The group argument is not used. Only membership in the community admin group decides
            // the result.
            return IsMemberOfGroup(user, GetCommunityAdminGroup());
        }

        /// <summary>
        /// Checks if the given principal has permission to remove a mandatory feed filter.
        /// </summary>
        /// <param name="user">The user to check the permission for.</param>
        /// <param name="group">The group to check the permission for.</param>
        public bool CanRemoveMandatoryFeedFilter(IUser user, IGroup group)
        {
            // Removing a feed filter uses the same rule as adding one.
            return CanAddMandatoryFeedFilter(user, group);
        }

        /// <summary>
        /// Gets the Community Members group. If it doesn't exist, it is created.
        /// </summary>
        public IGroup GetCommunityMemberGroup()
        {
            // Like the other standard groups, this is looked up by its fixed name on every call.
            return GetOrCreateGroup("CommunityMembers");
        }

        /// <summary>
        /// Gets the Community Moderators group. If it doesn't exist, it is created.
        /// </summary>
        public IGroup GetCommunityModeratorsGroup()
        {
            return GetOrCreateGroup("CommunityModerators");
        }

        /// <summary>
        /// Gets the Community Admin group. If it doesn't exist, it is created.
        /// </summary>
        public IGroup GetCommunityAdminGroup()
        {
            return GetOrCreateGroup("CommunityAdmins");
        }

        /// <summary>
        /// Checks if given user is a member of a passed group.
        /// </summary>
        public bool IsMemberOfGroup(IUser user, IGroup group)
        {
            // Groups are compared by ID, not by reference. Both user and group must be non-null.
            return user.Groups
                        .Select(g => g.ID)
                        .Contains(group.ID);
        }
        /// <summary>
        /// Gets the group with the given name. If it doesn't exist, it is created.
        /// </summary>
        public IGroup GetOrCreateGroup(string name)
        {
            // If the group is not found by name, it is created, so the first call for each name
            // adds it to the store. Two concurrent first calls could both find it missing and both
            // try to add it.
            return EPiServer.Common.Security.SecurityHandler.Instance.GetGroupByName(name) ??
                   EPiServer.Common.Security.SecurityHandler.Instance.AddGroup(new Group(name));
        }

        private IPrincipal GetAsPrincipal(IUser user)
        {
            // Only the user name is used to build the principal, so the roles the principal
            // carries are whatever PrincipalInfo resolves for that name.
            return PrincipalInfo.CreatePrincipal(user.UserName);
        }

        /// <summary>
        /// Checks whether the user is a member of the community admin group
        /// </summary>
        /// <param name="CurrentUser">Current User</param>
        public bool CanEditGlobalExternalLinks(IUser CurrentUser)
        {
            // This is the same admin-group membership check used for feed filters.
            return IsMemberOfGroup(CurrentUser, GetCommunityAdminGroup());
        }

        /// <summary>
        /// Checks weather the user can add memebers to the club
        /// </summary>
        /// <param name="CurrentUser">Current User</param>
        /// <param name="SelectedClub">Selected Club</param>
        public bool CanAddMembers(IUser CurrentUser, Club SelectedClub)
        {
            // SelectedClub is not used. Only community admins may add members, whatever their role
            // in the club.
            return IsMemberOfGroup(CurrentUser, GetCommunityAdminGroup());
        }

        //---------------------------- End Other -----------------------------------
    }
}
