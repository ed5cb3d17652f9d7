/*
 * List control that binds its base class's Items to a ListView of clubs. When there are no clubs
 * it shows a translated message. Each club gets a thumbnail and a title, both linking to the club,
 * plus its formatted body.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.Club;
using System.Web.UI.WebControls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
	public class ClubList : ListControlBase<ClubsGlobalization>
	{
		protected ListView listViewClubs;

		public override void DataBind()
		{
			listViewClubs.DataSource = Items;
			listViewClubs.DataBind();
			base.DataBind();
		}

		protected void listViewClubs_ItemCreated(object sender, ListViewItemEventArgs e)
		{
			if (e.Item.ItemType == ListViewItemType.EmptyItem)
			{
				var literalEmptyMessage = (Literal)e.Item.FindControl("literalNoClubsMessage");
				// The literal is cast directly, so the empty template must contain
				// literalNoClubsMessage or setting Text throws.
				literalEmptyMessage.Text = Translations.NoClubsFound;
			}
		}

		protected void listViewClubs_ItemDataBound(object sender, ListViewItemEventArgs e)
		{
			var club = (e.Item as ListViewDataItem).DataItem as Club;
			if (club == null)
			{
				Visible = false;
				return;
			}

			var hyperLinkClubImage = (HyperLink)e.Item.FindControl("hyperLinkClubImage");
			// The image is looked up inside the image hyperlink, not the item, so in the template
			// it must be nested in that link.
			var imageClubImage = (Image)hyperLinkClubImage.FindControl("imageClubImage");
			var hyperLinkClub = (HyperLink)e.Item.FindControl("hyperLinkClub");
			var literalBody = (Literal)e.Item.FindControl("literalBody");
			
			hyperLinkClubImage.NavigateUrl = club.GetUrl();
			hyperLinkClub.Text = club.Header.ToFormatted(false);
			hyperLinkClub.NavigateUrl = club.GetUrl();
			imageClubImage.ImageUrl = ImageUrlUtility.GetClubImageUrl(club, ImageSizes.PhotoThumbnail);
			imageClubImage.ToolTip = club.Header.ToFormattedToolTip();
			literalBody.Text = club.Body.ToFormattedHtml(true);
		}
	}
}
