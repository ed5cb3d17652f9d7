/*
 * User control that heads a profile: it links to the user's profile and shows the profile photo
 * and display name. A menu is built from the configured profile page. The edit-profile link
 * appears only when the user shown is the current user. DataBind does nothing on postback or when
 * User is null.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Members;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Profile
{
	public class ProfileEntityHeader : RelatePlusUserControlBase<ProfileEntityHeaderGlobalization>
	{
		protected HyperLink hyperLinkProfile;
		protected Image imageProfileImage;
		protected Literal literalUserName;
		protected HyperLink hyperLinkEditProfile;
		protected EPiServer.Web.WebControls.MenuList menuList;

		public IUser User { get; set; }

		public override void DataBind()
		{
			if (IsPostBack || User == null)
			{
				return;
			}

			hyperLinkProfile.NavigateUrl = User.GetUrl();
			if (User.EntityEquals(CurrentUser))
			{
				hyperLinkEditProfile.Visible = true;
				hyperLinkEditProfile.Text = Translations.EditProfileLink;
				hyperLinkEditProfile.NavigateUrl = GetSettingsUrl(CurrentUser);
			}

			imageProfileImage.ImageUrl = User.GetProfileImageUrl(ImageSizes.ProfilePhoto);
			imageProfileImage.AlternateText = string.Format(Translations.PhotoAltText, User.GetDisplayName(true).ToFormattedToolTip());

			var formatting = TextFormattingOptions.DefaultPlainText;
			// Display-name words are limited to 15 characters by setting MaxWordLength on the
			// default plain-text options before formatting.
			formatting.MaxWordLength = 15; 
			literalUserName.Text = User.GetDisplayName(true).ToFormatted(formatting);

			menuList.PageLink = Settings.ProfilePage;
			menuList.DataBind();
		}

		private string GetSettingsUrl(IUser user)
		{
			return SelectedEntities.AddEntityToUrl(user, Settings.EditProfilePage.GetUrl());
		}

		protected string GetMenuLink(object pageObject)
		{
			// Anything that is not PageData gives an empty string; otherwise the result is the
			// page URL with User added as the selected entity.
			var page = pageObject as EPiServer.Core.PageData;
			if (page == null)
			{
				return string.Empty;
			}

			var url = page.PageLink.GetUrl();
			url = SelectedEntities.AddEntityToUrl(User, url);
			return url;
		}
	}
}
