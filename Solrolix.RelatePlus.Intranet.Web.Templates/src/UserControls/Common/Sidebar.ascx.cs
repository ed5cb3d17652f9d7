namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    using System.Web.UI;

    /// <summary>
    /// Sidebar control
    /// </summary>
    public class Sidebar : UserControl
    {
    }
}
