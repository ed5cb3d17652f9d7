/*
 * Adds the profile editing texts under the Profile.EditProfile key prefix to the labels inherited
 * from GeneralProfileGlobalization: a heading, a save button, required-name messages, a photo
 * error and notification labels. Each property has one en and one sv default.
 */
using System.Linq;


namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile
{
    [GlobalizationSection(KeyPrefix = "Profile.EditProfile")]
    public class EditProfileGlobalization : GeneralProfileGlobalization
    {
        /// <summary>
        /// The defaults match UserMenuGlobalization.SettingsHeading, but the key is separate.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Settings")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inställningar")]
        public string EditProfileHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Submit")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Spara")]
        public string EditProfileSaveButton { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Du behöver ange ett förnamn")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You must enter a first name")]
        public string RequiredFirstName { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Du behöver ange ett efternamn")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You must enter a last name")]
        public string RequiredLastName { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bilden är för stor eller i ett format som ej stöds")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Image to large or is not a supported format")]
        public string PhotoNotValid { get; set; }

        /// <summary>
        /// This LabelCompetence hides the inherited GeneralProfileGlobalization.LabelCompetence,
        /// whose text lacks (optional). Code holding the base type reads the base property, while
        /// code holding this type reads this one.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Kompetens (valfritt)")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Competence (optional)")]
        public string LabelCompetence { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "E-post notifiering")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "E-mail notification")]
        public string LabelEmailNotification { get; set; }

        /// <summary>
        /// Text for agreeing to e-mail notifications from one's feed; LabelEmailNotification above
        /// is its label.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "I want e-mail notifications from my feed")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Jag vill ha e-post notifieringar från mitt flöde")]
        public string AgreeText { get; set; }
    }
}
