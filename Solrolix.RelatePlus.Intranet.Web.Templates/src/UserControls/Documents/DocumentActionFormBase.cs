namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Documents;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

    using EPiServer;
    using EPiServer.Web.Hosting;

    /// <summary>
    /// Base class for user controls related to launching actions from the DocumentList user control
    /// </summary>
    public abstract class DocumentActionFormBase : RelatePlusUserControlBase<GeneralDocumentsGlobalization>
    {
        /// <summary>
        /// Redirect the user to the document list control
        /// </summary>
        public void RedirectToDocumentList()
        {
            // Starts from the current URL so that other query parameters are kept.
            var url = new UrlBuilder(this.Request.RawUrl);
            // Removing the tab and selected-file parameters returns the page to the plain document
            // list.
            url.QueryCollection.Remove("tab");
            url.QueryCollection.Remove(this.SelectedEntities.GetQueryStringParam(typeof(VersioningFile)));
            this.Response.Redirect(url.ToString());
        }

        /// <summary>
        /// Gets or sets the selected file
        /// </summary>
        public virtual VersioningFile SelectedFile { get; set; }
    }
}
