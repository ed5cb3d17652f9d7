/*
 * Provides the create and edit form for a calendar event, bound to a parent calendar and
 * optionally to an existing event. DataBind fills the controls only on the first request: existing
 * values first when editing, then labels, categories and validator texts, plus default start and
 * end times for a new event. On postback two custom validators check the date and time boxes. The
 * save handler then either creates the event in the parent calendar or updates a copy of the
 * edited one, and redirects to the event's page. The remove handler deletes the selected event and
 * redirects to its list.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events;
using Solrolix.RelatePlus.Intranet.Web.Templates.WebControls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.BaseLibrary;
using EPiServer.Common.Categories;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Common;
using EPiServer.Common.Cache;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events
{
    /// <summary>
    /// View class for EventForm.ascx.cs
    /// </summary>
    public partial class EventForm : Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base.FormControlBase<Event, EPiServer.Community.Calendar.Calendar, EventFormGlobalization>
    {
        public override void DataBind()
        {
            // Binding without a calendar is an error, for both create and edit.
            if (ParentEntity == null)
                throw new Exception("Missing calendar");

            // On postback nothing is reset, so the values the user entered reach the save handler.
            if (!IsPostBack)
            {
                // Edit values are set first, so InitControls binds the category control with the
                // event's categories and skips the default dates.
                if (EntityToEdit != null)
                {
                    InitControlsForEdit(EntityToEdit);
                }

                InitControls();
            }
        }

        private void InitControls()
        {
            labelTitle.Text = Translations.Name;
            labelBody.Text = Translations.Description;
            labelOrganizer.Text = Translations.Organizer;
            labelPlace.Text = Translations.Location;
            labelScheduling.Text = Translations.DateAndTime;
            labelStartDate.Text = Translations.StartTime;
            labelEndDate.Text = Translations.EndTime;
            labelCategories.Text = Translations.SelectCategories;
            if (AllowCategorization)
            {
                placeHolderCategories.Visible = true;
                categorySelection.Categories = CategoryUtility.GetSelectableEventCategories();
                // A preset category replaces any earlier selection, including an edited event's
                // own categories.
                if (SelectedCategory != null)
                {
                    categorySelection.SelectedCategories = new List<ICategory> { SelectedCategory };
                }
                categorySelection.DataBind();
            }
            linkButtonSave.Text = Translations.SubmitButton;

            requiredFieldValidatorHeader.Text = Translations.TitleRequired;
            customValidatorStartDate.Text = Translations.InvalidStartDate;
            customValidatorEndDate.Text = Translations.InvalidEndDate;

            // Only new events get default times: a start at the next half or whole hour, lasting
            // one hour.
            if (EntityToEdit == null)
            {
                DateTime startDate = RoundToEvenHalfOrWholeHour(DateTime.Now);
                DateTime endDate = startDate.AddHours(1);
                textBoxStartDate.Text = startDate.ToFormatted(DateFormat.YearMonthDayDotted);
                textBoxStartTime.Text = startDate.ToFormatted(DateFormat.HoursAndMinutes);
                textBoxEndDate.Text = endDate.ToFormatted(DateFormat.YearMonthDayDotted);
                textBoxEndTime.Text = endDate.ToFormatted(DateFormat.HoursAndMinutes);
            }
            checkBoxAllDay.Text = Translations.AllDayEvent;
        }

        /// <summary>
        /// Minutes up to 30 give half past the same hour, and minutes above 30 give the next whole
        /// hour. So 10:05 becomes 10:30, 10:30 stays 10:30, 10:31 becomes 11:00, and 23:45 becomes
        /// 00:00 of the next day. Seconds and smaller parts are dropped.
        /// </summary>
        private DateTime RoundToEvenHalfOrWholeHour(DateTime dateTime)
        {
            if (dateTime.Minute > 30)
            {
                dateTime = dateTime.AddHours(1);
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0);
            }

            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 30, 0);
        }

        private void InitControlsForEdit(Event evt)
        {
            textBoxTitle.Text = evt.Header;
            editorBody.Text = evt.Body;
            textBoxOrganizer.Text = evt.ArrangerName;
            textBoxPlace.Text = evt.Place;
            // A start at exactly midnight is read as an all-day event. The time boxes then stay
            // empty and the all-day checkbox is ticked.
            bool isAllDayEvent = (evt.StartDate.Hour == 0 && evt.StartDate.Minute == 0);
            textBoxStartDate.Text = evt.StartDate.ToFormatted(DateFormat.YearMonthDayDotted);
            if (!isAllDayEvent)
            {
                textBoxStartTime.Text = evt.StartDate.ToFormatted(DateFormat.HoursAndMinutes);
            }
            else
            {
                checkBoxAllDay.Checked = true;
            }
            // An end equal to the start leaves the end boxes empty, and the save handler turns an
            // empty end back into an end equal to the start.
            if (evt.EndDate != evt.StartDate)
            {
                textBoxEndDate.Text = evt.EndDate.ToFormatted(DateFormat.YearMonthDayDotted);
                if (!isAllDayEvent)
                {
                    textBoxEndTime.Text = evt.EndDate.ToFormatted(DateFormat.HoursAndMinutes);
                }
            }

            // The remove button is made visible, labelled and given a confirmation only when the
            // user may remove the event.
            if (SecurityManager.Instance.CanRemoveEvent(CurrentUser, evt))
            {
                linkButtonRemove.Text = Translations.DeleteEventButton;
                linkButtonRemove.Visible = true;
                MakeConfirmable(linkButtonRemove);
            }

            if (AllowCategorization)
            {
                categorySelection.SelectedCategories = CategoryUtility.GetEventCategories(evt);
            }
        }

        private void MakeConfirmable(LinkButton linkButton)
        {
            // Appends the confirmable CSS class to any existing classes and puts the translated
            // confirmation text in the rel attribute.
            linkButton.CssClass += " confirmable";
            linkButton.Attributes["rel"] = Translations.Confirm;
        }

        private string GetSelectedStartDateAndTimeString()
        {
            // Joins the trimmed date and time with a space. When both boxes are empty the result
            // is a single space, which the validators treat as blank.
            return textBoxStartDate.Text.Trim() + " " + textBoxStartTime.Text.Trim();
        }

        private string GetSelectedEndDateAndTimeString()
        {
            return textBoxEndDate.Text.Trim() + " " + textBoxEndTime.Text.Trim();
        }

        protected void linkButtonRemove_Click(object sender, EventArgs e)
        {
            // The event is taken from the request again and the remove right is rechecked. Without
            // that right the click does nothing.
            Event evt = SelectedEntities.GetSelectedEvent();
            if (!SecurityManager.Instance.CanRemoveEvent(CurrentUser, evt))
                return;

            // Generate page URL prior to removal else we get empty URL (since club entity is removed)
            string pageURL = this.GetEventListUrl(evt);
            CalendarHandler.Instance.RemoveEvent(evt);

            Response.Redirect(pageURL);
        }

        private string GetEventListUrl(Event evt)
        {
            // Club events lead back to the club's calendar list, and other events lead to the
            // global events page.
            Club club = ClubContextManager.Instance.GetClubOwner(evt);
            if (club != null)
                return club.GetClubCalendarEventsUrl();

            return Settings.Events.GetUrl(false, false);
        }

        protected void customValidatorStartDate_ServerValidate(object source, ServerValidateEventArgs args)
        {
            string selectedDate = this.GetSelectedStartDateAndTimeString();

            // Two empty boxes give just a space, which counts as blank and fails. Any text that
            // DateTime.TryParse rejects under the current culture fails too.
            if (string.IsNullOrWhiteSpace(selectedDate))
            {
                // If selected start-date is empty, set validation to false
                args.IsValid = false;
            }
            else
            {
                // Check if selected start-date is a valid DateTime
                DateTime validatedDate;
                bool parseCheck = DateTime.TryParse(selectedDate, out validatedDate);

                if (!parseCheck)
                    args.IsValid = false;
            }
        }

        protected void customValidatorEndDate_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // It's ok for end-date to be empty, in that case it has to be same as StartDate
            string endDate = this.GetSelectedEndDateAndTimeString();
            // A blank end is valid, and the save handler then ends the event at its start.
            if (string.IsNullOrWhiteSpace(endDate))
            {
                return;
            }
            else
            {
                // Check if selected end-date is a valid DateTime
                DateTime validatedEndDate;
                bool parseCheck = DateTime.TryParse(endDate, out validatedEndDate);

                if (!parseCheck)
                    args.IsValid = false;

                string startDate = this.GetSelectedStartDateAndTimeString();

                DateTime validatedStartDate;
                bool startParseCheck = DateTime.TryParse(startDate, out validatedStartDate);
                // The order check runs only when the start parses. An end before the start fails,
                // while an end equal to the start passes.
                if (startParseCheck && validatedEndDate < validatedStartDate)
                {
                    args.IsValid = false;
                }
            }
        }

        protected void linkButtonSave_Click(object sender, EventArgs e)
        {
            // Validators have run before this click handler, so an invalid page goes to
            // MarkAsInvalid and nothing is saved.
            if (!Page.IsValid)
            {
                MarkAsInvalid();
                return;
            }

            string title = textBoxTitle.Text;
            string body = editorBody.Text;
            string organizer = textBoxOrganizer.Text;
            string place = textBoxPlace.Text;
            IEnumerable<ICategory> selectedCategories = categorySelection.SelectedCategories;

            // The start text has already passed the start validator, which used DateTime.TryParse
            // on this same string.
            DateTime startDate = DateTime.Parse(this.GetSelectedStartDateAndTimeString());
            DateTime endDate;

            // If end-date is omitted, it has to be same as start-date
            if (!DateTime.TryParse(this.GetSelectedEndDateAndTimeString(), out endDate))
            {
                endDate = startDate;
            }

            Event changedEvent = EntityToEdit;
            // Add new
            if (changedEvent == null)
            {
                // New events are created in the parent calendar with the current user as author.
                // Organizer and categories are set before AddEvent, and the event AddEvent returns
                // supplies the redirect URL.
                changedEvent = new Event(ParentEntity, title, body, new UserAuthor(CurrentUser), startDate, endDate, string.Empty, place);
                changedEvent.ArrangerName = organizer;
                foreach (ICategory category in selectedCategories)
                {
                    changedEvent.Categories.Add(category);
                }

                changedEvent = EPiServer.Community.Calendar.CalendarHandler.Instance.AddEvent(changedEvent);
            }
            // Edit existing
            else
            {
                // Edits are made on a clone of the edited event, and that clone is what
                // UpdateEvent receives.
                changedEvent = (Event)EntityToEdit.Clone();

                changedEvent.Header = title;
                changedEvent.Body = body;
                changedEvent.ArrangerName = organizer;
                changedEvent.Place = place;
                changedEvent.StartDate = startDate;
                changedEvent.EndDate = endDate;

                IEnumerable<ICategory> eventCurrentCategories = CategoryUtility.GetEventCategories(changedEvent);
                // The clone's current categories are swapped for the form's selection in one
                // Replace call.
                changedEvent.Categories.Replace(eventCurrentCategories, selectedCategories);

                CalendarHandler.Instance.UpdateEvent(changedEvent);
            }

            Response.Redirect(changedEvent.GetUrl());
        }
    }
}
