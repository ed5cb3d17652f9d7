/*
 * Shows one club event with its comments. OnLoad takes the selected event, runs entity and
 * club-ownership validation on it, and throws AccessDeniedException if the user may not view it.
 * Only then does it bind the event display and the comment list to that same event.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    using System;

    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
    using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
    using Solrolix.RelatePlus.Intranet.Framework.Security;
    using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events;

    using EPiServer.Common.Security;

    public class ClubSingleEvent : RelatePlusPageBase<ClubSingleEventPageType, GeneralGlobalization>
    {
        protected SingleEvent singleEvent;
        protected CommentList commentList;

        protected override void OnLoad(EventArgs e)
        {
            var evt = this.SelectedEntities.GetSelectedEvent();
            // The two validations run before the permission check, and binding happens only after
            // all three have passed.
            this.ValidateEntity(evt, "entity");
            this.ValidateClubOwnership(evt);
            if (!SecurityManager.Instance.CanViewEvent(this.CurrentUser, evt))
            {
                throw new AccessDeniedException();
            }

            this.singleEvent.Event = evt;
            this.singleEvent.DataBind();

            // Comments are bound with the event itself as the reference.
            this.commentList.EntityReference = evt;
            this.commentList.DataBind();

            // Base Load runs after both child controls are bound.
            base.OnLoad(e);
        }
    }
}
