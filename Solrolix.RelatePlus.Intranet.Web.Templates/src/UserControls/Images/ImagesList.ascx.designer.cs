namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    public partial class ImagesList
    {
        protected global::System.Web.UI.WebControls.ListView listViewImages;
    }
}
