// Stand-in for the host platform: a query condition on a topic's room.
using EPiServer.Common.Queries;

namespace EPiServer.Community.Forum.Queries
{
    public class RoomCriterion : EntityCriterionBase
    {
        public IntegerCriterion ID { get; set; }
    }
}
