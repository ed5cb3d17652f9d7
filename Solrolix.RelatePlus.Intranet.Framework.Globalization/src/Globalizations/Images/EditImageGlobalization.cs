/*
 * Adds the edit-image heading, with en and sv defaults, under the Images.Image.EditImage prefix to
 * the texts inherited from GeneralImageGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    [GlobalizationSection(KeyPrefix = "Images.Image.EditImage")]
    public class EditImageGlobalization : GeneralImageGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ändra bild")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Edit Image")]
        public string EditImageHeading { get; set; }
    }
}
