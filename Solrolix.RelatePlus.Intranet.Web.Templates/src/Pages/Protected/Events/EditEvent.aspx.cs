/*
 * Shows the edit form for the event selected by the request, after the base page's entity and club
 * ownership checks and a check that the current user may edit it. The event and its calendar are
 * handed to the event form, which is then bound. Categories can be chosen only for events that
 * have no club owner.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Events;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events
{
    /// <summary>
    /// Page class for EditEvent.aspx
    /// </summary>
    public partial class EditEvent : RelatePlusPageBase<EditEventPageType, GeneralEventsGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            var evt = SelectedEntities.GetSelectedEvent();
            ValidateEntity(evt, "entity");
            ValidateClubOwnership(evt);

            // Missing edit rights end the request with an exception, so nothing below runs for
            // such users.
            if (!SecurityManager.Instance.CanEditEvent(CurrentUser, evt))
            {
                throw new AccessDeniedException();
            }

            literalHeader.Text = Translations.EditEventHeading;

            eventForm.EntityToEdit = evt;
            eventForm.ParentEntity = evt.Calendar;
            eventForm.AllowCategorization = true;

            var club = ClubContextManager.Instance.GetClubOwner(evt);
            if (club != null)
            {
                eventForm.AllowCategorization = false;
            }
            eventForm.DataBind();

            base.OnLoad(e);
        }
    }
}
