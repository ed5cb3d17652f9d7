/*
 * Shows one club image with its comments. OnLoad takes the image from the selected entities and
 * validates it as an entity and against club ownership. It then checks that the current user may
 * view it, and only after that binds the single-image control and the comment list to it.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images;
using EPiServer.Common.Security;
using EPiServer.Community.Club;

using EPiServer.Community.ImageGallery;
using EPiServer.Community.MyPage;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubSingleImage : RelatePlusPageBase<ClubSingleImagePageType, GeneralGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            // The selected entity is the image to be displayed
            EPiServer.Community.ImageGallery.Image image = SelectedEntities.GetSelectedImage();

            // The entity and club checks run before the view-permission check, so an image that
            // fails them never reaches CanViewImage.
            ValidateEntity(image, "entity");
            ValidateClubOwnership(image);

            if (!SecurityManager.Instance.CanViewImage(CurrentUser, image))
            {
                // A denied view throws rather than hiding the controls, so nothing below is bound
                // for that user.
                throw new AccessDeniedException();
            }

            this.singleImage.Image = image;
            this.singleImage.DataBind();

            // The comment list is keyed on the same image instance, so its comments belong to the
            // image shown above.
            this.commentList.EntityReference = image;
            this.commentList.DataBind();

            // The base OnLoad runs only after both controls are bound.
            base.OnLoad(e);
        }       
    }
}
