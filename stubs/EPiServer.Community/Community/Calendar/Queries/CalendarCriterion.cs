// Stand-in for the host platform: a query condition on an event's calendar.
using EPiServer.Common.Queries;

namespace EPiServer.Community.Calendar.Queries
{
    public class CalendarCriterion : EntityCriterionBase
    {
        public IntegerCriterion ID { get; set; }
    }
}
