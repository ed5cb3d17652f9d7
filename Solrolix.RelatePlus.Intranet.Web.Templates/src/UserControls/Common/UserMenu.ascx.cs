using System;
using System.Web.Security;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
	/// <summary>
	///		The user menu.
	/// </summary>
	public partial class UserMenu : Base.RelatePlusUserControlBase<UserMenuGlobalization>
	{
		/// <summary>
		/// The literal logged in as.
		/// </summary>
		protected global::System.Web.UI.WebControls.Literal literalLoggedInAs;

		/// <summary>
		/// The hyper link logged in as.
		/// </summary>
		protected global::System.Web.UI.WebControls.HyperLink hyperLinkLoggedInAs;

		/// <summary>
		/// The hyper link settings.
		/// </summary>
		protected global::System.Web.UI.WebControls.HyperLink hyperLinkSettings;

		/// <summary>
		/// The link button log out.
		/// </summary>
		protected global::System.Web.UI.WebControls.LinkButton linkButtonLogOut;

		#region Events

		/// <summary>
		/// Raises an event in the lifecycle of the page and is used to perform the loading of data.
		/// </summary>
		/// <param name="e">
		/// The EventArgs.
		/// </param>
		protected override void OnLoad(EventArgs e)
		{
			// Anonymous visitors get no menu at all, and base.OnLoad is skipped for them.
			if (this.CurrentUser == null)
			{
				this.Visible = false;
				return;
			}

			this.literalLoggedInAs.Text = this.Translations.LoggedInAsHeading + ": ";

			this.hyperLinkLoggedInAs.Text = this.CurrentUser.GetDisplayName().ToFormatted();
			this.hyperLinkLoggedInAs.NavigateUrl = this.CurrentUser.GetUrl();

			this.hyperLinkSettings.Text = this.Translations.SettingsHeading;
			// The edit profile page URL carries the current user as the selected entity, so that
			// page knows whose profile to edit.
			this.hyperLinkSettings.NavigateUrl = this.GetSettingsUrl(this.CurrentUser);

			this.linkButtonLogOut.Text = this.Translations.LogoutHeading;

			base.OnLoad(e);
		}

		#endregion Events

		#region Private methods

		/// <summary>
		/// The get settings url.
		/// </summary>
		/// <param name="user">
		/// The user.
		/// </param>
		/// <returns>
		/// The System.String.
		/// </returns>
		private string GetSettingsUrl(IUser user)
		{
			return this.SelectedEntities.AddEntityToUrl(user, this.Settings.EditProfilePage.GetUrl(false, false));
		}

		#endregion Private methods

		#region Protected methods

		/// <summary>
		/// The link button log out_ click.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The EventArgs.
		/// </param>
		protected void linkButtonLogOut_Click(object sender, EventArgs e)
		{
			// SignOut clears the forms authentication ticket first; RedirectToLoginPage then ends
			// the request, so nothing after it runs.
			FormsAuthentication.SignOut();
			FormsAuthentication.RedirectToLoginPage();
		}

		#endregion
	}
}
