/*
 * Gives a club page that shows one forum topic its breadcrumb name and link from the topic
 * selected for the current request. When none is selected, it uses the club page's breadcrumb
 * instead.
 */
using System;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Forum;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Club - Forum Single topic", Filename = "/Templates/Pages/Protected/Clubs/ClubSingleForumTopic.aspx")]
    public class ClubSingleForumTopicPageType : ClubPageBase
    {
        /// <summary>
        /// With no topic selected, the club page's own breadcrumb is used.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            if (SelectedTopic == null)
            {
                return base.GetDynamicBreadcrumbName();
            }

            return SelectedTopic.Header;
        }

        public override string GetDynamicBreadcrumbUrl()
        {
            if (SelectedTopic == null)
            {
                return base.GetDynamicBreadcrumbUrl();
            }

            return SelectedTopic.GetUrl();
        }

        public Topic SelectedTopic
        {
            get
            {
                // Each read creates a new helper and repeats the lookup, so the null test and the
                // Header or GetUrl call in each breadcrumb method query the selection separately.
                return (new SelectedEntitiesHelper()).GetSelectedTopic();
            }
        } 
    }
}
