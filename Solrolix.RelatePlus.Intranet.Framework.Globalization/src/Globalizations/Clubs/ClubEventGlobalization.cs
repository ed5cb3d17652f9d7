/*
 * Holds the headings for the event list and for event creation under the Clubs.Club.Events key
 * prefix, each with en and sv defaults; it derives from ClubsGlobalization, so it inherits that
 * class's properties.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Clubs.Club.Events")]
    public class ClubEventGlobalization : ClubsGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Händelser")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Events")]
        public string EventListHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Skapa händelse")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Create event")]
        public string CreatEventHeading { get; set; }
    }
}
