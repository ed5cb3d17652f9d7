/*
 * Defines the create button label for club editorials, resolved under key
 * Clubs.Editorial.CreateButton, plus the inherited Global keys.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Clubs.Editorial")]
    public class ClubEditorialsGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Create")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapa ny")]
        public string CreateButton { get; set; }
    }
}
