/*
 * Holds the single edit-event text under the Events.Event key prefix, with en and sv defaults, and
 * derives directly from GeneralGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events
{
    [GlobalizationSection(KeyPrefix = "Events.Event")]
    public class SingelEventGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ändra händelse")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Edit event")]
        public string EditEvent { get; set; }
    }
}
