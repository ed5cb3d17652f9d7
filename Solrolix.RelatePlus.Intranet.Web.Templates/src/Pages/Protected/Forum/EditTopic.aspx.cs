/*
 * Edit page for a forum topic: loads the selected topic, validates it and its club ownership, and
 * requires edit permission for the current user. It then binds the topic form with the topic as
 * the entity to edit and its room as parent.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Forum;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Forum
{
    public partial class EditTopic : RelatePlusPageBase<EditTopicPageType, EditTopicGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            Topic topic = SelectedEntities.GetSelectedTopic();

            ValidateEntity(topic, "entity");
            ValidateClubOwnership(topic);

            // The permission check runs only on a validated topic; refusal throws
            // AccessDeniedException before any control is set.
            if (!SecurityManager.Instance.CanEditTopic(CurrentUser, topic))
            {
                throw new AccessDeniedException();
            }

            literalHeader.Text = Translations.EditForumTopicHeading;
            topicForm.EntityToEdit = topic;
            topicForm.ParentEntity = topic.Room;
            topicForm.AllowCategorization = true;
            topicForm.DataBind();

            base.OnLoad(e);
        }
    }
}
