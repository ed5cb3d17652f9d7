/*
 * Defines the profile header texts under prefix Profile. PhotoAltText holds a {0} placeholder and
 * EditProfileLink is a fixed link label.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile
{
    [GlobalizationSection(KeyPrefix = "Profile")]
    public class ProfileEntityHeaderGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Bild av {0}")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Photo of {0}")]
        public string PhotoAltText { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Redigera")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Edit")]
        public string EditProfileLink { get; set; }
    }
}
