/*
 * Fills the error page's fixed heading and apology text on load, then runs the base page's own
 * load handling.
 */
using System;
using System.Web.UI;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages
{
    /// <summary>
    /// Page class for Error.aspx
    /// </summary>
    public partial class Error : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            this.literalErrorHeading.Text = "Oops!";
            this.literalErrorText.Text = " Something went wrong, sorry.";

            base.OnLoad(e);
        }
    }
}
