/*
 * Holds the image list texts under the Images key prefix. It adds an upload button, a heading and
 * a scoped heading to those inherited from GeneralImageGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    [GlobalizationSection(KeyPrefix = "Images")]
    public class ImagesGlobalization :GeneralImageGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Upload images")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ladda upp bilder")]
        public string UploadImagesButton { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bilder")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Images")]
        public string ImagesHeading { get; set; }

        /// <summary>
        /// {0} is a format placeholder for one argument and has to stay in both culture texts.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Images in {0}")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bilder under {0}")]
        public string ImagesInHeading { get; set; }


    }
}
