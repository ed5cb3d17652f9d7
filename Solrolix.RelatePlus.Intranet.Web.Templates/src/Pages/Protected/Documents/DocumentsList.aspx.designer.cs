namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Documents
{
    public partial class DocumentsList
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentsList documentsList;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
