/*
 * Collects the document area's texts under KeyPrefix Documents, grouped by the comment markers
 * into general headings, the categorize and rename forms, the document list, the new file page,
 * the new version page and the version list. Each string property has one English and one Swedish
 * default set through GlobalizationKey attributes. Several properties hold identical defaults,
 * such as Upload / Ladda upp on both upload buttons, yet each keeps its own property and attribute
 * pair, so changing one leaves the others as they are.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Documents
{
    [GlobalizationSection(KeyPrefix = "Documents")]
    public class GeneralDocumentsGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Documents")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Dokument")]
        public string DocumentsHeading { get; set; }

        /// <summary>
        /// {0} takes one value naming the place the documents are in; formatting with Sales gives
        /// Documents in Sales, or Dokument under Sales in Swedish.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Documents in {0}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Dokument under {0}")]
        public string DocumentsInHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Filter Documents")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Filtrera dokument")]
        public string FilterDocumentsHeading { get; set; }


        /// <summary>
        /// English Submit is paired with Swedish Spara, the same pair RenameFormSaveButton uses.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Submit")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Spara")]
        public string SaveCategorySelectionButton { get; set; }

        // CATEGORIZE FORM
        [GlobalizationKey(Culture = "sv", DefaultValue = "Välj kategorier")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Choose categories")]
        public string CategorizeChooseCategoriesLabel { get; set; }

        /// <summary>
        /// Message for a selection where some documents may not be categorized; the wording speaks
        /// of some, not all, of the selected documents.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "You may not categorize some of the selected documents")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du får inte kategorisera några av de valda dokumenten")]
        public string CategorizeAccessDenied { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "New name")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Nytt namn")]
        public string RenameFormNewNameLabel { get; set; }

        /// <summary>
        /// Validation text for an empty new name in the rename form.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Enter name")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ange namn")]
        public string RenameFormMustEnterName { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Submit")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Spara")]
        public string RenameFormSaveButton { get; set; }

        // DOCUMENT LIST



        [GlobalizationKey(Culture = "en", DefaultValue = "Documents")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Dokument")]
        public string DocumentListHeader { get; set; }

        /// <summary>
        /// Swedish Ta bort here, while ClubFormGlobalization's DeleteHeading uses Radera for the
        /// same English Delete.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Delete")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ta bort")]
        public string DocumentListDeleteFile { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Upload file")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ladda upp fil")]
        public string UploadFileButton { get; set; }

        /// <summary>
        /// Button texts for document versions: New version / Ny version here and Versions /
        /// Versioner below.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ny version")]
        [GlobalizationKey(Culture = "en", DefaultValue = "New version")]
        public string NewVersionButton { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Versioner")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Versions")]
        public string VersionsButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Categorize")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Kategorisera")]
        public string Categorizebutton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Rename")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Byt namn")]
        public string RenameButton { get; set; }

        /// <summary>
        /// Column headers of the document list: name, author and last-updated date.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Namn")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Name")]
        public string ColumnName { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Author")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapare")]
        public string ColumnAuthor { get; set; }

        /// <summary>
        /// ColumnDate reads Last updated, while VersionsColumnDate in the version list reads plain
        /// Date.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Senast uppdaterad")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Last updated")]
        public string ColumnDate { get; set; }

        /// <summary>
        /// The English default ends with a full stop and says No documents found, while the Swedish
        /// reads Inga dokument without one.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "No documents found.")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Inga dokument")]
        public string DocumentListNotDocuments { get; set; }

        // NEW FILE PAGE
        [GlobalizationKey(Culture = "sv", DefaultValue = "Välj fil")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Select file")]
        public string UploadFormSelectFileLabel { get; set; }

        /// <summary>
        /// English matches NewVersionFormMustSelectFile word for word, while the Swedish defaults
        /// differ, ange here against välja there.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du måste ange en fil")]
        [GlobalizationKey(Culture = "en", DefaultValue = "You have to select a file")]
        public string UploadFormMustSelectFile { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Upload")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ladda upp")]
        public string UploadFormUploadButton { get; set; }

        /// <summary>
        /// Name and categories on the upload page are marked optional in both cultures, with
        /// (frivilligt) in Swedish where the club form uses (valfritt).
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Name (optional)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Namn (frivilligt)")]
        public string UploadFormNameLabel { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Choose categories (optional)")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Välj kategorier (frivilligt)")]
        public string UploadFormChooseCategories { get; set; }


        // NEW VERSION PAGE
        [GlobalizationKey(Culture = "en", DefaultValue = "Select file")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Välj fil")]
        public string NewVersionFormSelectFile { get; set; }

        /// <summary>
        /// Same English texts as the upload page's select-file validation and button, kept as
        /// separate properties for the new version page.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "You have to select a file")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du måste välja en fil")]
        public string NewVersionFormMustSelectFile { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Ladda upp")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Upload")]
        public string NewVersionFormUploadButton { get; set; }


        // LIST VERSION PAGE
        [GlobalizationKey(Culture = "sv", DefaultValue = "Datum")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Date")]
        public string VersionsColumnDate { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Author")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapare")]
        public string VersionsColumnAuthor { get; set; }

        /// <summary>
        /// Link text for opening one past version, next to its date and author columns.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Open this version")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Öppna denna version")]
        public string VersionsOpenVersion { get; set; }

        /// <summary>
        /// Status text for the version that is current; VersionsMakeCurrentButton below is the
        /// action text for making another one current.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Current")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Nuvarande")]
        public string VersionsCurrentVersionStatus { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Gör nuvarande")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Make current")]
        public string VersionsMakeCurrentButton { get; set; }

        /// <summary>
        /// Restore text and, below, its confirmation question, both in English and Swedish.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Restore file to this version")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Återställ fil till denna version")]
        public string VersionsRestoreVersion { get; set; }

        /// <summary>
        /// Confirmation text phrased as a yes-or-no question about restoring to the chosen version.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Are you sure you want to restore to this version?")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Är du säker på att du vill återställa denna versionen?")]
        public string VersionsRestoreVersionAreYouSure { get; set; }
      
    }
}
