/*
 * Lists a club's calendar events with paging and, for permitted users, shows an inline form to
 * create an event. OnLoad takes the calendar from the selected club, checks view rights (throwing
 * on denial) and add rights. The create form is only set up when the user may add events. The
 * overrides give the base list page the event list, a page size of 20 and the pager.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Events;
    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
    using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
    using Solrolix.RelatePlus.Intranet.Framework.Security;
    using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events;

    using EPiServer.Common.Security;
    using EPiServer.Community.Calendar;

    public class ClubEvents : ClubListPageBase<EventFilteringManager, ClubEventsPageType, ClubEventGlobalization>
    {
        protected Literal literalHeading;
        protected PlaceHolder placeHolderAddEvent;
        protected HtmlGenericControl liCreateEvent;
        protected HyperLink hyperLinkCreateEvent;
        protected EventForm eventForm;
        protected EventList eventList;
        protected Paging paging;

        protected override void OnLoad(EventArgs e)
        {
            var calendar = this.SelectedClub.Calendar;
            // The calendar is passed to the shared entity validation before the security checks
            // use it.
            this.ValidateEntity(calendar, "entity");
            if (!SecurityManager.Instance.CanViewEvents(this.CurrentUser, calendar))
            {
                throw new AccessDeniedException();
            }

            // Adding is checked separately from viewing, so a viewer without add rights sees the
            // list but the add placeholder keeps whatever visibility the markup gives it.
            if (SecurityManager.Instance.CanAddEvent(this.CurrentUser, calendar))
            {
                this.InitAddEvent(calendar);
            }

            this.literalHeading.Text = this.Translations.EventListHeading;

            base.OnLoad(e);
        }

        private void InitAddEvent(EPiServer.Community.Calendar.Calendar calendar)
        {
            // Only the exact query value "1" marks the create tab active; "true" or "01" do not.
            if (this.Request.QueryString["expand"] == "1")
            {
                // Appends to any existing class; with no class attribute, null plus " active"
                // gives " active".
                this.liCreateEvent.Attributes["class"] += " active";
            }

            this.hyperLinkCreateEvent.Text = this.Translations.CreatEventHeading;
            // The add placeholder is only made visible here, after the add-right check.
            this.placeHolderAddEvent.Visible = true;
            this.eventForm.AllowCategorization = false;
            this.eventForm.ParentEntity = calendar;
            // The form is bound after ParentEntity is set, so it binds against this club's
            // calendar.
            this.eventForm.DataBind();
        }

        public override IListControl ListControl
        {
            get { return this.eventList; }
        }

        public override int PageSize
        {
            get
            {
                return 20;
            }
        }

        public override Paging PagingControl
        {
            get { return this.paging; }
        }
    }
}
