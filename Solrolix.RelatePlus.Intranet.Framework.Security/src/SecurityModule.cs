/*
 * Grants access rights on community content as it is created, by subscribing handlers to image,
 * calendar, blog, forum, comment, club and page-creation events when the module starts. Most
 * content handlers cast the event object, ignore anything of another type, and pass it to the
 * shared SetAccessRights helper. That helper gives the author, the admin and moderator groups and
 * the owning club's members group full rights, then gives read-and-comment rights to the club
 * members (hidden club) or to all community members. Club creation sets rights on the club and its
 * four modules, and membership events keep the club members group in step by cloning, editing and
 * saving it. No state is kept between calls; every lookup goes through the singleton handlers.
 */
using EPiServer;
using EPiServer.Common;
using EPiServer.Common.Comments;
using EPiServer.Common.Content;
using EPiServer.Common.Modules;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;
using EPiServer.Community.Blog.Security;
using EPiServer.Community.Calendar;
using EPiServer.Community.Calendar.Security;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Community.Forum.Security;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.ImageGallery.Security;
using EPiServer.Community.MyPage;
using EPiServer.Core;
using EPiServer.Web.Hosting;
using System;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Framework.Security
{
    /// <summary>
    /// Implements IModule: OnApplicationStart makes every event subscription, while
    /// AdministrationNode and UniqueName only describe the module.
    /// </summary>
    public class SecurityModule : IModule
    {
        #region IModule Members

        public EPiServer.Common.Modules.IModuleTreeNode AdministrationNode
        {
            // Null here means the module adds no node to the administration tree.
            get { return null; }
        }

        public void OnApplicationStart(IModuleContext context)
        {
            // Each subscription is made once per call; calling OnApplicationStart a second time
            // would run every handler twice per event.
            ImageManager.ImageUploaded += ImageManager_ImageUploaded;
            CalendarHandler.Instance.EventAdded += Instance_EventAdded;
            BlogHandler.Instance.EntryAdded += Instance_EntryAdded;
            ForumHandler.Instance.TopicAdded += Instance_TopicAdded;
            ForumHandler.Instance.ReplyAdded += Instance_ReplyAdded;
            CommentHandler.Instance.CommentAdded += Instance_CommentAdded;
            ClubHandler.Instance.ClubAdded += Instance_ClubAdded;
            ClubHandler.Instance.MembershipAdded += Instance_MembershipAdded;
            ClubHandler.Instance.MembershipRemoved += Instance_MembershipRemoved;
            BlogHandler.Instance.BlogAdded += Instance_BlogAdded;
            // Unlike the community events above, this page event passes an object sender and
            // PageEventArgs rather than EPiServerCommonEventArgs.
            DataFactory.Instance.CreatedPage += Instance_CreatedPage;
            
        }

        /// <summary>
        /// Only blogs owned by a MyPage are handled: that page's user gets Read and CreateEntry.
        /// Blogs with no owner or another owner type get no rights here.
        /// </summary>
        void Instance_BlogAdded(string sender, EPiServerCommonEventArgs e)
        {
            //User should be able to read new blog.
            Blog blog = e.Object as Blog;
            if (blog == null)
            {
                return;
            }

            // OwnedBy is checked for null before its Entity is read; the type test then makes the
            // cast below non-null.
            if (blog.OwnedBy != null && blog.OwnedBy.Entity is MyPage)
            {
                MyPage page = blog.OwnedBy.Entity as MyPage;
                IUser user = page.User;
                BlogAccessRights accessRights = new BlogAccessRights { Read = true, CreateEntry = true };
                EntitySecurityHandler.Instance.SetAccessRights(blog, user, accessRights);
            }
        }

        void Instance_ReplyAdded(string sender, EPiServerCommonEventArgs e)
        {
            Reply reply = e.Object as Reply;
            if (reply == null)
            {
                return;
            }

            SetAccessRights(reply);
        }

        void Instance_TopicAdded(string sender, EPiServerCommonEventArgs e)
        {
            Topic topic = e.Object as Topic;
            if (topic == null)
            {
                return;
            }

            SetAccessRights(topic);

            // ReplyToTopic is added on top of the general rights. This step runs even when
            // SetAccessRights returned early because the topic has no user author.
            TopicAccessRights rights = new TopicAccessRights { ReplyToTopic = true };

            Club club = ClubContextManager.Instance.GetClubOwner(topic);

            // The group choice here ignores IsHidden: a club topic always grants replying to the
            // club members group. For a topic in a public club, community members get Read and
            // Comment from SetAccessRights, but only club members get ReplyToTopic.
            IGroup group = club != null ? SecurityManager.Instance.GetClubMembersGroup(club, true) : SecurityManager.Instance.GetCommunityMemberGroup();

            // Reading the group's current rights and merging them means ReplyToTopic is added to
            // what the group already holds, instead of being the only right passed in. For
            // example, Read and Comment become Read, Comment and ReplyToTopic.
            IAccessRights groupRights = EntitySecurityHandler.Instance.GetAccessRights(topic, group);

            EntitySecurityHandler.Instance.SetAccessRights(topic, group, groupRights.Merge(rights));

            // Admins and moderators get the same merge, so they keep the full rights set earlier
            // and can also reply.
            IAccessRights adminRights = EntitySecurityHandler.Instance.GetAccessRights(topic, SecurityManager.Instance.GetCommunityAdminGroup());
            EntitySecurityHandler.Instance.SetAccessRights(topic, SecurityManager.Instance.GetCommunityAdminGroup(), adminRights.Merge(rights));
            //Moderator
            IAccessRights moderatorRights = EntitySecurityHandler.Instance.GetAccessRights(topic, SecurityManager.Instance.GetCommunityModeratorsGroup());
            EntitySecurityHandler.Instance.SetAccessRights(topic, SecurityManager.Instance.GetCommunityModeratorsGroup(), moderatorRights.Merge(rights));
        }

        void Instance_CommentAdded(string sender, EPiServerCommonEventArgs e)
        {
            Comment comment = e.Object as Comment;
            if (comment == null)
            {
                return;
            }

            SetAccessRights(comment);
        }

        void Instance_EntryAdded(string sender, EPiServerCommonEventArgs e)
        {
            Entry entry = e.Object as Entry;
            if (entry == null)
            {
                return;
            }

            SetAccessRights(entry);
        }

        private void Instance_EventAdded(string sender, EPiServerCommonEventArgs e)
        {
            Event ev = e.Object as Event;
            if (ev == null)
            {
                return;
            }

            SetAccessRights(ev);
        }



        void ImageManager_ImageUploaded(string sender, EPiServerCommonEventArgs e)
        {
            Image img = e.Object as Image;
            if (img == null)
            {
                return;
            }

            SetAccessRights(img);
        }

        /// <summary>
        /// Sets rights on a new club and on its image gallery, calendar, forum room and news blog.
        /// </summary>
        private void Instance_ClubAdded(string sender, EPiServerCommonEventArgs e)
        {
            Club club = e.Object as Club;
            if (club == null)
            {
                return;
            }

            SecurityManager securityManager = SecurityManager.Instance;

            // Get group of members in club
            IGroup resourceGroup = securityManager.GetClubMembersGroup(club, true);

            // Get information about user setting up the club
            IUser author = GetAuthorUser(club);

            // If we don't know who created the club just return.
            if (author == null)
            {
                // Without a user author the handler stops here, so neither the club nor its
                // modules get any rights from this handler.
                return;
            }

            // Create authors access rights 
            FrameworkEntityAccessRights authorRights = new FrameworkEntityAccessRights()
                                                       { Read = true,      //Frontend
                                                         Categorize = true,//Frontend
                                                         Modify = true,    //Frontend
                                                         Remove = true,    //Frontend
                                                         Comment = true    //Frontend
            };
            // EntitySecurityHandler only accepts FrameworkEntityAccessRights for modules while the club handler not can specifiy wich access right is to be set.
            EntitySecurityHandler.Instance.SetAccessRights(club, author, authorRights);
            // Moderators
            EntitySecurityHandler.Instance.SetAccessRights(club, SecurityManager.Instance.GetCommunityAdminGroup(), authorRights);
            // The author's rights object is reused unchanged for the admin and moderator groups.
            EntitySecurityHandler.Instance.SetAccessRights(club, SecurityManager.Instance.GetCommunityModeratorsGroup(), authorRights);

            // Set club group.
            IGroup group;
            // The group chosen here only receives Read on the club and its modules; creation
            // rights go to the members group further down.
            if (club.IsHidden)
            {
                //Only members of the club group should be able to read and  reply resources if the club is hidden
                group = resourceGroup;
            }
            else
            {
                //If club is not hidden all users that are logged in should be able to read resources.
                group = SecurityManager.Instance.GetCommunityMemberGroup();
            }
            FrameworkEntityAccessRights accessRights = new FrameworkEntityAccessRights() { Read = true };
            // The club itself gets only Read for the chosen group; Modify and Remove stay with the
            // author, admins and moderators.
            EntitySecurityHandler.Instance.SetAccessRights(club, group, accessRights);// Set basic rights for the group on the club.

            // Let's make sure that the content in the assigned modules can be seen by other people in the club.
            FrameworkEntityAccessRights frameworkAccessRights = new FrameworkEntityAccessRights() { Read = true }; //Frontend
            // The same read-only rights object is applied to all four modules. The create rights
            // below are set after this, for the members group.
            EntitySecurityHandler.Instance.SetAccessRights(club.ImageGallery, group, frameworkAccessRights);
            EntitySecurityHandler.Instance.SetAccessRights(club.Calendar, group, frameworkAccessRights);
            EntitySecurityHandler.Instance.SetAccessRights(club.ForumRoom, group, frameworkAccessRights);
            EntitySecurityHandler.Instance.SetAccessRights(club.NewsBlog, group, frameworkAccessRights);

            // Only admins/members of club should be able to create content.
            ImageGalleryAccessRights igAccessRights = new ImageGalleryAccessRights() { Read = true, Upload = true };
            // In a hidden club the chosen group is the members group, so this call sets that
            // group's rights a second time, now with Upload added. In a public club, community
            // members keep Read only, while club members get Read and Upload.
            EntitySecurityHandler.Instance.SetAccessRights(club.ImageGallery, resourceGroup, igAccessRights);

            CalendarAccessRights calAccessRights = new CalendarAccessRights() { Read = true, CreateEvent = true };
            EntitySecurityHandler.Instance.SetAccessRights(club.Calendar, resourceGroup, calAccessRights);

            RoomAccessRights roomAccessRights = new RoomAccessRights() { Read = true, CreateTopic = true };
            EntitySecurityHandler.Instance.SetAccessRights(club.ForumRoom, resourceGroup, roomAccessRights);

            BlogAccessRights blogRights = new BlogAccessRights() { Read = true, CreateEntry = true };
            EntitySecurityHandler.Instance.SetAccessRights(club.NewsBlog, resourceGroup, blogRights);
        }

        private void Instance_MembershipAdded(string sender, EPiServerCommonEventArgs e)
        {
            Membership membership = e.Object as Membership;

            // A membership with no club or no user is ignored before any group lookup.
            if (membership == null || membership.Club == null || membership.User == null)
            {
                return;
            }

            // The members group is cloned, the user is added, and the clone is saved through
            // UpdateGroup.
            IGroup membersGroup = (IGroup)SecurityManager.Instance.GetClubMembersGroup(membership.Club, true).Clone();
            membersGroup.Users.Add(membership.User);
            EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.UpdateGroup(membersGroup);
        }

        /// <summary>
        /// Removes user from the club members group.
        /// </summary>
        private void Instance_MembershipRemoved(string sender, EPiServerCommonEventArgs e)
        {
            Membership membership = e.Object as Membership;

            if (membership == null || membership.Club == null || membership.User == null)
            {
                return;
            }

            IGroup membersGroup = (IGroup)SecurityManager.Instance.GetClubMembersGroup(membership.Club, true).Clone();
            // EntityEqualityComparer is used for the membership test. RemoveEntity only runs when
            // the user is found, but UpdateGroup below still runs either way.
            if (membersGroup.Users.Contains(membership.User, new EntityEqualityComparer()))
            {
                membersGroup.Users.RemoveEntity(membership.User);
            }
            EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.UpdateGroup(membersGroup);
        }

        /// <summary>
        /// Sets access rights for club published content.
        /// </summary>
        private void Instance_CreatedPage(object sender, PageEventArgs e)
        {
            // Only pages that are club editorial roots with an associated club go on; all other
            // created pages are ignored.
            if (e.Page == null || !(e.Page is IClubTreeEditorialRootPage) || ((IClubTreeEditorialRootPage)e.Page).AssociatedClub == null)
            {
                return;
            }

            // Set access rights on created page damdirs.

            // 1. Create the directory
            Club club = ((IClubTreeEditorialRootPage)(e.Page)).AssociatedClub;

            VersioningDirectory vDir;
            // Create a direct file structure
            vDir = CreatePageDirectory(e.Page);

            IGroup membersGroup = SecurityManager.Instance.GetClubMembersGroup(club, true);
            // The directory ACL is changed through a writable clone, and Save persists the new
            // entry.
            EPiServer.Security.AccessControlList acl = vDir.ACL.CreateWritableClone();
            // The club members group's name is added as a Role entry with FullAccess on the page's
            // folder.
            acl.Add(new EPiServer.Security.AccessControlEntry(membersGroup.Name, EPiServer.Security.AccessLevel.FullAccess, EPiServer.Security.SecurityEntityType.Role));
            acl.Save();
        }

        /// <summary>Creates a folder for a page outside of the virtual file system to bypass the status check in versioning.</summary>
        private VersioningDirectory CreatePageDirectory(PageData page)
        {
            // The page folder root is fetched from the page folder provider and cast to
            // VersioningDirectory. BypassAccessCheck is set before the subdirectory is created.
            var directoryToCreate = (VersioningDirectory)VirtualPathHandler.PageFolderProvider.GetDirectory(VirtualPathHandler.PageDirectoryRootVirtualPath);
            directoryToCreate.BypassAccessCheck = true;
            // The subdirectory is named after the page's PageFolderID property as text; for
            // example, a value of 42 gives a folder named "42".
            return directoryToCreate.CreateSubdirectory((page.Property["PageFolderID"]).ToString());
        }

        #region Utilites

        /// <summary>
        /// An entity that is not IContent, or whose author is not a user, leaves GetAuthorUser
        /// returning null, and then no rights are set at all.
        /// </summary>
        private static void SetAccessRights(FrameworkEntityBase entity)
        {
            IUser author = GetAuthorUser(entity as IContent);

            if (author == null)
            {
                return;
            }

            // Let's find the club the entity is assigned to.
            IGroup membersGroup = null;
            // The owning club decides both whether club members get full rights and which group
            // gets read-and-comment rights.
            Club club = ClubContextManager.Instance.GetClubOwner(entity);

            if (club != null)
            {
                membersGroup = SecurityManager.Instance.GetClubMembersGroup(club, true);
            }

            // One rights object with Read, Categorize, Modify, Remove and Comment is shared by the
            // author, admins, moderators and club members.
            FrameworkEntityAccessRights authorAccessRights = new FrameworkEntityAccessRights() { Read = true, Categorize = true, Modify = true, Remove = true, Comment = true };
            EntitySecurityHandler.Instance.SetAccessRights(entity, author, authorAccessRights);
            // Moderators
            EntitySecurityHandler.Instance.SetAccessRights(entity, SecurityManager.Instance.GetCommunityAdminGroup(), authorAccessRights);
            EntitySecurityHandler.Instance.SetAccessRights(entity, SecurityManager.Instance.GetCommunityModeratorsGroup(), authorAccessRights);

            // Outside a club there is no members group, so this grant is skipped.
            if (membersGroup != null)
            {
                EntitySecurityHandler.Instance.SetAccessRights(entity, membersGroup, authorAccessRights);
            }


            //Should be able to read entity if club is hidden or public
            IGroup group;
            // Hidden club: members already hold full rights and now get Read and Comment again.
            // Public club, or no club: every community member can read and comment.
            if (club != null && club.IsHidden)
            {
                //Only members of the club group should be able to read and comment.
                group = membersGroup;
            }
            else
            {
                //If club is not hidden all users that are logged in should be able to read and comment.
                group = SecurityManager.Instance.GetCommunityMemberGroup();
            }
            FrameworkEntityAccessRights accessRights = new FrameworkEntityAccessRights() { Read = true, Comment = true };
            EntitySecurityHandler.Instance.SetAccessRights(entity, group, accessRights);
        }

        private static IUser GetAuthorUser(IContent entity)
        {
            // Only an author of type UserAuthor with a non-null User yields a user; any other
            // author type, or a missing author, returns null.
            if (entity == null || entity.Author == null || !(entity.Author is UserAuthor) || ((UserAuthor)entity.Author).User == null)
            {
                return null;
            }
            else
            {
                return ((UserAuthor)entity.Author).User;
            }
        }



        #endregion

        #endregion

        #region IModule Members


        public string UniqueName
        {
            // The unique name is the module's fully qualified type name, written as a literal.
            get { return "Solrolix.RelatePlus.Intranet.Framework.Security.SecurityModule"; }
        }

        #endregion
    }
}
