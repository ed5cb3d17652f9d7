/*
 * Lists images with filtering and paging, taking the gallery from the selected filter: a club
 * filter means that club's gallery, and anything else means the global gallery. On load it
 * validates the gallery, requires view permission and, when the user may upload, sets up the
 * add-image link. For a club filter the link goes to the club's gallery URL with expand=1.
 * Otherwise it points at "#" and this page's uploader is bound to the global gallery, with its
 * list item marked active when the request carries expand=1.
 */
using System;
using System.Web.UI;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images;
using EPiServer;
using EPiServer.Community.Club;
using EPiServer.Community.ImageGallery;
using EPiServer.Common.Security;


namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images
{
    public partial class Images : FilterPageBase<ImageFilteringManager, ImagesPageType, ImagesGlobalization>
    {

        public override FilterSelection FilterSelectionControl
        {
            get { return filterSelection; }
        }

        /// <summary>
        /// Forty images per page.
        /// </summary>
        public override int PageSize
        {
            get { return 40; }
        }

        public override IListControl FilteredListControl
        {
            get { return imagesList; }
        }

        public override Paging PagingControl
        {
            get { return paging; }
        }

        protected override void OnLoad(EventArgs e)
        {
            ImageGallery gallery = GetFilterContextGallery();

            ValidateEntity(gallery, "entity");

            // View rights are checked against the gallery chosen from the filter, so a club filter
            // checks the club's own gallery.
            if (!SecurityManager.Instance.CanViewImages(CurrentUser, gallery))
            {
                throw new AccessDeniedException();
            }

            // Without upload rights the add-image placeholder is left alone and the uploader is
            // not bound.
            if (SecurityManager.Instance.CanUploadImages(CurrentUser, gallery))
            {
                InitAddImages(gallery);
            }

            filterSelection.Heading = Translations.FilterImageHeader;

            literalHeading.Text = GetFilterContextHeading(Translations.ImagesHeading, Translations.ImagesInHeading);

            base.OnLoad(e);
        }

        private void InitAddImages(ImageGallery gallery)
        {
            // Club uploads go through a link to the club's gallery URL instead of this page's
            // uploader.
            if (SelectedFilter is ClubFilter)
            {
                var club = ((ClubFilter)SelectedFilter).Club;
                hyperLinkAddImage.NavigateUrl = GetClubUploadImageUrl(club);
            }
            else
            {
                if (Request.QueryString["expand"] == "1")
                {
                    // Appends to any existing class, so "item" becomes "item active", and a
                    // missing class gives " active".
                    liUploadImage.Attributes["class"] += " active";
                }
                hyperLinkAddImage.Attributes["href"] = "#";
               
                // Builds a new ImageFilteringManager for each call and fetches the filter twice,
                // once to test its type and once to cast it.
                if (SelectedEntities.GetSelectedFilter(new ImageFilteringManager(), CurrentUser) is CategoryFilter)
                {
                    imageUploader.SelectedCategory = ((CategoryFilter)SelectedEntities.GetSelectedFilter(new ImageFilteringManager(), CurrentUser)).Category;
                }
                // Non-club uploads always target the global gallery, the same fallback
                // GetFilterContextGallery uses.
                imageUploader.ParentEntity = Settings.GlobalImageGallery;
                imageUploader.AllowCategorization = true;
                imageUploader.DataBind();
            }

            hyperLinkAddImage.Text = Translations.UploadImagesButton;
            placeHolderAddImage.Visible = true;
        }

        /// <summary>
        /// The club's gallery is returned as it is, so whatever the club holds, including null, is
        /// what ValidateEntity receives.
        /// </summary>
        private ImageGallery GetFilterContextGallery()
        {
            if (SelectedFilter is ClubFilter)
            {
                Club club = ((ClubFilter)SelectedFilter).Club;
                return club.ImageGallery;
            }

            return Settings.GlobalImageGallery;
        }

        private string GetClubUploadImageUrl(Club club)
        {
            var url = ClubUrlUtility.GetClubGalleryUrl(club);
            // A null or empty gallery URL gives null, so the link gets no navigate URL.
            if (String.IsNullOrEmpty(url))
            {
                return null;
            }
            // Adds the expand=1 query parameter, the same flag this page reads in the non-club
            // branch.
            url = UriSupport.AddQueryString(url, "expand", "1");
            return url;
        }
    }
}
