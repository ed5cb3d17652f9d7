// Stand-in for the host platform: an event in a calendar.
using System;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Content;

namespace EPiServer.Community.Calendar
{
    public class Event : FrameworkEntityBase, IContent, ICategorizableEntity
    {
        public Event(Calendar calendar, string header, string body, IAuthor author, DateTime startDate, DateTime endDate, string arrangerName, string place)
        {
            Calendar = calendar;
            Header = header;
            Body = body;
            Author = author;
            StartDate = startDate;
            EndDate = endDate;
            ArrangerName = arrangerName;
            Place = place;
            Created = Modified = DateTime.Now;
        }

        public Calendar Calendar { get; private set; }

        public string Header { get; set; }

        public string Body { get; set; }

        public IAuthor Author { get; private set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string ArrangerName { get; set; }

        public string Place { get; set; }

        public DateTime Created { get; internal set; }

        public DateTime Modified { get; internal set; }
    }
}
