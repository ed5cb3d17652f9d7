/*
 * Holds the members area's texts under KeyPrefix Members: the organization unit and title labels,
 * the co-worker filter heading and the empty-list message, each with English and Swedish defaults.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Members
{
    [GlobalizationSection(KeyPrefix = "Members")]
    public class MemberGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Organization Units")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Organisationsenhetar")]
        public string MemberOrganizationUnits { get; set; }



        [GlobalizationKey(Culture = "en", DefaultValue = "Titles")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Titlar")]
        public string MemberTitles { get; set; }


        /// <summary>
        /// Filter heading, the members' counterpart of FilterDocumentsHeading in
        /// GeneralDocumentsGlobalization.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Filter Co-workers")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Filtrera Medarbetare")]
        public string FilterCoWorkerHeading { get; set; }

        /// <summary>
        /// Text for when there are no members to display.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "There are no members to display")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Det finns inga användare att visa")]
        public string MembersListNoMembers { get; set; }


    }

}
