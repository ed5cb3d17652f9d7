/*
 * Lists forum topics for the current filter, which is either a club or the global forum, and
 * offers topic creation where the user is allowed it. OnLoad resolves the forum room from the
 * selected filter, checks view rights, prepares the create-topic control and sets the heading. It
 * then lets the filter base page do the listing. The overridden properties give that base page its
 * filter selection, topic list and paging controls, and a page size of 100.
 */
using System;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Forum;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Forum;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Forum
{
    /// <summary>
    /// Page class for Topics.aspx
    /// </summary>
    public partial class Topics : FilterPageBase<ForumFilteringManager, TopicsPageType, TopicsGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            // The room is resolved before the security checks because both rights are judged
            // against it.
            RoomBase room = this.GetFilterContextForumRoom();
            ValidateEntity(room, "entity");
            if (!SecurityManager.Instance.CanViewTopics(CurrentUser, room))
            {
                throw new AccessDeniedException();
            }

            if (SecurityManager.Instance.CanCreateTopic(CurrentUser, room))
            {
                InitAddTopic(room);
            }

            literalHeading.Text = this.GetFilterContextHeading(Translations.TopicsHeading, Translations.TopicsInHeading);

            filterSelection.Heading = Translations.FilterTopicsHeading;

            base.OnLoad(e);
        }

        private void InitAddTopic(RoomBase room)
        {
            // Under a club filter the create link points to the club's own forum page. Otherwise
            // the topic form embedded in this page is prepared instead.
            if (SelectedFilter is ClubFilter)
            {
                Club club = ((ClubFilter)SelectedFilter).Club;
                hyperLinkCreateTopic.NavigateUrl = GetClubCreateTopicUrl(club);
            }
            else
            {
                // No associated URL, use triggering JS
                hyperLinkCreateTopic.Attributes["href"] = "#";

                // A selected category filter preselects that category in the new-topic form. Any
                // other filter type gives null here and leaves the form's category unset.
                CategoryFilter selectedCategory = SelectedEntities.GetSelectedFilter(new ForumFilteringManager(), CurrentUser) as CategoryFilter;
                if (selectedCategory != null)
                {
                    topicForm.SelectedCategory = selectedCategory.Category;
                }
                topicForm.ParentEntity = room;
                topicForm.AllowCategorization = true;
                topicForm.DataBind();
            }
            hyperLinkCreateTopic.Text = Translations.CreateTopicButton;

            // The create section is shown only when this method runs, that is, only when the user
            // may create a topic.
            placeHolderCreateTopic.Visible = true;
        }

        private RoomBase GetFilterContextForumRoom()
        {
            // A club filter gives that club's forum room. Any other filter, or none, gives the
            // global forum room from settings.
            if (this.SelectedFilter is ClubFilter)
            {
                Club club = ((ClubFilter)this.SelectedFilter).Club;
                return club.ForumRoom;
            }
            else
            {
                return Settings.GlobalForumRoom;
            }
        }

        private string GetClubCreateTopicUrl(Club club)
        {
            string url = club.GetClubForumUrl();
            // A club without a forum URL gives null, which leaves the link without a target.
            if (string.IsNullOrEmpty(url))
                return null;

            // Adds expand=1 to the query string of the club forum URL.
            url = UriSupport.AddQueryString(url, "expand", "1");
            return url;
        }

        public override FilterSelection FilterSelectionControl
        {
            get { return filterSelection; }
        }

        public override IListControl FilteredListControl
        {
            get { return topicList; }
        }

        public override int PageSize
        {
            get { return 100; }
        }

        public override Paging PagingControl
        {
            get { return paging; }
        }
    }
}
