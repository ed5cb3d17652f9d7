/*
 * Lets the current user post a status message to the news feed. OnLoad sets the prompt text,
 * button text and the user's profile image on every request. The share click builds a
 * StatusMessage from the trimmed text and the server's local time, stores it for the current user,
 * then redirects to the same URL.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
    using System;
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;
    using Solrolix.RelatePlus.Intranet.Utilities.Community;
    using Solrolix.RelatePlus.Intranet.Utilities.Urls;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

    using Solrolix.RelatePlus.Intranet.Members;

    public class NewsfeedStatus : RelatePlusUserControlBase<NewsFeedGlobalization>
    {
        protected Image imageUser;
        protected TextBox textBoxStatus;
        protected RequiredFieldValidator requiredFieldValidatorStatus;
        protected LinkButton linkButtonShare;

        protected override void OnLoad(EventArgs e)
        {
            // The default prompt goes into a rel attribute rather than into the text box value, so
            // it is not posted back as status text.
            this.textBoxStatus.Attributes["rel"] = this.Translations.ShareFieldDefaultValue;
            this.linkButtonShare.Text = this.Translations.ShareStatusButtonText;
            // Empty validator text, so a blank submit is blocked without any inline message.
            this.requiredFieldValidatorStatus.Text = string.Empty;
            this.imageUser.ImageUrl = this.CurrentUser.GetProfileImageUrl(ImageSizes.NewsFeedSize);
            base.OnLoad(e);
        }

        protected void linkButtonShare_Click(object sender, EventArgs e)
        {
            // Stops when the page is not a postback or validation failed, so no empty status is
            // stored.
            if (!this.IsPostBack || !this.Page.IsValid)
            {
                return;
            }

            var statusText = this.textBoxStatus.Text.Trim();
            var status = new StatusMessage()
            {
                Message = statusText,
                EditDate = DateTime.Now
            };
            MemberManager.Instance.SetStatusMessage(this.CurrentUser, status);
            // Redirecting to the raw URL turns the page into a fresh GET, so a refresh does not
            // post the status again.
            this.Response.Redirect(this.Request.RawUrl);
        }
    }
}
