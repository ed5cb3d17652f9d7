/*
 * Page that shows a single forum topic inside a club. It takes the selected topic and validates it
 * and its club ownership. It throws AccessDeniedException unless the current user may view the
 * topic. After that it binds the topic into the SingleTopic control.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum;
using EPiServer.Common.Security;
using EPiServer.Community.Forum;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public class ClubSingleForumTopic : RelatePlusPageBase<ClubSingleForumTopicPageType, GeneralGlobalization>
    {
        protected SingleTopic singleTopic;

        protected override void OnLoad(EventArgs e)
        {
            Topic topic = SelectedEntities.GetSelectedTopic();

            ValidateEntity(topic, "entity");
            ValidateClubOwnership(topic);

            // These checks all run before the topic is handed to the control, so a refused request
            // never binds topic content.
            if (!SecurityManager.Instance.CanViewTopic(CurrentUser, topic))
                throw new AccessDeniedException();

            singleTopic.Topic = topic;
            singleTopic.DataBind();
            
            base.OnLoad(e);
        }
    }
}
