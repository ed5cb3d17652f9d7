// Stand-in for the host platform: a query over events, run by QueryHandler.
using EPiServer.Common.Queries;

namespace EPiServer.Community.Calendar.Queries
{
    /// <summary>Calendar applies to Event.Calendar, StartDate to Event.StartDate.</summary>
    public class EventQuery : FrameworkEntityQueryBase
    {
        public CalendarCriterion Calendar { get; set; }

        public DateTimeCriterion StartDate { get; set; }
    }
}
