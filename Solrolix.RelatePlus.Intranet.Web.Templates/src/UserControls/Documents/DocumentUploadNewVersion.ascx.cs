namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    using System;
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Documents;
    using Solrolix.RelatePlus.Intranet.Framework.Security;

    using EPiServer.Web.Hosting;

    /// <summary>
    /// User control for uploading new versions
    /// </summary>
    public class DocumentUploadNewVersion : DocumentActionFormBase
    {
        protected Label labelChooseFileUpdate;
        protected RequiredFieldValidator requiredFieldValidatorSelectFileUpdate;
        protected FileUpload fileInputUpdate;
        protected LinkButton linkButtonUploadFileUpdate;

        /// <summary>
        /// Handles the DataBind event of this user control
        /// </summary>
        public override void DataBind()
        {
            // Texts are set only on the first request, and postbacks rely on view state to keep
            // them.
            if (!this.IsPostBack)
            {
                this.labelChooseFileUpdate.Text = this.Translations.NewVersionFormSelectFile;
                this.requiredFieldValidatorSelectFileUpdate.Text = this.Translations.NewVersionFormMustSelectFile;
                this.linkButtonUploadFileUpdate.Text = this.Translations.NewVersionFormUploadButton;
            }
        }

        #region Protected Methods

        /// <summary>
        /// Handles the Click event of the linkButtonUploadFileUpdate control, updates a file with a new version
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Argument</param>
        protected void linkButtonUploadFileUpdate_Click(object sender, EventArgs e)
        {
            // With no file, failed validation or no edit right, the click makes no changes.
            if (this.SelectedFile == null || !this.Page.IsValid || !SecurityManager.Instance.CanEditDocument(this.CurrentUser, this.SelectedFile))
            {
                return;
            }

            var file = this.SelectedFile;
            // The existing title is carried over to the new version.
            var summary = DocumentManager.Instance.TryGetSummary(file);
            // Uploads under the same name into the file's own directory, so the upload becomes a
            // new version of this file.
            DocumentManager.Instance.UploadFile(this.fileInputUpdate.FileContent, file.Name, summary.Title, (VersioningDirectory)file.Parent, this.CurrentUser, null, true);

            // All this does is clean the queries and redirect the user back to the overview page
            this.RedirectToDocumentList();
        }

        #endregion
    }
}
