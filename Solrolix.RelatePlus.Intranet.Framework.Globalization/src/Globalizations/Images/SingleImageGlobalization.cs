/*
 * Holds the single image view's texts under KeyPrefix Images.Image: next and previous links, a
 * full-size download link and an edit link, each with English and Swedish defaults.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    [GlobalizationSection(KeyPrefix = "Images.Image")]
    public class SingleImageGlobalization : GeneralImageGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Next image")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Nästa bild")]
        public string NextImageLinkText { get; set; }


        [GlobalizationKey(Culture = "en", DefaultValue = "Previous image")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Föregående bild")]
        public string PreviousImageLinkText { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Download fullsize")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ladda ner full storlek")]
        public string DownloadFullSizeLinkText { get; set; }

        /// <summary>
        /// Edit is Ändra here, while SingleTopicGlobalization uses Redigera for the same English
        /// word.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Edit")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ändra")]
        public string EditLinkText { get; set; }
    }
}
