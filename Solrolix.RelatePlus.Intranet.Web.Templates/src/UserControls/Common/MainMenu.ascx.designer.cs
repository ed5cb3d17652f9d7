namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class MainMenu
    {
        protected global::EPiServer.Web.WebControls.MenuList menuList;
    }
}
