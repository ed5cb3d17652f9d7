/*
 * User control that shows one gallery image: its header, a thumbnail at the full-photo size, next
 * and previous link texts, and a full-size download link. Users allowed to edit the image also get
 * an edit link. Image must be set before DataBind, which fills the controls and then calls the
 * base DataBind.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.ImageGallery;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

using Club = EPiServer.Community.Club.Club;
using Image = EPiServer.Community.ImageGallery.Image;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
	public class SingleImage : RelatePlusUserControlBase<SingleImageGlobalization>
	{
		protected Literal literalHeading;
		protected PlaceHolder placeHolderEditImage;
		protected HyperLink hyperLinkEdit;
		protected HyperLink hyperLinkDownloadFullSize;
		protected System.Web.UI.WebControls.Image imageImage;
		protected Literal literalImageName;
		protected PlaceHolder placeHolderNotImplemented;
		protected HyperLink hyperLinkPrevImage;
		protected HyperLink hyperLinkNextImage;

		public Image Image { get; set; }

		public override void DataBind()
		{
			InitControls();
			base.DataBind();
		}

		private void InitControls()
		{
			var image = Image;

			literalHeading.Text = image.Header.ToFormatted(false);
			imageImage.ImageUrl = ImageGalleryHandler.Instance.GetThumbnail(image, ImageSizes.PhotoFull.Width, ImageSizes.PhotoFull.Height, ThumbnailFormat.MaxWidthMaxHeight).GetUrl();
			literalImageName.Text = image.Header.ToFormatted(false);

			// Only the texts of the previous and next links are set here; their NavigateUrl is not
			// assigned in this control.
			hyperLinkNextImage.Text = Translations.NextImageLinkText;
			hyperLinkPrevImage.Text = Translations.PreviousImageLinkText;
			hyperLinkDownloadFullSize.Text = Translations.DownloadFullSizeLinkText;
			hyperLinkDownloadFullSize.NavigateUrl = GetFullsizeDownloadUrl(image);
			
			if (SecurityManager.Instance.CanEditImage(CurrentUser, image))
			{
				placeHolderEditImage.Visible = true;
				hyperLinkEdit.NavigateUrl = GetEditUrl(image);
				hyperLinkEdit.Text = Translations.EditLinkText;
			}
		}

		private string GetEditUrl(Image image)
		{
			string url;
			// Club-owned images go to the club gallery's edit URL. Others go to the general
			// edit-image page, with the image added to the URL as a selected entity.
			var club = ClubContextManager.Instance.GetClubOwner(image);
			if (club != null)
			{
				url = ClubUrlUtility.GetClubGalleryImageEditUrl(image, club);
			}
			else
			{	
				url = Settings.EditImagePage.GetUrl();
				url = SelectedEntities.AddEntityToUrl(image, url);				
			}
			return url;
		}

		private string GetFullsizeDownloadUrl(Image image)
		{
			// Every image uses the same configured download address, and the image is added as the
			// selected entity.
			var url = Settings.DownloadImageUrl;
			url = SelectedEntities.AddEntityToUrl(image, url);
			return url;
		}
	}
}
