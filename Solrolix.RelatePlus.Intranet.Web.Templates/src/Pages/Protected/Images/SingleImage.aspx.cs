/*
 * Shows one selected image together with its comments. OnLoad resolves and validates the image,
 * then throws access denied if the user may not view it. It then binds three controls: the image
 * filter selection pointed at the images page, the image display control, and the comment list
 * tied to the image. Base load runs last.
 */
using System;
using EPiServer.Common.Security;
using EPiServer.Community.Images;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images;
using EPiServer.Common;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images
{
  public class SingleImage : RelatePlusPageBase<SingleImagePageType, SingleImageGlobalization>
  {
    protected FilterSelection filterSelection;
    protected Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.SingleImage singleImage;

    protected CommentList commentList;

    protected override void OnLoad(EventArgs e)
    {
      var image = SelectedEntities.GetSelectedImage();
      // Validation happens before the security check, so the permission test never receives an
      // unvalidated image.
      ValidateEntity(image, "entity");

      // Check security on this image
      if (!SecurityManager.Instance.CanViewImage(CurrentUser, image))
      {
        throw new AccessDeniedException();
      }

      // A new image filtering manager is given to the filter control, along with its heading and
      // base URL, before binding.
      filterSelection.FilteringManager = new ImageFilteringManager();
      filterSelection.Heading = Translations.FilterImageHeader;
      filterSelection.BaseUrl = Settings.ImagesPage.GetUrl();
      filterSelection.DataBind();

      this.singleImage.Image = image;
      this.singleImage.DataBind();

      // Comments are keyed to the image entity itself.
      commentList.EntityReference = image;
      commentList.DataBind();

      base.OnLoad(e);
    }
  }
}
