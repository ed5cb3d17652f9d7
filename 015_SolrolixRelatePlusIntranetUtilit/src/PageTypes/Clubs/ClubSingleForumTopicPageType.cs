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
        /// Throws if no topic is selected, because the null result of SelectedTopic is not checked.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            return SelectedTopic.Header;
        }

        public override string GetDynamicBreadcrumbUrl()
        {
            return SelectedTopic.GetUrl();
        }

        public Topic SelectedTopic
        {
            get
            {
                return (new SelectedEntitiesHelper()).GetSelectedTopic();
            }
        } 
    }
}
