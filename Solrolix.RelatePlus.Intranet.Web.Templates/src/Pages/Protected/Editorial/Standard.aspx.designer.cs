namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
    public partial class Standard
    {
        protected global::System.Web.UI.WebControls.Literal literalHeading;

        protected global::System.Web.UI.WebControls.Literal datePublished;

        protected global::System.Web.UI.WebControls.Literal literalMainIntro;

        protected global::System.Web.UI.WebControls.Literal literalMainBody;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.LinksList linksList;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CommentList commentList;
    }
}
