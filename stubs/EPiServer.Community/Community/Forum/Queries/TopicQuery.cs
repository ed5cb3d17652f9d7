// Stand-in for the host platform: a query over forum topics, run by QueryHandler.
using EPiServer.Common.Queries;

namespace EPiServer.Community.Forum.Queries
{
    /// <summary>Room applies to Topic.Room, Created to Topic.Created.</summary>
    public class TopicQuery : FrameworkEntityQueryBase
    {
        public RoomCriterion Room { get; set; }

        public DateTimeCriterion Created { get; set; }
    }
}
