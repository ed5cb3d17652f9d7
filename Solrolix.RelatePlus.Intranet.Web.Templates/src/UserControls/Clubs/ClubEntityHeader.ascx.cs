/*
 * Renders a club header: a link, an image, the name, the club page's menu, an edit link for users
 * who may edit the club, and one of three membership panels. DataBind does its work only on a
 * non-postback request and only once Club is set. On postback the controls keep the values bound
 * earlier. The join and leave handlers change the membership and then redirect to the same URL, so
 * the next request rebinds the header. Club must still be set on each request, because both
 * handlers read it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common;
using EPiServer.Community.Club;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
    public partial class ClubEntityHeader : RelatePlusUserControlBase<ClubEntityGlobalization>
    {
        public Club Club { get; set; }

        public override void DataBind()
        {
            // On postback nothing is rebound. After a handler redirects, the new request is not a
            // postback, so the header is rebuilt there.
            if (this.IsPostBack || this.Club == null)
            {
                return;
            }

            InitControls(this.Club);
        }

        private void InitControls(Club club)
        {
            this.hyperLinkClub.NavigateUrl = club.GetUrl();
            this.imageClubImage.ImageUrl = ImageUrlUtility.GetClubImageUrl(club, ImageSizes.ProfilePhoto);
            this.imageClubImage.ToolTip = club.Header.ToFormattedToolTip();

            var option = TextFormattingOptions.DefaultPlainText;
            // The name shown in the header uses plain text with MaxWordLength set to 15. The
            // tooltip and the panel texts are formatted by other overloads.
            option.MaxWordLength = 15;

            this.literalClubName.Text = club.Header.ToFormatted(option);

            menuList.PageLink = ClubContextManager.Instance.GetPage(club).PageLink;
            menuList.DataBind();

            if (SecurityManager.Instance.CanEditClub(this.CurrentUser, club))
            {
                this.hyperLinkEditClub.Visible = true;

                this.hyperLinkEditClub.Text = this.Translations.EditClubLink;
                this.hyperLinkEditClub.NavigateUrl = GetEditClubUrl(club);
            }

            // Exactly one of the three placeholders ends up visible. Members get the leave panel.
            // Non-members of a club whose SecurityStatus is Closed get the not-allowed notice.
            // Everyone else gets the join panel.
            if (club.IsMember(CurrentUser))
            {
                this.placeHolderJoiningNotAllowed.Visible = false;
                this.placeHolderNotMember.Visible = false;

                this.placeHolderMember.Visible = true;

                this.literalMemberText.Text = string.Format(this.Translations.LeaveOptionHeading, club.Header.ToFormatted(false));

                this.linkButtonLeaveClub.Text = this.Translations.LeaveHeading;
            }
            else
            {
                if (club.SecurityStatus == SecurityStatus.Closed)
                {
                    this.placeHolderJoiningNotAllowed.Visible = true;
                    this.placeHolderNotMember.Visible = false;

                    this.placeHolderMember.Visible = false;

                    this.literalJoiningNotAllowed.Text = string.Format(this.Translations.NotAllowedToJoinHeading, club.Header.ToFormatted(false));
                }
                else
                {
                    this.placeHolderJoiningNotAllowed.Visible = false;
                    this.placeHolderNotMember.Visible = true;

                    this.placeHolderMember.Visible = false;

                    this.literalNotMemberText.Text = string.Format(this.Translations.JoinOptionHeading, club.Header.ToFormatted(false));
                    this.linkButtonJoinClub.Text = this.Translations.JoinHeading;
                }
            }
        }

        private string GetEditClubUrl(Club club)
        {
            var clubContext = ClubContextManager.Instance.GetClubContext(Club);
            string url = clubContext.ClubEditDisplayPage.GetUrl();
            url = SelectedEntities.AddEntityToUrl(club, url);
            return url;
        }

        /// <summary>
        /// Called for each menu item. An object that is not PageData gets an empty link. Page links
        /// get the club appended as a selected entity.
        /// </summary>
        protected string GetMenuLink(object pageObject)
        {
            PageData pageData = pageObject as PageData;

            if (pageData == null)
            {
                return string.Empty;
            }

            string url = pageData.PageLink.GetUrl();
            url = this.SelectedEntities.AddEntityToUrl(this.Club, url);

            return url;
        }

        /// <summary>
        /// Does nothing for a user who is already a member. Otherwise it adds a membership of type
        /// Requested and redirects to the raw URL, so the panels are rebuilt for the new state.
        /// </summary>
        protected void linkButtonJoinClub_Click(object sender, EventArgs e)
        {
            if (this.Club.IsMember(CurrentUser))
            {
                return;
            }
            
            Membership membership = new Membership(CurrentUser, Club);
            membership.MembershipType = MembershipType.Requested;
            ClubHandler.Instance.AddMembership(membership);

            this.Response.Redirect(this.Request.RawUrl);
        }
        
        /// <summary>
        /// The reverse of joining: only an existing membership is looked up and removed, and then
        /// the page is reloaded the same way.
        /// </summary>
        protected void linkButtonLeaveClub_Click(object sender, EventArgs e)
        {
            if (!this.Club.IsMember(CurrentUser))
            {
                return;
            }

            Membership membership = ClubHandler.Instance.GetMembership(this.Club, this.CurrentUser);
            ClubHandler.Instance.RemoveMembership(membership);

            this.Response.Redirect(this.Request.RawUrl);
        }
    }
}
