using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
	/// <summary>
	/// A UserControl that displays the icons in a NewsFeedListItem
	/// </summary>
	public partial class NewsfeedListItemIcons : RelatePlusUserControlBase<GeneralGlobalization>
	{
		/// <summary>
		/// Gets or sets the user for wich to display the icons.
		/// </summary>
		/// <value>The user.</value>
		public EPiServer.Common.Security.IUser User { get; set; }
		/// <summary>
		/// Gets or sets the club for wich to display the icons.
		/// </summary>
		/// <value>The club.</value>
		public Club Club { get; set; }

		/// <summary>
		/// Binds a data source to the invoked server control and all its child controls.
		/// </summary>
		public override void DataBind()
		{
			// All icons are hidden first so visibility from an earlier DataBind does not carry
			// over.
			imageGenericImage.Visible = false;
			imageUser.Visible = false;
			imageClub.Visible = false;
			
			if(User != null)
			{
				imageUser.Visible = true;
				imageUser.ImageUrl =  User.GetProfileImageUrl(ImageSizes.NewsFeedSize);
			}

			// The user and club icons can both show. The generic image appears only when neither
			// is set.
			if(Club != null)
			{
				imageClub.Visible = true;
				imageClub.ImageUrl = ImageUrlUtility.GetClubImageUrl(Club, ImageSizes.NewsFeedSize);
			}

			if(User == null && Club == null)
			{
				imageGenericImage.Visible = true;
				imageGenericImage.ImageUrl = ImageUrlUtility.GetGenericIntranetImage(ImageSizes.NewsFeedSize);
			}
		}
	}
}
