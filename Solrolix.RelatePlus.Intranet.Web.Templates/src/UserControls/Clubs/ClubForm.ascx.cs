/*
 * Creates and edits clubs beneath a club root page, and removes them. DataBind fills the form only
 * on the first request, using the club being edited when there is one. Submit either builds a new
 * club from the root category and the chosen subcategories, adds it with elevated access and sets
 * up its page tree, or updates a clone of the existing club and updates its page tree when the
 * name changed. Both paths end with a redirect to the club. The photo validator checks the
 * upload's size and extension against the site settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.CMS;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Community.Club;
using EPiServer.Core;
using EPiServer.Common;
using EPiServer.Common.Categories;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Common.Security;
using System.Web.UI.WebControls;
using System.IO;
using Image = EPiServer.Community.ImageGallery.Image;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using System.Web;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
	/// <summary>
	/// User control for adding and editing clubs
	/// </summary>
	public partial class ClubForm : FormControlBase<Club, Utilities.CMS.PageTypes.Clubs.ClubsPageType, ClubFormGlobalization>
	{
		public override void DataBind()
		{
            // Every later step reads the root's categories, closed flag or page link, so a missing
            // root fails here.
            if (ParentEntity == null)
            {
                throw new Exception("Missing club root");
            }

			// On postback the controls already hold the user's input, so they are not refilled.
			if (!Page.IsPostBack)
			{
				// Edit values are filled before InitControls, which shows the hidden option for
				// closed roots only when a club is created.
				if (this.EntityToEdit != null)
				{
					InitControlsForEdit(EntityToEdit);
				}

				InitControls();
			}
		}

		#region Init
		private void InitControls()
		{
			labelHeader.Text = Translations.NameHeading;
			labelBody.Text = Translations.DescriptionHeading;

			// The hidden option only appears for a new club when the root holds closed clubs.
			if (ParentEntity.ClosedClubs && this.EntityToEdit == null)
			{
				placeHolderHidden.Visible = true;
				labelHidden.Text = String.Format(Translations.HideThisToNonMember, ClubTypeName);
			}

			labelCategories.Text = Translations.CategoriesHeading;
			categorySelection.Categories = ParentEntity.RootCategory.Children;
			// A set SelectedCategory replaces any selection InitControlsForEdit made from the
			// club's categories, because this runs after it.
			if (SelectedCategory != null)
			{
				categorySelection.SelectedCategories = new List<ICategory> { SelectedCategory };
			}
			categorySelection.DataBind();

			labelClubPhoto.Text = Translations.PhotoHeading;

			linkButtonSubmit.Text = Translations.SubmitHeading;
			requiredFieldValidatorHeader.Text = Translations.NeedEnterName;
			requiredFieldValidatorBody.Text = Translations.NeedEnterDescription;

			MakeConfirmable(linkButtonRemove);
		}

		private void MakeConfirmable(LinkButton linkButton)
		{
			// The leading space keeps the added class apart from any CSS class already set.
			linkButton.CssClass += " confirmable";
			linkButton.Attributes["rel"] = Translations.Confirm;
		}

		private void InitControlsForEdit(Club club)
		{
			textBoxHeader.Text = club.Header;
			textBoxDescription.Text = club.Body;

			// Hide field error can't be changed
			placeHolderHidden.Visible = false;
			checkBoxHidden.Checked = club.IsHidden;

			// The remove button stays hidden unless the current user may remove this club.
			if (SecurityManager.Instance.CanRemoveClub(CurrentUser, club))
			{
				linkButtonRemove.Text = Translations.DeleteHeading + " " + ClubTypeName;
				linkButtonRemove.Visible = true;
			}

			categorySelection.SelectedCategories = CategoryUtility.GetClubCategories(club, ParentEntity.RootCategory);
		}
		#endregion

		protected void linkButtonRemove_Click(object sender, EventArgs e)
		{
			Club club = SelectedEntities.GetSelectedClub();

			// The permission is checked again on click, because the button's visibility alone does
			// not decide whether the handler runs.
			if (!SecurityManager.Instance.CanRemoveClub(CurrentUser, club))
			{
				throw new EPiServer.Common.Security.AccessDeniedException();
			}

			// The redirect goes to the root's page, since the club and its page tree are removed
			// next.
			string url = ParentEntity.PageLink.GetUrl(false, false);
			EPiServer.Community.Club.ClubHandler.Instance.RemoveClub(club);
			ClubPageUtility.RemoveClubPageTree(club);

			Response.Redirect(url);
		}

		protected void linkButtonSubmit_Click(object sender, EventArgs e)
		{
			// When validation fails, the handler marks the form invalid and returns without
			// saving.
			if (!Page.IsValid)
			{
				MarkAsInvalid();
				return;
			}

			// Only the name is trimmed, so "Chess " and "Chess" are the same name, while the
			// description is kept as typed.
			string header = textBoxHeader.Text.Trim();
			string body = textBoxDescription.Text;

			bool ishidden = checkBoxHidden.Checked;
			// Closed or public status always follows the root's setting, not a field on the form.
			bool isClosedClub = ParentEntity.ClosedClubs;
			IEnumerable<ICategory> selectedClubCategories = categorySelection.SelectedCategories;

			Club club = SelectedEntities.GetSelectedClub();

			if (club == null)
			{
				// Create club
				club = new Club(header, body, new UserAuthor(CurrentUser));

				club.Owner = CurrentUser; //author and owner are two different things

				club.IsHidden = ishidden;
				club.SecurityStatus = (isClosedClub) ? SecurityStatus.Closed : SecurityStatus.Public;

				// Assign root category
				club.Categories.Add(ParentEntity.RootCategory);

                if (this.fileUploadClubPhoto.HasFile)
                {
                    //get logopicture
                    club.Logotype = GetUploadedImage(club);
                }

				// Assign selected sub categories
				foreach (ICategory selectedCategory in selectedClubCategories)
				{
					club.Categories.Add(selectedCategory);
				}

				AccessUtility.RunWithElevatedAccess(delegate
				{
					// Make sure user is admin when component receives call
					club = EPiServer.Community.Club.ClubHandler.Instance.AddClub(club);
				});

                // The page tree is built from the club returned by AddClub, not the unsaved
                // object.
                ClubPageUtility.SetupClubPageTree(club, ParentEntity);

				// Refresh
				club = EPiServer.Community.Club.ClubHandler.Instance.GetClub(club.ID);
			}
			else
			{
				// Update
				bool headerhaschanged = false;

				// The name is compared before the clone is changed. For example, renaming "Chess"
				// to "Chess Club" sets the flag, but submitting "Chess " gives "Chess" and leaves
				// it false.
				if (header != club.Header)
					headerhaschanged = true;

				// The changes are made on a clone, and the clone is what UpdateClub receives.
				club = club.Clone() as Club;
				club.Header = header;
				club.Body = body;
				club.IsHidden = ishidden;
				club.SecurityStatus = (isClosedClub) ? SecurityStatus.Closed : SecurityStatus.Public;
				
				if (this.fileUploadClubPhoto.HasFile)
				{
					//replace the logo picture
					club.Logotype = GetUploadedImage(club);
				}

				IEnumerable<ICategory> currentCategories = CategoryUtility.GetClubCategories(club, ParentEntity.RootCategory);
				// The club's categories under the root are swapped for the current selection, so
				// removed choices are dropped and new ones added.
				club.Categories.Replace(currentCategories, selectedClubCategories);
				
				EPiServer.Community.Club.ClubHandler.Instance.UpdateClub(club);

				if (headerhaschanged)
				{
					ClubPageUtility.UpdateClubPageTree(club);
				}	
			}

            // Redirect to edited or added club
            Response.Redirect(club.GetUrl());
		}

        Image GetUploadedImage(Club club)
        {
            HttpPostedFile uploadedFile = this.fileUploadClubPhoto.PostedFile;
            // The image is built straight from the upload stream, with a description that includes
            // the club's current name.
            return new Image(null, "logotype", "logotype for club " + club.Header, new UserAuthor(CurrentUser), uploadedFile.InputStream);
        }


        public string ClubTypeName
        {
            get 
            {
                // The name is looked up from the root's club context on every read.
                return ClubContextManager.Instance.GetClubContext(ParentEntity).ClubTypeName;
            }
        }

        protected void customValidatorClubPhoto_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (this.fileUploadClubPhoto.HasFile)
            {
                // For "Photo.JPG" this gives ".jpg", then "jpg". A file with no extension gives
                // "", which stays empty.
                string ext = Path.GetExtension(this.fileUploadClubPhoto.PostedFile.FileName).ToLower();

                if (ext.Length > 1)
                {
                    //remove dot sign
                    ext = ext.Remove(0, 1);
                }

                // Bytes are divided by 1,048,576, so 3,145,728 bytes is 3.0 MB. A size equal to
                // the limit passes, because only a larger one fails.
                double imageSize = this.fileUploadClubPhoto.PostedFile.ContentLength / 1048576.0;

                if(imageSize > Settings.ImageMaxSizeMB)
                {
                    args.IsValid = false;
                    return;
                }

                // The allowed list is split on commas, then trimmed and lowercased, so " JPG, png"
                // accepts "jpg" and "png". With no file, IsValid keeps its default of true.
                if (!Settings.ImageAllowedExtensions.Split(',').Select(allowed => allowed.Trim().ToLower()).Contains(ext))
                {
                    args.IsValid = false;
                    return;
                }
            }
        }
	}
}
