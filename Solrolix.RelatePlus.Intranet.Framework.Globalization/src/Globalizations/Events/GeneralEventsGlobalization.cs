/*
 * Defines the event list and event detail texts under prefix Events, for example
 * Events.EventsHeading. Several are composite-format patterns with {0}, or with {0} and {1}. Their
 * argument count must stay the same across both cultures, so String.Format callers work in either
 * language.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events
{
    [GlobalizationSection(KeyPrefix = "Events")]
    public class GeneralEventsGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Events")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Evenemang")]
        public string EventsHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Evenemang under {0}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Events in {0}")]
        public string EventsInHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Edit Event")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Redigera evenemang")]
        public string EditEventHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Filtrera evenemang")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Filter Event")]
        public string FilterEventsHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Create Event")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapa evenemang")]
        public string CreateEventButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "There are no events to display")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Det finns inga evenemang att visa")]
        public string EventListNoEvents { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Organized by {0}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Arrangerat av {0}")]
        public string OrganizedBy { get; set; }

        /// <summary>
        /// The Swedish default is just the placeholder, while the English one prefixes "at". Both
        /// still take exactly one argument.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "{0}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "at {0}")]
        public string AtPlace { get; set; }

        /// <summary>
        /// These three duration patterns wrap their one argument in parentheses. The Swedish hours
        /// form abbreviates to h.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "({0} days)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "({0} dagar)")]
        public string EventDurationDays { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "({0} hrs)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "({0} h)")]
        public string EventDurationHours { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "({0} min)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "({0} min)")]
        public string EventDurationMinutes { get; set; }

        /// <summary>
        /// Takes two arguments, the start in {0} and the end in {1}, in both languages.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Från {0} till {1}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "From {0} to {1}")]
        public string FromTimeToTime { get; set; }
    }
}
