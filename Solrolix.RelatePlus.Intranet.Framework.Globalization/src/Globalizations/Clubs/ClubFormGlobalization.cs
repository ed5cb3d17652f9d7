/*
 * Declares the club form's texts as a globalization section with KeyPrefix Clubs.Form, deriving
 * from ClubsGlobalization. Each string property carries two GlobalizationKey attributes, one
 * Swedish and one English, whose DefaultValue gives that culture's text. The order of the two
 * attributes varies between properties; they are told apart only by their Culture value.
 */
using System.Linq;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Clubs.Form")]
    public class ClubFormGlobalization : ClubsGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Namn")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Name")]
        public string NameHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Beskrivning")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Description")]
        public string DescriptionHeading { get; set; }

        /// <summary>
        /// {0} is a composite-format placeholder in both cultures, so a value must be supplied when
        /// formatting; with "club" the English reads Hide this club from non-members.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Hide this {0} from non-members")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Dölj detta {0} för icke medlemmar")]
        public string HideThisToNonMember { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Kategori (valfritt)")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Category (optional)")]
        public string CategoriesHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Photo (optional)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Bild  (valfritt)")]
        public string PhotoHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Skicka")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Submit")]
        public string SubmitHeading { get; set; }

        /// <summary>
        /// Validation messages for an empty name and, below, an empty description.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver ange ett namn")]
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a name")]
        public string NeedEnterName { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver ange en beskrivning")]
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a description")]
        public string NeedEnterDescription { get; set; }


        [GlobalizationKey(Culture = "sv", DefaultValue = "Radera")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Delete")]
        public string DeleteHeading { get; set; }
    }
}
