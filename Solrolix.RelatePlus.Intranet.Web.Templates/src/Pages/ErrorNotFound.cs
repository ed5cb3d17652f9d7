/*
 * Shows a fixed not-found heading and message and sets the response status to 404 on every load.
 */
using System;
using System.Web.UI;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages
{
    public partial class ErrorNotFound : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            literalErrorHeading.Text = "Oops!";
            literalErrorText.Text = "Page could not be found";
            Response.StatusCode = 404;

            base.OnLoad(e);
        }
    }
}
