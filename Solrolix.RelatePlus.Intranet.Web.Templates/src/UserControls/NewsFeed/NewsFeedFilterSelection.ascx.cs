/*
 * Extends the shared filter selection with links for adding filters and per-filter remove buttons.
 * When ShowAddFilters is set, DataBind shows a personal-filter link to the news feed settings
 * page, plus a mandatory-filter link for the community member group if the user may add one. It
 * then binds the base list. Each filter row carries its UniqueName in the remove button, and the
 * command handler uses that name to look the filter up and remove it. A mandatory filter is
 * removed from the group, and a personal one from the user's subscriptions.
 */
using System;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
	public partial class NewsFeedFilterSelection : FilterSelection
	{
		#region Properties

		public bool ShowAddFilters { get; set; }

		#endregion

		#region Public methods
		
		public override void DataBind()
		{
			if (ShowAddFilters)
			{
				placeHolderAddFilters.Visible = true;
				hyperLinkAddFilter.Text = Translations.NewsFilterAddPersonalFilterButton;
				hyperLinkAddFilter.NavigateUrl = Settings.NewsFeedSettingsPage.GetUrl();

				if (SecurityManager.Instance.CanAddMandatoryFeedFilter(CurrentUser, GroupForMandatoryFeed))
				{
					placeHolderAddMandatoryFilter.Visible = true;
					hyperLinkAddMandatoryFilter.Text = Translations.NewsFilterAddMandatoryFilterButton;
					string url = Settings.NewsFeedSettingsPage.GetUrl();
					url = SelectedEntities.AddEntityToUrl(GroupForMandatoryFeed, url);
					hyperLinkAddMandatoryFilter.NavigateUrl = url;
				}
			}

			// The base binding runs after the add links are set up.
			base.DataBind();
		}

		#endregion

		#region Private methods

		private void InitDropDown(System.Web.UI.WebControls.DropDownList dropDown)
		{
			dropDown.DataSource = SubscribedFiltersManager.Instance.GetSelectableFilters(CurrentUser);
			dropDown.DataValueField = "UniqueName";
			dropDown.DataTextField = "DisplayName";
			dropDown.DataBind();
		}

		protected override void repeaterFilters_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			IFilter filter = e.Item.DataItem as IFilter;

			// Items that are not filters return before the base handler runs for them.
			if (filter == null) { return; }

			base.repeaterFilters_ItemDataBound(sender, e);

			var linkButtonRemoveFilter = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("linkButtonRemoveFilter");

			// Filter sections never get a remove button.
			if (filter is FilterSection)
			{
				linkButtonRemoveFilter.Visible = false;
				return;
			}

			// A non-mandatory filter is always removable. A mandatory one is removable only with
			// the group permission; otherwise the button keeps its markup visibility.
			if (!SubscribedFiltersManager.Instance.IsMandatoryFilter(filter, CurrentUser) || SecurityManager.Instance.CanRemoveMandatoryFeedFilter(CurrentUser, GroupForMandatoryFeed))
			{
				linkButtonRemoveFilter.Visible = true;
				linkButtonRemoveFilter.CommandArgument = filter.UniqueName;
			}
		}

		protected void linkButtonRemoveFilter_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			string uniqueName = (string)e.CommandArgument;

			// Single throws when no filter, or more than one filter, has this name, for example if
			// the filter list changed after the page was rendered.
			IFilter filter = FilteringManager.GetFilters(CurrentUser).Single(f => f.UniqueName == uniqueName);

			// A mandatory filter without remove permission is left in place, but the redirect
			// below still happens.
			if (SubscribedFiltersManager.Instance.IsMandatoryFilter(filter, CurrentUser))
			{
				if (SecurityManager.Instance.CanRemoveMandatoryFeedFilter(CurrentUser, GroupForMandatoryFeed))
				{
					SubscribedFiltersManager.Instance.RemoveMandatoryFeedFilters(GroupForMandatoryFeed, new[] { filter });
				}
			}
			else
			{
				SubscribedFiltersManager.Instance.RemoveSubscribedFilter(CurrentUser, new[] { filter });
			}

			// The redirect reloads the page, so the list is rebuilt from the stored filters.
			Response.Redirect(BaseUrl);
		}

		/// <summary>
		/// Resolved on each access; both the permission checks and the mandatory filter store use
		/// this group.
		/// </summary>
		private IGroup GroupForMandatoryFeed
		{
			get
			{
				return SecurityManager.Instance.GetCommunityMemberGroup();
			}
		}

		#endregion
	}
}
