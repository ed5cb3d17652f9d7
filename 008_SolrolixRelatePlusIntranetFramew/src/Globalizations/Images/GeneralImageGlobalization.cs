namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    /// <summary>
    /// Base for image sections; inherited texts keep the "Images" prefix.
    /// </summary>
    [GlobalizationSection(KeyPrefix = "Images")]
    public class GeneralImageGlobalization : GeneralGlobalization
    {
        /// <summary>
        /// Only an English default exists, so under Swedish this property is left unset and stays
        /// null.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Filter images")]
        public string FilterImageHeader { get; set; }
        [GlobalizationKey(Culture = "sv", DefaultValue = "Det finns inga bilder att visa")]
        [GlobalizationKey(Culture = "en", DefaultValue = "There are no images to display")]
        public string ImageListNoImages { get; set; }
    }
}
