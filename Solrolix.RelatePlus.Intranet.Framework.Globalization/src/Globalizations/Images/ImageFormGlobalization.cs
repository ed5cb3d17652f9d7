/*
 * Defines the labels, buttons and validation text of the image form under Images.ImageForm, for
 * example Images.ImageForm.NameLabel. Properties inherited from GeneralImageGlobalization keep the
 * prefix of the class that declares them.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    [GlobalizationSection(KeyPrefix = "Images.ImageForm")]
    public class ImageFormGlobalization : GeneralImageGlobalization
	{
        [GlobalizationKey(Culture = "en", DefaultValue = "Remove Image")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ta bort bild")]
        public string RemoveImageLinkButtonText { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Name")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Namn")]
        public string NameLabel { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Kategori (valfritt)")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Category (optional)")]
        public string CategoryLabel { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Tillbaka")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Back")]
        public string BackLinkButtonText { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Spara")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Submit")]
        public string SubmitLinkButtonText { get; set; }

        /// <summary>
        /// This is validator message text for an empty name. It is filled only for the en and sv
        /// languages, because those are the only Culture values given.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver ange ett namn")]
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a name")]
        public string RequiredNameText { get; set; }
    }
}
