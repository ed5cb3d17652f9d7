// Stand-in for the host platform: the store of calendars and events.
using System;
using EPiServer.Common;
using EPiServer.Common.Data;

namespace EPiServer.Community.Calendar
{
    public class CalendarHandler : FrameworkFactoryBase
    {
        private static readonly CalendarHandler _instance = new CalendarHandler();
        private readonly EntityStore<Calendar> _calendars = new EntityStore<Calendar>();
        private readonly EntityStore<Event> _events = new EntityStore<Event>();

        public static CalendarHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler EventAdded;

        public event EPiServerCommonEventHandler EventUpdated;

        public event EPiServerCommonEventHandler EventRemoved;

        public Calendar AddCalendar(Calendar calendar)
        {
            _calendars.Add(calendar);
            OnEntityAdded(calendar);
            return calendar;
        }

        public Event AddEvent(Event evt)
        {
            evt.Created = evt.Modified = DateTime.Now;
            _events.Add(evt);
            HandlerEvents.Raise(EventAdded, this, "EventAdded", evt);
            OnEntityAdded(evt);
            return evt;
        }

        public void UpdateEvent(Event evt)
        {
            evt.Modified = DateTime.Now;
            _events.Update(evt);
            HandlerEvents.Raise(EventUpdated, this, "EventUpdated", evt);
            OnEntityUpdated(evt);
        }

        public void RemoveEvent(Event evt)
        {
            _events.Remove(evt);
            HandlerEvents.Raise(EventRemoved, this, "EventRemoved", evt);
            OnEntityRemoved(evt);
        }
    }
}
