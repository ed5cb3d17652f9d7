using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    /// <summary>
    /// Texts for the club members page, under "Clubs.Club.Members". It inherits from
    /// GeneralClubsGlobalization, while the other club sections inherit from ClubsGlobalization.
    /// </summary>
    [GlobalizationSection(KeyPrefix = "Clubs.Club.Members")]
    public class ClubMembersGlobalization : GeneralClubsGlobalization
    {
        /// <summary>
        /// Gets or sets the heading text.
        /// </summary>
        /// <value>The heading text.</value>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Medlemmar")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Members")]
        public string HeadingText { get; set; }

        /// <summary>
        /// Gets or sets the add member heading.
        /// </summary>
        /// <value>The add member heading.</value>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Lägg till")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Add")]
        public string AddMemberHeading { get; set; }

        /// <summary>
        /// Gets or sets the choose member to add heading.
        /// </summary>
        /// <value>The choose member to add heading.</value>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Välj medarbetera att lägga till")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Choose co-worker(s) to add")]
        public string ChooseMemberToAddHeading { get; set; }
    }
}
