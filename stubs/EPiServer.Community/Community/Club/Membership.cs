// Stand-in for the host platform: a user's membership of a club.
using System;
using EPiServer.Common;
using EPiServer.Common.Security;

namespace EPiServer.Community.Club
{
    public class Membership : FrameworkEntityBase
    {
        private readonly Club _club;
        private readonly IUser _user;

        public Membership(IUser user, Club club)
        {
            _user = user;
            _club = club;
            MembershipType = MembershipType.Member;
            MemberSince = DateTime.Now;
        }

        /// <summary>The club as the club handler holds it now.</summary>
        public Club Club
        {
            get { return _club == null ? null : ClubHandler.Instance.GetClub(_club.ID) ?? _club; }
        }

        /// <summary>The user as the user store holds it now.</summary>
        public IUser User
        {
            get { return _user == null ? null : CommunitySystem.CurrentContext.DefaultSecurity.GetUser(_user.ID) ?? _user; }
        }

        public MembershipType MembershipType { get; set; }

        public DateTime MemberSince { get; internal set; }
    }
}
