namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images
{
    /// <summary>
    /// Texts for the page that edits uploaded images, found under the "Images.EditUploadedImages"
    /// section. The class inherits from the image base class, so image keys can be reached from
    /// here as well.
    /// </summary>
    [GlobalizationSection(KeyPrefix = "Images.EditUploadedImages")]
    public class EditUploadedImagesGlobalization : GeneralImageGlobalization
    {

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Back")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Tillbaka")]
        public string BackLinkText { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Submit")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Skicka")]
        public string SubmitButtonText { get; set; }

        /// <summary>
        /// Shown above the name column of the uploaded images being edited.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Name")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Namn")]
        public string NameHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Kategori")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Category")]
        public string CategoryHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Remove image")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ta bort bild")]
        public string RemoveImageLinkbuttonText { get; set; }

        /// <summary>
        /// Message shown when the name is left empty. The Swedish default is shorter than the
        /// English one.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You need to enter a name")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Namn krävs")]
        public string RequiredNameText { get; set; }
    }
}
