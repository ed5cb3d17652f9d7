namespace Solrolix.RelatePlus.Intranet.Web.Templates.MasterPages
{
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Standard master page from which most pages are derived
    /// </summary>
    public class StandardMasterPage : MasterPage
    {
        /// <summary>
        /// Content pages supply their markup through these placeholders, matched by ID in the
        /// .master file.
        /// </summary>
        protected ContentPlaceHolder contentPlaceHolderPageContent;
        protected ContentPlaceHolder contentPlaceHolderInlineJavascript;
    }
}
