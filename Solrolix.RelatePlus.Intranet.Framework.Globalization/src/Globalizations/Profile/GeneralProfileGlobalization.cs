/*
 * Holds the profile field labels under the Profile key prefix, each with an en and an sv default.
 * EditProfileGlobalization derives from it, so these labels can also be reached through that
 * class. They cover names, contact details, unit, title, photo and competence.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile
{
    [GlobalizationSection(KeyPrefix = "Profile")]
    public class GeneralProfileGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Förnamn")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "First Name")]
        public string LabelFirstName { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Last Name")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Efternamn")]
        public string LabelLastName { get; set; }

        /// <summary>
        /// LabelEmail and LabelIM keep the same English text in both cultures.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Email")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Email")]
        public string LabelEmail { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Instant messaging")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Instant messaging")]
        public string LabelIM { get; set; }

        /// <summary>
        /// LabelOrganizationUnit is singular while LabelUnits below is plural; they are different
        /// keys.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Organization Unit")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Arbetsenhet")]
        public string LabelOrganizationUnit { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Titel")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Title")]
        public string LabelTitle { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Photo")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Foto")]
        public string LabelPhoto { get; set; }

        /// <summary>
        /// LabelPhonenumber, LabelPhone and LabelPhone2 are three separate keys, with the texts
        /// Telephone, Phone and Phone 2, so each can be changed on its own.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Telephone")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Telefonnummer")]
        public string LabelPhonenumber { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Phone")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Telefon")]
        public string LabelPhone { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Phone 2")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Telefon 2")]
        public string LabelPhone2 { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Units")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Enheter")]
        public string LabelUnits { get; set; }

        /// <summary>
        /// EditProfileGlobalization declares a property of the same name with an (optional) text,
        /// and that property hides this one on that type.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Competence")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Kompetens")]
        public string LabelCompetence { get; set; }
    }
}
