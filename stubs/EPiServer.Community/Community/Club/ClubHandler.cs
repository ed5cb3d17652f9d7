// Stand-in for the host platform: the store of clubs and club memberships.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Data;
using EPiServer.Common.Owner;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;
using EPiServer.Community.Blog;
using EPiServer.Community.Calendar;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;

namespace EPiServer.Community.Club
{
    public class ClubHandler : FrameworkFactoryBase
    {
        private static readonly ClubHandler _instance = new ClubHandler();
        private readonly EntityStore<Club> _clubs = new EntityStore<Club>();
        private readonly EntityStore<Membership> _memberships = new EntityStore<Membership>();

        public static ClubHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler ClubAdded;

        public event EPiServerCommonEventHandler MembershipAdded;

        public event EPiServerCommonEventHandler MembershipRemoved;

        /// <summary>Stores the club and creates its calendar, image gallery, forum room and news blog, then raises ClubAdded.</summary>
        public Club AddClub(Club club)
        {
            club.Created = DateTime.Now;
            _clubs.Add(club);
            club.Calendar = CalendarHandler.Instance.AddCalendar(Owned(new Calendar.Calendar(club.Header), club, "Calendar"));
            club.ImageGallery = ImageGalleryHandler.Instance.AddImageGallery(Owned(new ImageGallery.ImageGallery(club.Header, null, club.Author), club, "ImageGallery"));
            club.ForumRoom = ForumHandler.Instance.AddRoom(Owned(new Room(null, club.Header, null, club.Author), club, "ForumRoom"));
            club.NewsBlog = BlogHandler.Instance.AddBlog(Owned(new Blog.Blog(club.Header, null, club.Author), club, "NewsBlog"));
            StoreLogotype(club);
            HandlerEvents.Raise(ClubAdded, this, "ClubAdded", club);
            OnEntityAdded(club);
            return club;
        }

        public Club GetClub(int id)
        {
            return _clubs.Get(id);
        }

        public void UpdateClub(Club club)
        {
            StoreLogotype(club);
            _clubs.Update(club);
            OnEntityUpdated(club);
        }

        /// <summary>Removes the club and its memberships.</summary>
        public void RemoveClub(Club club)
        {
            foreach (Membership membership in _memberships.All.Where(m => IsOf(m, club)))
            {
                _memberships.Remove(membership);
            }
            _clubs.Remove(club);
            OnEntityRemoved(club);
        }

        /// <summary>
        /// Clubs with the status and hide status that have any of the categories (all clubs when
        /// categories is null or empty), by header.
        /// </summary>
        public ClubCollection GetClubs(EntityStatus status, ClubHideStatus hideStatus, CategoryCollection categories, int page, int pageSize, out int totalItems, params ClubSortOrder[] sortOrder)
        {
            return Select(_clubs.All, status, hideStatus, categories, page, pageSize, out totalItems, sortOrder);
        }

        /// <summary>As GetClubs, for the clubs the user is a member of.</summary>
        public ClubCollection GetMyClubs(IUser user, ClubHideStatus hideStatus, EntityStatus status, CategoryCollection categories, int page, int pageSize, out int totalItems, params ClubSortOrder[] sortOrder)
        {
            HashSet<int> clubIds = new HashSet<int>(_memberships.All.Where(m => IsOf(m, user)).Select(m => m.Club.ID));
            return Select(_clubs.All.Where(c => clubIds.Contains(c.ID)), status, hideStatus, categories, page, pageSize, out totalItems, sortOrder);
        }

        /// <summary>Adds the membership unless the user already has one of the club, which is then returned.</summary>
        public Membership AddMembership(Membership membership)
        {
            Membership existing = GetMembership(membership.Club, membership.User);
            if (existing != null)
            {
                return existing;
            }
            membership.MemberSince = DateTime.Now;
            _memberships.Add(membership);
            HandlerEvents.Raise(MembershipAdded, this, "MembershipAdded", membership);
            OnEntityAdded(membership);
            return membership;
        }

        public void RemoveMembership(Membership membership)
        {
            _memberships.Remove(membership);
            HandlerEvents.Raise(MembershipRemoved, this, "MembershipRemoved", membership);
            OnEntityRemoved(membership);
        }

        /// <summary>Null when the user is not a member of the club.</summary>
        public Membership GetMembership(Club club, IUser user)
        {
            return _memberships.All.FirstOrDefault(m => IsOf(m, club) && IsOf(m, user));
        }

        /// <summary>The club's memberships in the order they were added (every stored membership is approved).</summary>
        public List<Membership> GetMembers(Club club, MembershipApproval approval, int page, int pageSize, out int totalItems, params MembershipSortOrder[] sortOrder)
        {
            return EntityStore.Page(_memberships.All.Where(m => IsOf(m, club)).OrderBy(m => m.ID), page, pageSize, out totalItems);
        }

        internal int CountMembers(Club club)
        {
            return _memberships.All.Count(m => IsOf(m, club));
        }

        private static ClubCollection Select(IEnumerable<Club> clubs, EntityStatus status, ClubHideStatus hideStatus, CategoryCollection categories, int page, int pageSize, out int totalItems, ClubSortOrder[] sortOrder)
        {
            List<int> categoryIds = (categories ?? new CategoryCollection()).Where(c => c != null).Select(c => c.ID).ToList();
            clubs = clubs.Where(c => c.Status.Matches(status)
                && ((c.IsHidden ? ClubHideStatus.Hidden : ClubHideStatus.Visible) & hideStatus) != 0
                && (categoryIds.Count == 0 || c.Categories.Any(cc => categoryIds.Contains(cc.ID))));
            ClubSortOrder order = (sortOrder ?? new ClubSortOrder[0]).FirstOrDefault(o => o != null);
            clubs = order != null && order.Direction == SortingDirection.Descending
                ? clubs.OrderByDescending(c => c.Header, StringComparer.CurrentCultureIgnoreCase)
                : clubs.OrderBy(c => c.Header, StringComparer.CurrentCultureIgnoreCase);
            ClubCollection result = new ClubCollection();
            result.AddRange(EntityStore.Page(clubs, page, pageSize, out totalItems));
            return result;
        }

        private static void StoreLogotype(Club club)
        {
            if (club.Logotype != null && club.Logotype.ID == 0)
            {
                club.Logotype = ImageGalleryHandler.Instance.AddOwnedImage(club.Logotype, club, "Logotype");
            }
        }

        private static T Owned<T>(T entity, Club club, string context) where T : IOwnable
        {
            entity.OwnedBy.Entity = club;
            entity.OwnedBy.Context = context;
            return entity;
        }

        private static bool IsOf(Membership membership, Club club)
        {
            return club != null && membership.Club != null && membership.Club.ID == club.ID;
        }

        private static bool IsOf(Membership membership, IUser user)
        {
            return user != null && membership.User != null && membership.User.ID == user.ID;
        }
    }
}
