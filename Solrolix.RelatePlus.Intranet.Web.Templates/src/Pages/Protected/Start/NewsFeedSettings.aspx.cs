/*
 * Lets a user pick categories, clubs, member categories and other users' blogs to follow in the
 * start page news feed. When a group is among the selected entities, the picks become that group's
 * mandatory feed filters instead. On the first load, three list boxes are filled from the user's
 * selectable filters and turned into jQuery fcbkcomplete pickers, and a blog picker is fed by a
 * user lookup service. On submit, the picks are mapped back to filter objects, merged and saved
 * for the user or the group. The browser is then sent to the start page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Start;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Start
{
    /// <summary>
    /// Codebehind for the NewsFeedSettingsPage.
    /// </summary>
    public partial class NewsFeedSettings : RelatePlusPageBase<NewsFeedSettingsPageType, NewsFeedGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            // Runs the base load first. The filter-selection control is bound on every request,
            // postbacks included.
            base.OnLoad(e);
            this.newsFeedFilterSelection.Heading = this.Translations.FilterFeedHeading;
            this.newsFeedFilterSelection.FilteringManager = new NewsFeedFilteringManager();
            this.newsFeedFilterSelection.BaseUrl = PageReference.StartPage.GetUrl();
            this.newsFeedFilterSelection.DataBind();

            // Check if current user can create mandatory filters
            Group = SelectedEntities.GetSelectedEntity<IGroup>();
            // A null Group means the user is editing their own subscriptions. A selected group
            // requires the right to add mandatory filters, or an exception is thrown.
            if (Group != null)
            {
                if (!SecurityManager.Instance.CanAddMandatoryFeedFilter(CurrentUser, Group))
                {
                    throw new AccessDeniedException();
                }
            }

            // The lists are filled only on the first load. On a postback the list boxes keep their
            // items and selections from view state, which the submit handler reads.
            if (!Page.IsPostBack)
            {
                // One list of selectable filters is fetched and split by filter type below.
                var filterSubscriptions = SubscribedFiltersManager.Instance.GetSelectableFilters(CurrentUser);

                this.literalHeading.Text = this.Translations.CustomizeNewsFeedHeading;
                this.linkButtonSubmit.Text = this.Translations.SubmitHeading;
                
                // Init categories dropdown
                this.labelCategories.Text = this.Translations.FollowCategoryHeading;
                // OfType passes on only filters of the given class, so each list box holds one
                // kind of filter.
                this.BindDropDown(this.dropDownCategories, filterSubscriptions.OfType<AttachmentCategoryFilter>());
                this.dropDownCategories.Focus();

                // Init clubs dropdown
                this.labelClubs.Text = this.Translations.FollowWorkspaceHeading;
                this.BindDropDown(this.dropDownClubs, filterSubscriptions.OfType<ClubFilter>());

                // Init member categories dropdown
                this.labelMemberCategoies.Text = this.Translations.FollowGroupHeading;
                this.BindDropDown(this.dropDownMemberCategories, filterSubscriptions.OfType<ActorCategoryFilter>());

                // Init blog dropdown
                this.literalBlogs.Text = this.Translations.FollowBlogHeading;
                // The blog picker is not a server list box. Its picks come back as form values
                // under the name "selectBlogs".
                this.BindUserAutoCompleteDropdown();
            }
        }

        /// <summary>
        /// Set in OnLoad, which ASP.NET runs before postback events such as the submit click, so
        /// the click handler sees the same group.
        /// </summary>
        private IGroup Group { get; set; }

        #region Methods

        /// <summary>
        /// Binds a dropdown.
        /// </summary>
        private void BindDropDown(ListBox dropDown, IEnumerable<IFilter> filters)
        {
            dropDown.DataSource = filters;
            // UniqueName becomes each item's value, and GetSelectedFilters matches it back to a
            // filter on submit.
            dropDown.DataValueField = "UniqueName";
            dropDown.DataTextField = "DisplayName";
            dropDown.DataBind();

            // Options for the fcbkcomplete plugin: at most ten picks, no new entries, and ddmode,
            // which only these list boxes get.
            var autocompleteProperties = new Dictionary<string, object>
                {
                    {"cache", false},
                    {"filter_case", false},
                    {"filter_hide", false},
                    {"firstselected", false},
                    {"filter_selected", true},
                    {"maxitems", 10},
                    {"newel", false},
                    {"ddmode", true}
                };

            var serializer = new JavaScriptSerializer();
            string fcbkJSON = serializer.Serialize(autocompleteProperties);

            // ClientID is used so the jQuery selector matches the id the list box renders with.
            string script = "$(document).ready(function() { $('#" + dropDown.ClientID + "').fcbkcomplete(" + fcbkJSON + "); });";
            // The key includes the list box ID, so the three scripts registered for the same page
            // type are all emitted instead of collapsing into one.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "AddFilters" + dropDown.ID, script, true);
        }

        /// <summary>
        /// Binds the blog auto complete dropdown.
        /// </summary>
        private void BindUserAutoCompleteDropdown()
        {
            // -1 in excludeClubID parameter indicates that we don't want to exclude users from any club,
            // users from all clubs will be shown
            string json_url = "/Services/UsersAutoCompletion.asmx/GetUsers?excludeClubID=-1";

            // Same options as the list boxes except that ddmode is left out and items are loaded
            // from json_url.
            var autocompleteProperties = new Dictionary<string, object>
                     {
                         { "json_url", json_url },
                         { "cache", false }, 
                         { "filter_case", false },
                         { "filter_hide", false },
                         { "firstselected", false },
                         { "filter_selected", true },
                         { "maxitems", 10 },
                         { "newel", false },
                     };

            var serializer = new JavaScriptSerializer();
            string fcbkJSON = serializer.Serialize(autocompleteProperties);

            // The id is fixed, so an element with id "selectBlogs" must exist in the page markup.
            string script = "$(document).ready(function() { $('#selectBlogs').fcbkcomplete(" + fcbkJSON + "); });";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "AddBlogFilters", script, true);
        }

        #endregion Methods

        protected void linkButtonSubmit_Click(object sender, EventArgs e)
        {
            // Each call fetches the selectable filters again and keeps only those whose values are
            // selected in that box.
            var selectedFilters = this.GetSelectedFilters(this.dropDownCategories);
            var selectedClubfilters = this.GetSelectedFilters(this.dropDownClubs);
            var selectedMemberFilters = this.GetSelectedFilters(this.dropDownMemberCategories);
            var selectedBlogFilters = this.GetSelectedBlogFilters();

            // Union drops entries that are equal by the filters' own equality. The result is a
            // lazy sequence, evaluated when Any and the save call enumerate it.
            var allFilter = selectedFilters.Union(selectedClubfilters).Union(selectedMemberFilters).Union(selectedBlogFilters);
            // With nothing picked nothing is saved, but the redirect below still happens.
            if (allFilter.Any())
            {
                if (this.Group != null)
                {
                    // Add mandatory filters
                    SubscribedFiltersManager.Instance.AddMandatoryFeedFilters(Group, allFilter);
                }
                else
                {
                    // Add user filters
                    SubscribedFiltersManager.Instance.AddSubscribedFilter(CurrentUser, allFilter);
                }
            }
            
            // Sends the user to the start page after a submit, whether or not filters were saved.
            Response.Redirect(PageReference.StartPage.GetUrl()); 
        }

        /// <summary>
        /// Gets all the selected filters from the dropDown control.
        /// </summary>
        /// <param name="dropDown">The dropdown control to gather selected filters from</param>
        /// <returns>A list of filters</returns>
        private IEnumerable<IFilter> GetSelectedFilters(ListBox dropDown)
        {
            // Add all selected filters
            IEnumerable<IFilter> filters = SubscribedFiltersManager.Instance.GetSelectableFilters(CurrentUser).ToList();
            var selectedFilters = new List<IFilter>();
            foreach (ListItem item in dropDown.Items)
            {
                if (item.Selected)
                {
                    string uniqueName = item.Value;
                    // Single needs exactly one selectable filter with this unique name and throws
                    // if there are none or several.
                    IFilter filter = filters.Single(f => f.UniqueName == uniqueName);
                    if (filter != null)
                    {
                        selectedFilters.Add(filter);
                    }
                }
            }

            return selectedFilters;
        }

        /// <summary>
        /// Gets the selected blog filters from the dropdown.
        /// </summary>
        /// <returns>The selected blog filters</returns>
        private IEnumerable<IFilter> GetSelectedBlogFilters()
        {
            var filters = new List<IFilter>();
            // GetValues returns every value posted under the name, or null when the field was not
            // posted at all, as when no blog was picked.
            string[] items = Request.Form.GetValues("selectBlogs");
            if (items == null)
            {
                return new IFilter[0];
            }

            foreach (var userId in items)
            {
                int userIDInt;
                // Values that are not whole numbers are skipped. Only users found with status
                // Activated become BlogFilters, so ["12", "x"] yields at most the filter for user
                // 12.
                if (int.TryParse(userId, out userIDInt))
                {
                    var user = CommunitySystem.CurrentContext.DefaultSecurity.GetUser(userIDInt);
                    if (user != null && user.Status == EntityStatus.Activated)
                    {
                        filters.Add(new BlogFilter(user));
                    }
                }
            }

            return filters;
        }
    }
}
