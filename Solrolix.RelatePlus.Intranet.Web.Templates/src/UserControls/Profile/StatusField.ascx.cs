/*
 * Shows the status message of the profile's selected user and lets users edit their own. The first
 * request renders display mode. The edit link switches to edit mode, pre-filled with the current
 * user's message. Save stores the trimmed text with the current time only if it changed, then
 * redraws display mode. On another user's profile with no message, the whole control hides itself.
 */
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using System;
using Community = EPiServer.Community;
namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Profile
{
    public partial class StatusField : RelatePlusUserControlBase<StatusFieldGlobalization>
    {
        /// <summary>
        /// Can the displayed user ( <see cref ="ISelectedEntitiesHolder" />) edit the field?
        /// </summary>
        public bool IsDisplayingCurrentUser
        {
            get 
            {
                // The property is true only when the selected profile user is the signed-in user,
                // compared with EntityEquals.
                var selectedUser = SelectedEntities.GetSelectedUser();
                return selectedUser.EntityEquals(CurrentUser);
            }
        }
        /// <summary>
        /// Process the <see cref="P:System.Web.UI.Control.Load" /> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var user = SelectedEntities.GetSelectedUser();
            // Display is initialised only on the first request; on postbacks the controls keep
            // their view state and the click handlers switch modes.
            if(!IsPostBack)
            {
                InitDisplay(user);
            }
        }

        /// <summary>
        /// Displays the in display/edit mode
        /// </summary>
        /// <param name="user">User whose profile is handled.</param>
        private void InitDisplay(IUser user)
        {
            // Only the profile's owner gets the edit link shown and the link texts set; for other
            // users the edit link keeps its markup visibility.
            if (IsDisplayingCurrentUser)
            {
                linkButtonEnableUpdateStatus.Visible = true;
                linkButtonEnableUpdateStatus.Text = Translations.UpdateStatusLinkButtonText;
                linkButtonUpdateStatus.Text = Translations.SaveLinkButtonText;
            }
            
            // Display mode and an empty message are reset each time, so an old message does not
            // remain when the new status is empty.
            placerHolderEdit.Visible = false;
            placeHolderDisplay.Visible = true;
            literalStatusMessage.Text = string.Empty;
            
            var statusMessage = user.GetStatusMessage();
            // A null or empty message hides the control for other viewers. The owner still sees
            // it, so they can add a status, but the date literals are left unset.
            if (statusMessage == null || string.IsNullOrEmpty(statusMessage.Message))
            {
                if (!IsDisplayingCurrentUser)
                {
                    Visible = false;                   
                }
                return;
            }

            literalStatusMessage.Text = statusMessage.Message.ToFormatted(false);
            // Both literals get the same EditDate, one for display mode and one for edit mode.
            literalStatusmessageDateUpdated.Text = statusMessage.EditDate.ToFormatted();
            literalStatusmessageDateUpdatedEdit.Text = statusMessage.EditDate.ToFormatted();
        }

        /// <summary>
        /// Handles the Click event on the Edit link
        /// </summary>
        protected void linkButtonEnableUpdateStatus_Click(object sender, EventArgs e)
        {
            placerHolderEdit.Visible = true;
            placeHolderDisplay.Visible = false;

            // The message is read from CurrentUser, not the selected user; the edit link is shown
            // only when those two are the same person.
            var statusMessage = CurrentUser.GetStatusMessage();
            textBoxProfileStatus.Text = statusMessage != null ? statusMessage.Message : string.Empty;
        }

        /// <summary>
        /// Handles the Click event on the Save button
        /// </summary>
        protected void linkButtonUpdateStatus_Click(object sender, EventArgs e)
        {            
            var statusMessage = CurrentUser.GetStatusMessage();

            // The handler checks ownership on the server as well, so a save postback for someone
            // else's profile does nothing.
            if(!IsDisplayingCurrentUser)
            {
                return;
            }
            
            // Input is trimmed, so "  Busy " becomes "Busy". If the stored message is already
            // "Busy", nothing is saved and EditDate stays the same.
            var newStatus = textBoxProfileStatus.Text.Trim();
            if(statusMessage == null || (statusMessage != null && statusMessage.Message != newStatus))
            {
                // A new StatusMessage is stored with DateTime.Now as the local edit time.
                statusMessage = new StatusMessage { Message = newStatus, EditDate = DateTime.Now };
                MemberManager.Instance.SetStatusMessage(CurrentUser, statusMessage);
            }
            // Past the guard, CurrentUser is the selected user, so this redraws the same profile.
            InitDisplay(CurrentUser);
        }
    }
}
