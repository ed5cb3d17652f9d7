/*
 * Holds the user menu texts under the Global.UserMenu key prefix: a logged-in-as label, a settings
 * heading and a log-out heading, each with en and sv defaults.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.UserMenu")]
    public class UserMenuGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inloggad som")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Logged in as")]
        public string LoggedInAsHeading { get; set; }

        /// <summary>
        /// The defaults are the same as those of EditProfileGlobalization.EditProfileHeading, but
        /// this is a separate key under another prefix.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Settings")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inställningar")]
        public string SettingsHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Logga ut")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Log out")]
        public string LogoutHeading { get; set; }
    }
}
