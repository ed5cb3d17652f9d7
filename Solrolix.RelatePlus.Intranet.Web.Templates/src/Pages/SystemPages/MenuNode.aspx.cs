/*
 * A menu placeholder page that never shows content of its own: after the base load it redirects
 * the browser to its first child page, or to the site start page when it has no children.
 */
using System;

using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.SystemPages
{
    /// <summary>
    /// The menu node.
    /// </summary>
    public partial class MenuNode : RelatePlusPageBase<MenuNodePageType, GeneralGlobalization>
    {
        /// <summary>
        /// The on load.
        /// </summary>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            this.RedirectToFirstChildPage();
        }

        /// <summary>
        /// The redirect to first child page.
        /// </summary>
        private void RedirectToFirstChildPage()
        {
            // Children of the current page, taken in the order this call returns them; index 0
            // counts as first.
            var children = EPiServer.DataFactory.Instance.GetChildren(this.CurrentPageLink);

            if (children.Count > 0)
            {
                this.Response.Redirect(children[0].LinkURL, true);
                // Keeps control from falling through to the start-page redirect below.
                return;
            }

            // With no children (Count 0), the start page's LinkURL is used instead.
            this.Response.Redirect(EPiServer.DataFactory.Instance.GetPage(EPiServer.Core.PageReference.StartPage).LinkURL, true);
        }
    }
}
