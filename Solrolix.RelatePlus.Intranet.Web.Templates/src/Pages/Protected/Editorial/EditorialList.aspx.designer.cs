namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
	public partial class EditorialList
	{
		protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;
		protected global::System.Web.UI.WebControls.Literal literalHeading;
		protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.EditorialList editorialList;
		protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
	}
}
