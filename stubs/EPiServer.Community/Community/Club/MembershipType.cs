// Stand-in for the host platform: kinds of club membership and the approval filter of member queries.
namespace EPiServer.Community.Club
{
    /// <summary>
    /// A membership takes effect when it is added (this community has no approval step), so
    /// every kind the project names is a full membership of the club.
    /// </summary>
    public enum MembershipType
    {
        Member = 1,
        UserMember = Member,
        Active = Member,
        Pending = Member,
        Requested = Member
    }

    /// <summary>Approved and Yes both select the approved (that is, all stored) memberships.</summary>
    public enum MembershipApproval
    {
        Approved = 1,
        Yes = Approved
    }

    /// <summary>Members are listed in the order they joined; no other order is asked for.</summary>
    public class MembershipSortOrder
    {
    }
}
