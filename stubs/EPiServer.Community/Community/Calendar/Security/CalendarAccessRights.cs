// Stand-in for the host platform: the access rights on a calendar.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Calendar.Security
{
    [Serializable]
    public class CalendarAccessRights : AccessRightsBase
    {
        public bool Read
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool CreateEvent
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool ReadEvent
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool Categorize
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool Comment
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
