/*
 * Edit page for one image: validates the selected image, its club ownership and the current user's
 * edit permission, then binds the image form. Categorization is offered only for images that no
 * club owns.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Community.Club;
using EPiServer.Community.ImageGallery;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images
{
    public partial class EditImage : RelatePlusPageBase<EditImagePageType, EditImageGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            Image image = SelectedEntities.GetSelectedImage();

            ValidateEntity(image, "entity");
            ValidateClubOwnership(image);

            if (!SecurityManager.Instance.CanEditImage(CurrentUser, image))
            {
                throw new AccessDeniedException();
            }

            // The form receives the selected image again from SelectedEntities rather than from
            // the validated local.
            imageForm.Image = SelectedEntities.GetSelectedImage();

            // A club-owned image gets no categorization; when GetClubOwner returns null the image
            // counts as club-free and categories can be chosen.
            Club ownerClub = ClubContextManager.Instance.GetClubOwner(image);
            if (ownerClub != null)
            {
                imageForm.AllowCategorization = false;
            }
            else
            {
                imageForm.AllowCategorization = true;
            }
            imageForm.DataBind();

            literalDescribeImages.Text = Translations.EditImageHeading;

            base.OnLoad(e);
        }
    }
}
