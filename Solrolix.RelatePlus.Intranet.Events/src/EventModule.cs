/*
 * Subscribes to calendar event added, removed and updated notifications at application start and
 * clears the cached filter query results of the current user. Each handler does nothing when the
 * changed object is not an Event or when there is no current user. Additions and removals clear
 * the entries for the event's own categories and owning club. Updates clear the entries for every
 * event category, so lists filtered by a category the event no longer has are refreshed as well.
 */
using EPiServer.Common;
using EPiServer.Common.Modules;
using EPiServer.Community;
using EPiServer.Community.Calendar;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Events
{
	public class EventModule : IModule
	{
		public IModuleTreeNode AdministrationNode
		{
			// Returning null means this module adds no administration tree node.
			get { return null; }
		}

		public void OnApplicationStart(IModuleContext context)
		{
			CalendarHandler.Instance.EventAdded += new EPiServerCommonEventHandler(Instance_EventAdded);
			CalendarHandler.Instance.EventRemoved += new EPiServerCommonEventHandler(Instance_EventRemoved);
			CalendarHandler.Instance.EventUpdated += new EPiServerCommonEventHandler(Instance_EventUpdated);
		}

		private void Instance_EventAdded(string sender, EPiServerCommonEventArgs e)
		{
			var eventItem = e.Object as Event;
			var user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

			if (eventItem == null || user == null)
			{
				return;
			}

			var eventFilteringManager = new EventFilteringManager();

			eventFilteringManager.RemoveFilterQueriesResultCache(user, eventItem.Categories, ClubContextManager.Instance.GetClubOwner(eventItem));
		}

		private void Instance_EventRemoved(string sender, EPiServerCommonEventArgs e)
		{
			var eventItem = e.Object as Event;
			var user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

			if (eventItem == null || user == null)
			{
				return;
			}

			var eventFilteringManager = new EventFilteringManager();

			eventFilteringManager.RemoveFilterQueriesResultCache(user, eventItem.Categories, ClubContextManager.Instance.GetClubOwner(eventItem));
		}

		private void Instance_EventUpdated(string sender, EPiServerCommonEventArgs e)
		{
			var eventItem = e.Object as Event;
			var user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

			if (eventItem == null || user == null)
			{
				return;
			}

			var eventFilteringManager = new EventFilteringManager();

			// Uses every event category rather than just the event's current ones.
			eventFilteringManager.RemoveFilterQueriesResultCache(user, CategoryUtility.GetEventCategories(), ClubContextManager.Instance.GetClubOwner(eventItem));
		}

		public string UniqueName
		{
			// A fixed identifier for this module.
			get { return "Solrolix.RelatePlus.Intranet.Event.EventModule"; }
		}
	}
}
