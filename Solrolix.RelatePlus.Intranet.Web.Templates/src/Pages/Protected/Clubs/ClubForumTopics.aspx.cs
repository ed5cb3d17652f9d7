/*
 * Lists the topics in the selected club's forum room, ten to a page, and offers an inline form for
 * creating a topic. OnLoad checks rights in two steps. A user who may not view topics gets an
 * access-denied exception, and the form is set up only for users who may also create topics. After
 * that the heading is set and the base list page loads.
 */
using System;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Community.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Forum;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    /// <summary>
    /// Codebehind for the ClubForumTopicsPage.
    /// </summary>
    public partial class ClubForumTopics : ClubListPageBase<ForumFilteringManager, ClubForumTopicsPageType, ClubForumGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            RoomBase forum = this.SelectedClub.ForumRoom;
            this.ValidateEntity(forum, "entity");

            // Viewing is checked before anything else is prepared, so a denied user never reaches
            // the form or the list.
            if (!SecurityManager.Instance.CanViewTopics(CurrentUser, forum))
            {
                throw new EPiServer.Common.Security.AccessDeniedException();
            }

            // Creating is a separate right from viewing, so a viewer without it sees the list but
            // no create form.
            if (SecurityManager.Instance.CanCreateTopic(CurrentUser, forum))
            {
                InitAddTopic(forum);
            }

            this.literalHeading.Text = Translations.TopicListHeading;
            base.OnLoad(e);
        }

        /// <summary>
        /// Initiates the add topic form.
        /// </summary>
        private void InitAddTopic(RoomBase room)
        {
            // Expand topic box by default?
            if (Request.QueryString["expand"] == "1")
            {
                // Adds " active" with a leading space so existing classes on the list item are
                // kept. A query string of expand=1 shows the box opened.
                liCreateTopic.Attributes["class"] += " active";
            }

            this.hyperLinkCreateTopic.Text = Translations.CreateTopicButton;
            // An href of "#" keeps a click on the create link from leaving the page.
            this.hyperLinkCreateTopic.Attributes["href"] = "#";
            this.placeHolderCreateTopic.Visible = true;
            // The form gets its settings and its parent room before DataBind, so binding sees the
            // room the new topic belongs to.
            this.topicForm.AllowCategorization = false;
            this.topicForm.ParentEntity = room;
            this.topicForm.DataBind();
        }

        /// <summary>
        /// Gets the list control.
        /// </summary>
        public override IListControl ListControl
        {
            get
            {
                return this.topicList;
            }
        }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        public override int PageSize
        {
            get
            {
                // Ten topics per page.
                return 10;
            }
        }

        /// <summary>
        /// Gets the pagin control.
        /// </summary>
        public override UserControls.Common.Paging PagingControl
        {
            get
            {
                return this.paging;
            }
        }
    }
}
