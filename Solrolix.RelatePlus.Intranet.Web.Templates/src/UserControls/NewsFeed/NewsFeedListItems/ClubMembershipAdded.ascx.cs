namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Utilities.Text;
    using Solrolix.RelatePlus.Intranet.Utilities.Urls;
    using Solrolix.RelatePlus.Intranet.Members;

    using EPiServer.Community.Club;

    /// <summary>
    /// Newsfeed list item for club membership changes
    /// </summary>
    public class ClubMembershipAdded : NewsFeedListItemBase
    {
        protected Literal literalAction;

        #region Public Methods

        /// <summary>
        /// Handles the DataBind event of this user control
        /// </summary>
        public override void DataBind()
        {
            // The item is hidden when the story is not a membership story or has no club, so
            // nothing half-filled renders.
            if (!this.IsValidStory<Membership>() || this.Club == null)
            {
                this.Visible = false;
                return;
            }

            this.Visible = true;
            this.literalAction.Text = this.GetActionText();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Gets the action string to be displayed for a membership change
        /// </summary>
        /// <returns>the action string to be displayed for a membership change</returns>
        public string GetActionText()
        {
            // The check is repeated because this public method can be called without DataBind. It
            // returns null in that case.
            if (!this.IsValidStory<Membership>() || this.Club == null)
            {
                return null;
            }

            var actor = this.BuildLink(this.ActorUser, this.ActorUser.GetDisplayName(true), false);
            var club = this.BuildLink(this.Club, this.Club.Header.ToFormatted(false), false);

            // The translation receives the actor link as {0} and the club link as {1}.
            return string.Format(this.Translations.MembershipAdded, actor, club);
        }

        #endregion Protected Methods
    }
}
