using System;
using System.Collections.Generic;
using System.Web.Hosting;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Common.Categories;
using EPiServer.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    /// <summary>
    /// Form that uploads a document to a directory.
    /// </summary>
    public partial class DocumentUpload : DocumentActionFormBase
    {
        /// <summary>
        /// Gets or sets the selected category.
        /// </summary>
        /// <value>The selected category.</value>
        public ICategory SelectedCategory { get; set; }

        /// <summary>
        /// Gets or sets the directory that the file will be uploaded to.
        /// </summary>
        /// <value>The directory.</value>
        public VersioningDirectory Directory { get; set; }

        /// <summary>
        /// Gets or sets whether categorization is allow
        /// </summary>
        /// <value>
        /// whether categorization is allow.
        /// </value>
        public bool AllowCategorization { get; set; }

        /// <summary>
        /// When overridden in a derived class, binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            // Without a target directory the form binds nothing. The click handler checks the same
            // condition.
            if (Directory == null)
            {
                return;
            }
            // Texts and category choices are set only on the first request, so a postback does not
            // overwrite what the user entered.
            if (!IsPostBack)
            {
                labelChooseFile.Text = Translations.UploadFormSelectFileLabel;
                requiredFieldValidatorSelectFile.Text = Translations.UploadFormMustSelectFile;
                linkButtonUploadFile.Text = Translations.UploadFormUploadButton;
                labelDocumentTitle.Text = Translations.UploadFormNameLabel;

                labelChooseCategories.Text = Translations.UploadFormChooseCategories;
                // The category section is made visible only here, and only when categorization is
                // allowed.
                if (AllowCategorization)
                {
                    placeHolderCategorize.Visible = true;
                    categorySelectionUpload.Categories = CategoryUtility.GetSelectableDocumentCategories();

                    if (SelectedCategory != null)
                    {
                        // Preselects the category passed in by the parent list.
                        categorySelectionUpload.SelectedCategories = new List<ICategory>{ SelectedCategory };
                    }
					categorySelectionUpload.DataBind();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the linkButtonUploadFile control.
        /// Uploads a new document and redirects to the document list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void linkButtonUploadFile_Click(object sender, EventArgs e)
        {
            if (Directory == null || !Page.IsValid)
            {
                return;
            }
            var title = textBoxDocumentTitle.Text;

            // The title is taken from the text box as typed.
            DocumentManager.Instance.UploadFile(fileInput.FileContent, 
                                                fileInput.FileName, 
                                                title, 
                                                Directory, 
                                                CurrentUser, 
                                                categorySelectionUpload.SelectedCategories,
                                                false);
            // Runs only after UploadFile returns. If the upload throws, there is no redirect.
            RedirectToDocumentList();
        }
    }
}
