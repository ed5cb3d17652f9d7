/*
 * Shows the events list for one calendar: the selected club's calendar when the current filter is
 * a club filter, else the global calendar from settings. OnLoad resolves that calendar, validates
 * it, and throws access denied if the user may not view its events. If the user may add events, it
 * sets up the create link. For a club the link points at the club's events URL with expand=1;
 * otherwise it binds an inline event form to the calendar, preselecting the filtered category.
 * Headings are set before base load.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Events;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Events;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events;
using Solrolix.RelatePlus.Intranet.Web.Templates.WebControls;
using EPiServer;
using EPiServer.Common.Security;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Core;
using Calendar = EPiServer.Community.Calendar.Calendar;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events
{
  public class Events : FilterPageBase<EventFilteringManager, EventsPageType, GeneralEventsGlobalization>
  {
    protected Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;
    protected Literal literalHeading;
    protected PlaceHolder placeHolderAddEvent;
    protected HtmlGenericControl liCreateEvent;
    protected HyperLink hyperLinkCreateEvent;
    protected EventForm eventForm;
    protected EventList eventList;
    protected Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;

    protected override void OnLoad(EventArgs e)
    {
      // Same club-or-global choice as InitAddEvent, both driven by SelectedFilter.
      var calendar = GetFilterContextCalendar();

      // Validate
      ValidateEntity(calendar, "entity");

      // Security check to see whether the user can view this context
      if (!SecurityManager.Instance.CanViewEvents(CurrentUser, calendar))
      {
        throw new AccessDeniedException();
      }

      // Security on creating
      if (SecurityManager.Instance.CanAddEvent(CurrentUser, calendar))
      {
        // Skipped entirely when the user cannot add to the context calendar, so the add area is
        // never made visible.
        InitAddEvent(calendar);
      }

      // Headers
      literalHeading.Text = GetFilterContextHeading(Translations.EventsHeading, Translations.EventsInHeading);
      filterSelection.Heading = Translations.FilterEventsHeading;

      base.OnLoad(e);
    }

    private void InitAddEvent(Calendar calendar)
    {
      // With a club filter the link navigates away to the club's events page instead of using the
      // inline form.
      var executionContextClubFilter = SelectedFilter as ClubFilter;
      if (executionContextClubFilter != null)
      {
        var club = executionContextClubFilter.Club;

        hyperLinkCreateEvent.NavigateUrl = GetClubCreateEventUrl(club);
      }
      else
      {
        // Global
        if (!SecurityManager.Instance.CanAddEvent(CurrentUser, Settings.GlobalCalendar))
        {
          // Returning here skips setting the link text and making the add placeholder visible.
          return;
        }

        // The href is "#" instead of a real URL because this branch relies on the inline event
        // form set up below.
        hyperLinkCreateEvent.Attributes["href"] = "#";
        // FilteringManager builds a new manager on each read, so this lookup uses a fresh
        // instance.
        var categoryFilter = SelectedEntities.GetSelectedFilter(FilteringManager, CurrentUser) as CategoryFilter;
        if (categoryFilter != null)
        {
          eventForm.SelectedCategory = categoryFilter.Category;
        }

        // In this branch the calendar is the global calendar, since GetFilterContextCalendar only
        // returns a club calendar for a club filter.
        eventForm.ParentEntity = calendar;
        eventForm.AllowCategorization = true;

        eventForm.DataBind();
      }

      hyperLinkCreateEvent.Text = Translations.CreateEventButton;

      placeHolderAddEvent.Visible = true;
    }

    private string GetClubCreateEventUrl(Club club)
    {
      var url = club.GetClubCalendarEventsUrl();
      // A club with no events URL yields null, which leaves the link's NavigateUrl null.
      if (string.IsNullOrEmpty(url))
      {
        return null;
      }
      
      // Adds expand=1 to the query, e.g. a URL with no query string gains "?expand=1".
      url = UriSupport.AddQueryString(url, "expand", "1");

      return url;
    }

    private Calendar GetFilterContextCalendar()
    {
      var executionContextClubFilter = SelectedFilter as ClubFilter;
      if (executionContextClubFilter != null)
      {
        var club = executionContextClubFilter.Club;

        // The club's own calendar, so club-filtered events come from that club.
        return club.Calendar;
      }
      else
      {
        return Settings.GlobalCalendar;
      }
    }

    public override FilterSelection FilterSelectionControl
    {
      get
      {
        return filterSelection;
      }
    }

    public override IListControl FilteredListControl
    {
      get
      {
        return eventList;
      }
    }

    /// <summary>
    /// Forty events per page.
    /// </summary>
    public override int PageSize
    {
      get
      {
        return 40;
      }
    }

    public override Paging PagingControl
    {
      get
      {
        return paging;
      }
    }

    /// <summary>
    /// Returns a new manager on every read; nothing is cached.
    /// </summary>
    public EventFilteringManager FilteringManager
    {
      get
      {
        return new EventFilteringManager();
      }
    }
  }
}
