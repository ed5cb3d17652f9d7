namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Start
{
    public partial class NewsFeedSettings
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedFilterSelection newsFeedFilterSelection;

        protected global::System.Web.UI.WebControls.Literal literalHeading;

        protected global::System.Web.UI.WebControls.Label labelCategories;

        protected global::System.Web.UI.WebControls.ListBox dropDownCategories;

        protected global::System.Web.UI.WebControls.Label labelClubs;

        protected global::System.Web.UI.WebControls.ListBox dropDownClubs;

        protected global::System.Web.UI.WebControls.Label labelMemberCategoies;

        protected global::System.Web.UI.WebControls.ListBox dropDownMemberCategories;

        protected global::System.Web.UI.WebControls.Literal literalBlogs;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonSubmit;
    }
}
