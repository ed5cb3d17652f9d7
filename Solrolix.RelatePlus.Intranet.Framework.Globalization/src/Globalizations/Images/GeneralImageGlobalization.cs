/*
 * Declares two image texts with English and Swedish defaults, stored under "Images." keys, while
 * properties inherited from GeneralGlobalization still resolve under "Global." keys.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    /// <summary>
    /// Base for image sections; inherited texts keep the "Images" prefix.
    /// </summary>
    [GlobalizationSection(KeyPrefix = "Images")]
    public class GeneralImageGlobalization : GeneralGlobalization
    {
        /// <summary>
        /// Stored as "Images.FilterImageHeader"; the order of the attributes does not matter, since
        /// lookup matches on the culture's two-letter language name.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Filter images")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Filtrera bilder")]
        public string FilterImageHeader { get; set; }
        /// <summary>
        /// A culture with no matching attribute, such as "de", leaves this property null and writes
        /// nothing to the store.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Det finns inga bilder att visa")]
        [GlobalizationKey(Culture = "en", DefaultValue = "There are no images to display")]
        public string ImageListNoImages { get; set; }
    }
}
