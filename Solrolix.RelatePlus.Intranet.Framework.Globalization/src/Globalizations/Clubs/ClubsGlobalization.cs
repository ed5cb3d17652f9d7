/*
 * Defines the club list texts under prefix Clubs, for example Clubs.NoClubsFound.
 * ClubEntityGlobalization derives from this class and inherits these keys unchanged.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Clubs")]
    public class ClubsGlobalization : GeneralClubsGlobalization
    {
        /// <summary>
        /// The trailing space here, and in the Create texts, is part of the stored value. The
        /// leading space in FilterInHeading is also part of its value.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Filter ")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Filtrera ")]
        public string FilterClubTypeHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = " under {0}")]
        [GlobalizationKey(Culture = "en", DefaultValue = " in {0}")]
        public string FilterInHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Create ")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapa ")]
        public string CreateClubButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "No results")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Inga resultat")]
        public string NoClubsFound { get; set; }
    }
}
