/*
 * Shows a single event, which must exist, be approved and be viewable by the current user before
 * the event control, the event filter box and the event's comment list are bound. A failed view
 * check throws AccessDeniedException, which the base page's OnError turns into a login redirect; a
 * missing or unapproved event throws a plain exception instead.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Events;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Events;
using EPiServer.Common.Security;
using EPiServer.Community.Calendar;
using Solrolix.RelatePlus.Intranet.Utilities.CMS;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events
{
    public class SingleEvent : RelatePlusPageBase<SingleEventPageType, GeneralEventsGlobalization>
    {
        protected FilterSelection filterSelection;
        protected Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events.SingleEvent singleEvent;
        protected CommentList commentList;

        protected override void OnLoad(EventArgs e)
        {
            //validate
            var selectedEvent = SelectedEntities.GetSelectedEvent();
            ValidateEntity(selectedEvent);

            if (!SecurityManager.Instance.CanViewEvent(CurrentUser, selectedEvent))
            {
                throw new AccessDeniedException();
            }

            singleEvent.Event = SelectedEntities.GetSelectedEvent();
            singleEvent.DataBind();

            filterSelection.FilteringManager = new EventFilteringManager();
            // The filter links are built on the events listing URL from settings, not on this
            // page's URL.
            filterSelection.BaseUrl = Settings.Events.GetUrl();
            filterSelection.Heading = Translations.FilterEventsHeading;
            filterSelection.DataBind();

            commentList.EntityReference = selectedEvent;
            commentList.DataBind();

            // This is called last, so the page's Load event is raised only after the controls are
            // bound.
            base.OnLoad(e);
        }
    }
}
