/*
 * Lists event filters (selectable event categories and clubs that have events) and turns a chosen
 * filter into an approved-only, start-date-ordered EventQuery whose results are fetched page by
 * page through the query handler's cache. A club filter limits the query to that club's calendar.
 * Any other filter includes the global calendar plus the calendars of every approved club the user
 * belongs to, and a category filter also adds its category. Calendar IDs collect in one include
 * list that grows with each AddCalendarCriteria call on the same query.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Community.Calendar;
using EPiServer.Community.Calendar.Queries;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using ClubCalendar = EPiServer.Community.Calendar.Calendar;

namespace Solrolix.RelatePlus.Intranet.Events
{
	public class EventFilteringManager : QueryableEntityFilteringManagerBase<EventQuery>
	{
		public override IEnumerable<IFilter> GetFilters(IUser user)
		{
			// Category filters come first, then club filters.
			var filters = new List<IFilter>();
			var categories = CategoryUtility.GetSelectableEventCategories();

			filters.AddRange(GetCategoryFilters(categories));
			filters.AddRange(GetClubFilters(user, ClubCapability.Events));

			return filters;
		}

		public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
		{
			var query = GetQuery(filter, user);

			return QueryHandler.Instance.GetQueryResult<Event, EventCollection>(query, DefaultCacheTime, page, pageSize, out totalItems);
		}

		public override EventQuery GetQuery(IFilter filter, IUser user)
		{
			var query = new EventQuery 
			{
				// Filter out unapproved entities
				Status = new EntityStatusCriterion { Value = EntityStatus.Approved }
			};

			if (filter is ClubFilter)
			{
				var clubFilter = (ClubFilter)filter;
				var club = clubFilter.Club;

				// The return value is not needed here because the query is changed in place.
				AddCalendarCriteria(query, club.Calendar);
			}
			else
			{
				// Both calls add to the same include list, so events from the global calendar or
				// any of the user's club calendars match.
				query = AddCalendarCriteria(query, Settings.GlobalCalendar);
				query = AddCalendarCriteria(query, GetClubCalendarsForUser(user).ToArray());

				if (filter is CategoryFilter)
				{
					var categoryFilter = (CategoryFilter)filter;

					query = AddCategoryCriteria(query, categoryFilter.Category);
				}
			}

			// An empty start date criterion matches every date; it serves only as the sort key
			// below.
			query.StartDate = new DateTimeCriterion();

			query.OrderBy.Add(new CriterionSortOrder(query.StartDate, EPiServer.Common.Sorting.SortingDirection.Ascending));

			return query;
		}

		/// <summary>
		/// Builds the criterion chain only on the first call, so later calls append IDs instead of
		/// replacing them. With no calendars passed, nothing is added.
		/// </summary>
		private EventQuery AddCalendarCriteria(EventQuery query, params ClubCalendar[] calendars)
		{
			if (query.Calendar == null)
			{
				query.Calendar = new CalendarCriterion();
				query.Calendar.ID = new IntegerCriterion();
				query.Calendar.ID.Includes = new IntegerInCriterion();
			}

			query.Calendar.ID.Includes.Values.AddRange(calendars.Select(calendar => calendar.ID));

			return query;
		}

		private IEnumerable<EPiServer.Community.Calendar.Calendar> GetClubCalendarsForUser(IUser user)
		{
			int totalItems;

			// Page 1 with a page size of int.MaxValue fetches all of the user's clubs in one call.
			var myClubs = ClubHandler.Instance.GetMyClubs(user, ClubHideStatus.All, EntityStatus.Approved, null, 1, int.MaxValue, out totalItems);

			return myClubs.Select(club => club.Calendar);
		}

		private ISettings Settings
		{
			get
			{
				// Settings are fetched again on each access.
				return SettingsProviderFactory.GetSettingsProvider().GetSettings(false);
			}
		}
	}
}
