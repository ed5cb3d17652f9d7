namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubSingleImage
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.SingleImage singleImage;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CommentList commentList;
    }
}
