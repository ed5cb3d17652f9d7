// Stand-in for the host platform: a list of events (result of event queries).
using System.Collections.Generic;

namespace EPiServer.Community.Calendar
{
    public class EventCollection : List<Event>
    {
    }
}
