/*
 * Shows a single forum topic. The page reads the topic selected by the request and passes it to
 * ValidateEntity, then checks whether the current user may view it. Only then does it bind a
 * filter list, whose links point at the forum's topic list page, and hand the topic to the
 * SingleTopic user control. A denied view throws AccessDeniedException before any control is
 * bound.
 */
using System;

using Solrolix.RelatePlus.Intranet.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Forum;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum;

using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Forum
{
    /// <summary>
    /// The single topic.
    /// </summary>
    public partial class SingleTopic : RelatePlusPageBase<SingleTopicPageType, SingleTopicGlobalization>
    {
        /// <summary>
        /// The filter selection.
        /// </summary>
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection
            filterSelection;

        /// <summary>
        /// The single topic.
        /// </summary>
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.SingleTopic singleTopic;

        /// <summary>
        /// The on load.
        /// </summary>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            var topic = this.SelectedEntities.GetSelectedTopic();

            this.ValidateEntity(topic, "entity");

            // Compared with false so that a denied view ends the request by exception; nothing
            // below runs, so no topic content or filter links are bound for that user.
            if (SecurityManager.Instance.CanViewTopic(this.CurrentUser, topic) == false)
            {
                throw new AccessDeniedException();
            }

            this.filterSelection.FilteringManager = new ForumFilteringManager();
            // The filter links are based on the topic list page URL, not on the current request,
            // so picking a filter leaves this single-topic page.
            this.filterSelection.BaseUrl = this.Settings.ForumListTopics.GetUrl(false, false);
            this.filterSelection.Heading = Translations.FilterTopicsHeading;
            this.filterSelection.DataBind();

            this.singleTopic.Topic = topic;
            this.singleTopic.DataBind();
            
            // The base load runs last, after both controls have been bound.
            base.OnLoad(e);
        }
    }
}
