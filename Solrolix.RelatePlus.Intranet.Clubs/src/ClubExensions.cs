/*
 * Adds a Club extension that counts a user as a member only when a membership exists and its type
 * is UserMember.
 */
using EPiServer.Community.Club;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Clubs
{
    public static class ClubExensions
    {
        public static bool IsMember(this Club club, IUser user)
        {
            Membership membership = ClubHandler.Instance.GetMembership(club, user);

            // explicitly check membership type so System user does not count
            if (membership != null && membership.MembershipType == MembershipType.UserMember)
            {
                return true;
            }

            // Also reached when no membership is found for the user.
            return false;
        }
    }
}
