/*
 * Code-behind for a club's image gallery page, which lists the gallery's images twenty to a page
 * through the list base class's paging. On load it takes the selected club's gallery and rejects
 * users who may not view images. Only users who may upload get the upload area.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Links;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images;
using EPiServer.Common;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
	public class ClubImages : ClubListPageBase<ImageFilteringManager, ClubImagesPageType, ClubImageGlobalization>
	{
		protected Literal literalHeading;
		protected PlaceHolder placeHolderAddImage;
		protected HtmlGenericControl liUploadImage;
		protected HyperLink hyperLinkAddImage;
		protected ImageUploader imageUploader;
		protected ImagesList imagesList;
		protected Paging paging;

		public override IListControl ListControl
		{
			get { return imagesList; }
		}

		public override int PageSize
		{
			get { return 20; }
		}

		public override Paging PagingControl
		{
			get { return paging; }
		}

		/// <summary>
		/// Access is checked before base.OnLoad is called, so a user without view rights gets
		/// AccessDeniedException and the base load never runs.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			var gallery = SelectedClub.ImageGallery;
			ValidateEntity(gallery, "entity");

			if (!SecurityManager.Instance.CanViewImages(CurrentUser, gallery))
			{
				throw new AccessDeniedException();
			}

			if (SecurityManager.Instance.CanUploadImages(CurrentUser, gallery))
			{
				InitAddImages(gallery);
			}

			literalHeading.Text = Translations.ClubImages;
			base.OnLoad(e);
		}

		private void InitAddImages(ImageGallery gallery)
		{
			// With expand=1 in the query string, " active" is appended to the upload item's
			// existing class; any other value leaves the class as it is.
			if (Request.QueryString["expand"] == "1")
			{
				liUploadImage.Attributes["class"] = liUploadImage.Attributes["class"] + " active";
			}
			hyperLinkAddImage.Text = Translations.UploadClubImagesHeading;
			placeHolderAddImage.Visible = true;
			// The uploader gets this gallery and has categorization turned off before DataBind is
			// called.
			imageUploader.AllowCategorization = false;
			imageUploader.ParentEntity = gallery;
			imageUploader.DataBind();
		}
	}
}
