/*
 * Shows one user as a search hit: a thumbnail and a display-name link, both pointing to the user's
 * URL, and a label-to-value list of phone and email passed to a meta-attributes control. An item
 * that is not a user binds nothing.
 */
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
	/// <summary>
	/// User control for displaying user search item
	/// </summary>
	public partial class UserSearchResultItem : SearchResultItemBase
	{
		public override void DataBind()
		{
            IUser user = Item as IUser;
            if (user == null)
			{
				// Returning here also skips base.DataBind, so a non-user item leaves every control
				// unbound.
				return;
			}

			// Image
            hyperLinkImageThumbnail.ImageUrl = ImageUrlUtility.GetProfileImageUrl(user, ImageSizes.PhotoThumbnail);
            hyperLinkImageThumbnail.NavigateUrl = user.GetUrl();
			
			// Display name
            hyperLinkTitle.Text = user.GetDisplayName(true).ToFormatted(false);
            hyperLinkTitle.NavigateUrl = user.GetUrl();

            // Attributes
            searchItemMetaAttributes.Attributes = this.GetAttributes(user);

			// Bind to get link
			searchItemMetaAttributes.DataBind();

			base.DataBind();
		}

        #region private

        private Dictionary<string, string> GetAttributes(IUser user)
        {
            // Keys are display labels and values are shown as given. The email value is a
            // ready-made anchor, and the two keys differ, so Add never meets a duplicate.
            Dictionary<string, string> attributes = new Dictionary<string, string>();

            attributes.Add("Phone:", user.GetPhoneNumber1());

            string email = user.EMail.ToFormatted(false);
            string mailUrl = "mailto:" + email;
            attributes.Add("Email:", this.GetLink(mailUrl, email));

            return attributes;
        }

        private string GetLink(string url, string text)
        {
            // The URL and text are joined into the anchor exactly as passed.
            return "<a href=\"" + url + "\">" + text + "</a>";
        }

        #endregion
    }
}
