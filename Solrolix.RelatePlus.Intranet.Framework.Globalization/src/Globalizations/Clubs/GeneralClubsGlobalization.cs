/*
 * Uses the same prefix, Clubs, as ClubsGlobalization. Distinct property names keep
 * Clubs.EditClubHeading apart from that class's keys.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix="Clubs")]
    public class GeneralClubsGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Redigera {0}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Edit {0}")]
        public string EditClubHeading { get; set; }
    }
}
