/*
 * Keeps news feed filters for users and groups and finds which users to email about a story.
 * Personal subscriptions are stored as string attribute values on users, and mandatory filters as
 * string attribute values on groups. Each filter is turned into a "uniqueName;typeName" string by
 * GetFilterAttributeValue and back into a filter object by ParseFilter, which drops entries it
 * cannot read. Add and Remove methods read the current list, change it and hand it to a Store
 * method, which removes duplicates, sets the attribute on a clone and saves the clone. Filters
 * matched from a story decide both whether it is sticky and who gets subscription mail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Common.Attributes;
using EPiServer.Common.Categories;
using EPiServer.Common.Data;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;
using EPiServer.Community;
using EPiServer.Community.Blog;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Email;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Community.Club;
using EPiServer.Common;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
	public class SubscribedFiltersManager
	{

		/// <summary>
		/// Created once when the type is initialised; SendSubscriptionUpdateMail also goes through
		/// Instance rather than this.
		/// </summary>
		private static SubscribedFiltersManager _instance = new SubscribedFiltersManager();
		public static SubscribedFiltersManager Instance
		{
			get { return _instance; }
		}
		/// <summary>
		/// Passed to QueryHandler with the subscriber query, so subscriber lists can be up to ten
		/// minutes old.
		/// </summary>
		private readonly TimeSpan _subscribersCacheTime = TimeSpan.FromMinutes(10);
		private const string SubcribedFiltersAttributeName = "PersonalFeedFilters";
		private const string MandatoryFiltersAttributeName = "MandatoryFeedFilters";
		private const string UserWantNotificationEmailAttributeName = "WantNotificationEmail";

		public IEnumerable<IFilter> GetSubscribedFilters(IUser user)
		{
			var filterAttributeValues = user.GetAttributeValues<string>(SubcribedFiltersAttributeName);
			// Entries that ParseFilter cannot read are skipped, so the result can be shorter than
			// the stored list.
			var filters = ParseFilters(filterAttributeValues);
			filters = filters.OrderBy(f => f.DisplayName).ToList();
			return filters;
		}

		public void AddSubscribedFilter(IUser user, IEnumerable<IFilter> newFilters)
		{
			// The cast requires the attribute list to come back as a List<string>. Adding a filter
			// that is already subscribed is harmless because StoreSubscribedFilters removes
			// duplicates.
			var filterAttributeValues = (List<string>)user.GetAttributeValues<string>(SubcribedFiltersAttributeName);
			filterAttributeValues.AddRange(newFilters.Select(filter => GetFilterAttributeValue(filter)));

			StoreSubscribedFilters(user, filterAttributeValues);
		}

		public void RemoveSubscribedFilter(IUser user, IEnumerable<IFilter> filtersToRemove)
		{
			IEnumerable<string> filterAttributeValues = user.GetAttributeValues<string>(SubcribedFiltersAttributeName);
			// Except compares the serialized strings, so a filter is removed only when its
			// "uniqueName;typeName" matches the stored text exactly.
			filterAttributeValues = filterAttributeValues.Except(filtersToRemove.Select(filter => GetFilterAttributeValue(filter)));

			StoreSubscribedFilters(user, filterAttributeValues);
		}

		private void StoreSubscribedFilters(IUser user, IEnumerable<string> filterAttributeValues)
		{
			filterAttributeValues = filterAttributeValues.Distinct();
			// The attribute is set on the clone, and the clone is what UpdateUser saves.
			user = (IUser)user.Clone();
			user.SetAttributeValue<string>(SubcribedFiltersAttributeName, filterAttributeValues.ToList());
			CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(user);
		}

		public IEnumerable<IFilter> GetMandatoryFeedFilters(IUser user)
		{
			var filters = new List<IFilter>();

			// Mandatory filters from every group the user belongs to are combined. A filter held
			// by two groups appears twice, because only the ordering step follows.
			foreach (var group in user.Groups)
			{
				filters.AddRange(GetMandatoryFeedFilters(group, user));
			}

			filters = filters.OrderBy(f => f.DisplayName).ToList();

			return filters;
		}

		public bool IsMandatoryFilter(IFilter filter, IUser forUser)
		{
			// All of the user's group filters are read again on each call, so IsSticky repeats
			// this work for every matching filter.
			return GetMandatoryFeedFilters(forUser).Contains(filter, new FilterEqualityComparer());
		}

		public bool IsSticky(NewsFeedStory story, IUser forUser)
		{
			if (IsWithinStickyPeriod(story))
			{
				if (GetMatchingFilters(story).Any(filter => IsMandatoryFilter(filter, forUser)))
				{
					return true;
				}
			}

			return false;
		}
		private bool IsWithinStickyPeriod(NewsFeedStory story)
		{
			const int stickyPeriodInDays = 7;
			// TimeSpan.Days counts whole days and drops the rest. A story 7 days and 23 hours old
			// gives 7 and is sticky, while one 8 days old gives 8 and is not.
			return (DateTime.Now - story.ActionDate).Days <= stickyPeriodInDays;
		}

		public IEnumerable<IFilter> GetMatchingFilters(NewsFeedStory story)
		{
			var filters = new List<IFilter>();

			// Only the first club among the targets yields a filter.
			var club = story.Targets.OfType<Club>().FirstOrDefault();
			if (club != null)
			{
				filters.Add(new ClubFilter(club));
			}

			// No duplicates are removed, so two actors sharing a category add that category twice.
			var actorCategoryFilters = story.Actors.SelectMany(actor => actor.Categories).Select(c => new ActorCategoryFilter(c));
			filters.AddRange(actorCategoryFilters);

			// Only attachments that implement ICategorizableEntity add category filters. Others
			// are skipped by OfType.
			var attachmentCategoryFilters = story.Actors
				.SelectMany(actor => actor.Attachments)
				.OfType<ICategorizableEntity>()
				.SelectMany(attachment => attachment.Categories)
				.Select(c => new AttachmentCategoryFilter(c));
			filters.AddRange(attachmentCategoryFilters);

			return filters;
		}

		private IEnumerable<IFilter> GetMandatoryFeedFilters(IGroup group, IUser user)
		{
			var filterAttributeValues = group.GetAttributeValues<string>(MandatoryFiltersAttributeName);
			return ParseFilters(filterAttributeValues);
		}

		public void AddMandatoryFeedFilters(IGroup group, IEnumerable<IFilter> newFilters)
		{
			var filterAttributeValues = (List<string>)group.GetAttributeValues<string>(MandatoryFiltersAttributeName);
			filterAttributeValues.AddRange(newFilters.Select(filter => GetFilterAttributeValue(filter)));

			StoreMandatoryFeedFilters(group, filterAttributeValues);
		}

		public void RemoveMandatoryFeedFilters(IGroup group, IEnumerable<IFilter> filtersToRemove)
		{
			IEnumerable<string> filterAttributeValues = group.GetAttributeValues<string>(MandatoryFiltersAttributeName);
			filterAttributeValues = filterAttributeValues.Except(filtersToRemove.Select(filter => GetFilterAttributeValue(filter)));

			StoreMandatoryFeedFilters(group, filterAttributeValues);
		}

		private void StoreMandatoryFeedFilters(IGroup group, IEnumerable<string> filterAttributeValues)
		{
			filterAttributeValues = filterAttributeValues.Distinct();
			group = group.Clone() as IGroup;
			group.SetAttributeValue<string>(MandatoryFiltersAttributeName, filterAttributeValues.ToList());

			CommunitySystem.CurrentContext.DefaultSecurity.UpdateGroup(group);
		}

		public IEnumerable<IUser> GetSubscribers(params IFilter[] filters)
		{
			// An empty or null filter set returns an empty list without running a query.
			if (filters == null || !filters.Any())
			{
				return new List<IUser>();
			}

			// The query matches active users who want notification email, and who either list one
			// of the filters themselves or belong to a group that lists it as mandatory.
			var userQuery = new UserQuery();
			userQuery.Status = new EntityStatusCriterion { Value = EntityStatus.Active };
			userQuery[UserWantNotificationEmailAttributeName] = new BooleanCriterion { Value = true };

			var queryGroup = new CriteriaGroup();
			userQuery[SubcribedFiltersAttributeName] = GetFilterAttributeCriterions(filters);
			queryGroup.AddCriterion(userQuery[SubcribedFiltersAttributeName]);

			userQuery.Groups = new GroupCollectionCriterion();
			userQuery.Groups.Containing = new GroupCriterion();
			userQuery.Groups.Containing[MandatoryFiltersAttributeName] = GetFilterAttributeCriterions(filters);

			// Joining the two criteria with Or lets a user qualify through either their own
			// subscription or a group's mandatory filter.
			queryGroup.AddCriterion(LogicalOperator.Or, userQuery.Groups);
			userQuery.AddCriteriaGroup(queryGroup);

			int totalResults;
			// Page 1 with int.MaxValue as the page size fetches every match in one page. The total
			// count is not used.
			return QueryHandler.Instance.GetQueryResult<IUser, UserCollection>(userQuery, _subscribersCacheTime, 1, int.MaxValue, out totalResults);
		}

		private StringCriterion GetFilterAttributeCriterions(IFilter[] filters)
		{
			var queryCriterion = new StringCriterion();
			queryCriterion.Includes = new StringInCriterion();
			// The In criterion matches an attribute holding any one of the serialized filter
			// values.
			queryCriterion.Includes.Values.AddRange(filters.Select(filter => GetFilterAttributeValue(filter)).ToList());

			return queryCriterion;
		}

		public void SendSubscriptionUpdateMail(NewsFeedStory story)
		{
			var filters = Instance.GetMatchingFilters(story);

			var subscribers = Instance.GetSubscribers(filters.ToArray());
			// Returns without building a template when nobody qualifies.
			if (!subscribers.Any())
			{
				return;
			}

			EmailTemplate template = EmailUtility.GetSubscriptionEmailTemplate(story);
			EmailUtility.SendEmail(subscribers, template);
		}

		private string GetFilterAttributeValue(IFilter filter)
		{
			// Produces the same form that ParseFilter splits on ';'. ParseFilter keeps only the
			// first and last parts, so a unique name containing ';' would not read back whole.
			return filter.UniqueName + ";" + EntityProviderHandler.Instance.GetTypeName(filter.GetType()); 
		}
		#region Avaliable Filters

		public IEnumerable<IFilter> GetAvailableFilters(IUser user)
		{
			var filters = new List<IFilter>();
			filters.AddRange(GetAvailableClubFilters(user));
			filters.AddRange(GetAvailableCategoryFilters());
			// Club and category filters are merged, duplicates are removed with
			// FilterEqualityComparer, and the result is sorted by display name.
			filters = filters.Distinct(new FilterEqualityComparer()).OrderBy(filter => filter.DisplayName).ToList();
			return filters;
		}

		public IEnumerable<IFilter> GetAvailableClubFilters(IUser user)
		{
			var filters = new List<IFilter>();
			int count;
			// Hidden and visible clubs are both fetched, then narrowed to those the user can view.
			IEnumerable<Club> clubs = ClubHandler.Instance.GetClubs(EntityStatus.Active, ClubHideStatus.NotHidden | ClubHideStatus.Hidden
				, null, 1, int.MaxValue, out count, new ClubSortOrder(ClubSortField.Name, SortingDirection.Ascending));
			clubs = clubs.Where(club => SecurityManager.Instance.CanViewClub(user, club));
			filters.AddRange(clubs.Select(club => new ClubFilter(club)));

			return filters;
		}

		public IEnumerable<IFilter> GetAvailableCategoryFilters()
		{
			var filters = new List<IFilter>();

			// Content categories become attachment category filters, while member title and
			// organization unit categories below become actor category filters.
			filters.AddRange(CategoryUtility.GetGlobalCategories().Select(c => new AttachmentCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetEventCategories().Select(c => new AttachmentCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetForumCategories().Select(c => new AttachmentCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetImageCategories().Select(c => new AttachmentCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetDocumentsCategories().Select(c => new AttachmentCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetEditorialCategories().Select(c => new AttachmentCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetMemberTitleCategories().Select(c => new ActorCategoryFilter(c)));
			filters.AddRange(CategoryUtility.GetMemberOrganizationUnitCategories().Select(c => new ActorCategoryFilter(c)));

			return filters;
		}

		public IEnumerable<IFilter> GetSelectableFilters(IUser user)
		{
			var filters = GetAvailableFilters(user);
			// Except runs lazily, so the subscribed and mandatory lists are read each time the
			// result is enumerated.
			filters = filters.Except(GetSubscribedFilters(user), new FilterEqualityComparer());
			filters = filters.Except(GetMandatoryFeedFilters(user), new FilterEqualityComparer());

			return filters;
		}

		#endregion

		#region Parsing

		public IEnumerable<IFilter> ParseFilters(IEnumerable<string> filterAttributeValues)
		{
			var filters = new List<IFilter>();
			foreach (var value in filterAttributeValues)
			{
				var filter = ParseFilter(value);
				if (filter != null)
				{
					filters.Add(filter);
				}
			}
			return filters;
		}

		public IFilter ParseFilter(string filterAttributeValue)
		{
			// A value such as "abc" with no separator gives null. For "a;b;c", the value is "a",
			// the type name is "c" and "b" is ignored. For ";X", the value is empty, so the result
			// is null.
			if (!filterAttributeValue.Contains(';'))
			{
				return null;
			}

			var values = filterAttributeValue.Split(';');
			var value = values.FirstOrDefault();
			var typeName = values.LastOrDefault();

			if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(typeName))
			{
				return null;
			}

			var type = Type.GetType(typeName);
			if (type == null)
			{
				return null;
			}

			IFilter filter = null;

			// Only these five filter types are recognised. Any other type leaves the filter null,
			// and ParseFilters then skips it.
			if (type == typeof(ClubFilter))
			{
				ClubFilter.TryParse(value, out filter);
			}
			else if (type == typeof(BlogFilter))
			{
				BlogFilter.TryParse(value, out filter);
			}
			else if (type == typeof(CategoryFilter))
			{
				CategoryFilter.TryParse(value, out filter);
			}
			else if (type == typeof(AttachmentCategoryFilter))
			{
				AttachmentCategoryFilter.TryParse(value, out filter);
			}
			else if (type == typeof(ActorCategoryFilter))
			{
				ActorCategoryFilter.TryParse(value, out filter);
			}

			return filter;
		}

		#endregion

		#region Helpers

		public ISettings Settings
		{
			// Reads the settings again from the provider on every access.
			get { return SettingsProviderFactory.GetSettingsProvider().GetSettings(false); }
		}

		#endregion
	}
}
