/*
 * Holds the join, leave and edit texts for one club, in English and Swedish. Its own properties
 * resolve under Clubs.Entity, for example Clubs.Entity.LeaveHeading. Inherited ones keep their
 * declaring prefix, such as Clubs.FilterInHeading, Clubs.EditClubHeading and Global.Confirm.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Clubs.Entity")]
    public class ClubEntityGlobalization : ClubsGlobalization
    {
        /// <summary>
        /// This and the next two headings carry a {0} placeholder. When passed through
        /// String.Format, each needs at least one argument.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Om du är inte mer intresserad att delta i {0} kan du gå ur gruppen.")]
        [GlobalizationKey(Culture = "en", DefaultValue = "If you're not interested in participating in {0} you can leave the group.")]
        public string LeaveOptionHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "You're not a member of {0}. By joining you can contribute with content.")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du är inte medlem i {0}. Bli medlem för att bidra med innehåll.")]
        public string JoinOptionHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "You're not a member of {0}. Only an administrator can add you as a member.")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du är inte medlem i {0}. Be en administratör om en medlemskap.")]
        public string NotAllowedToJoinHeading { get; set;}

        [GlobalizationKey(Culture = "en", DefaultValue = "Leave")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Gå ur")]
        public string LeaveHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Join")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Gå med")]
        public string JoinHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Edit")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Redigera")]
        public string EditClubLink { get; set; }
    }
}
