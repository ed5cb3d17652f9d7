/*
 * Resolves the profile's user during Init and fails the request if there is none. The user is
 * handed to the header control and bound before base.OnInit raises the Init event, so the header
 * already carries the user when later stages run. The placeholders receive the content pages'
 * markup.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.MasterPages
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Utilities.Urls;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Profile;

    using EPiServer.Common.Security;

    /// <summary>
    /// Master page for all profile pages
    /// </summary>
    public class ProfileMasterPage : MasterPage
    {
        protected ProfileEntityHeader profileEntityHeader;
        protected ContentPlaceHolder contentPlaceHolderEntityContent;
        protected ContentPlaceHolder contentPlaceHolderInlineJavascript;

        #region Protected Methods

        /// <summary>
        /// Handles the Init event of this user control
        /// </summary>
        /// <param name="e">Event Handler</param>
        protected override void OnInit(EventArgs e)
        {
            // The selected user is looked up on every request, postbacks included, so the header
            // is rebound each time.
            var user = new SelectedEntitiesHelper().GetSelectedUser();
            if (user == null)
            {
                // A generic exception rather than a redirect, so no profile page renders with an
                // empty header.
                throw new Exception("Missing or invalid user");
            }

            this.profileEntityHeader.User = user;
            this.profileEntityHeader.DataBind();

            base.OnInit(e);
        }

        #endregion Protected Methods
    }
}
