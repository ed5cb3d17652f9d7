namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    public partial class DocumentsList
    {
        protected global::System.Web.UI.WebControls.Literal literalHeading;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liUploadFileButton;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkUploadFile;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liNewVersionButton;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkNewVersion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liVersionsButton;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkVersions;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liCategorizeButton;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkCategorize;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liRenameButton;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkRename;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liDeleteButton;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonDeleteDocuments;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentUpload documentUpload;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentUploadNewVersion documentUploadNewVersion;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentCategorize documentCategorize;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentRename documentRename;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentVersions documentVersions;

        protected global::System.Web.UI.WebControls.ListView listViewDocuments;
    }
}
