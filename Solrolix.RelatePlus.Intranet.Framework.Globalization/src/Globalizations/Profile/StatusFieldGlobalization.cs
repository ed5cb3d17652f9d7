/*
 * Defines the status field texts under Profile.StatusField, for example
 * Profile.StatusField.SaveLinkButtonText. The parentheses are part of the two link texts.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile
{
    [GlobalizationSection(KeyPrefix = "Profile.StatusField")]
    public class StatusFieldGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "(Update status)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "(Updatera status)")]
        public string UpdateStatusLinkButtonText { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "(Save)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "(Spara)")]
        public string SaveLinkButtonText { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "No status message written")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Inget statusmeddelande")]
        public string NoStatusMessageText { get; set; }
    }
}
