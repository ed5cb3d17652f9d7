namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
    public partial class RssReader
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.RssReader rssReader;
    }
}
