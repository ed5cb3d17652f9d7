/*
 * Holds the image heading and the upload heading under the Clubs.Club.Image key prefix, each with
 * en and sv defaults; it derives from ClubsGlobalization and inherits that class's properties.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Clubs.Club.Image")]
    public class ClubImageGlobalization : ClubsGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bilder")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Images")]
        public string ClubImages { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Upload images")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ladda upp bilder")]
        public string UploadClubImagesHeading { get; set; }
    }
}
