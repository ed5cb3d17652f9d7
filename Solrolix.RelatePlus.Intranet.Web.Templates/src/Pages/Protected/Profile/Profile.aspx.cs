using System;
using System.Collections.Generic;
using System.Linq;

using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed;

using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Tags;
using EPiServer.Community;
using EPiServer.Community.NewsFeed;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
    /// <summary>
    /// The profile.
    /// </summary>
    public partial class Profile : RelatePlusPageBase<ProfilePageType, GeneralProfileGlobalization>
    {
        /// <summary>
        /// The news feed size.
        /// </summary>
        private const int NewsFeedSize = 50;

        /// <summary>
        /// The attribute list.
        /// </summary>
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.AttributeList attributeList;

        /// <summary>
        /// The news feed list.
        /// </summary>
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedList newsFeedList;

        /// <summary>
        /// The on load.
        /// </summary>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            var user = this.SelectedEntities.GetSelectedUser();

            // The selected user is validated before anything is built from it.
            this.ValidateEntity(user, "user");

            int totalCount;

            // Loads the first page of up to NewsFeedSize active stories for the user, including
            // followed users and the user's own actions; totalCount is not used.
            var stories = EPiServer.Community.NewsFeed.NewsFeedHandler.Instance.GetNewsFeedStories(
                NewsFeedType.PersonalWithFollowAndMyActions,
                EntityStatus.Active,
                user, null, DateTime.MinValue, DateTime.MinValue, 1, NewsFeedSize, out totalCount);

            this.newsFeedList.Items = stories;
            this.newsFeedList.DataBind();

            // Attributes are bound only on the first request; on postback the attribute list is
            // not rebound here.
            if (!this.IsPostBack)
            {
                this.attributeList.AttributeItems = this.GetProfileAttributeValues(user);
                this.attributeList.DataBind();
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// The get profile attribute values.
        /// </summary>
        /// <param name="user">
        /// The user.
        /// </param>
        /// <returns>
        /// </returns>
        private Dictionary<string, string> GetProfileAttributeValues(EPiServer.Common.Security.IUser user)
        {
            var profileAttributes = new Dictionary<string, string>();
            // Each translated label is used as a dictionary key, so two labels with the same text
            // would make Add throw.
            profileAttributes.Add(Translations.LabelPhone, user.GetPhoneNumber1().ToFormatted());
            profileAttributes.Add(Translations.LabelPhone2, user.GetPhoneNumber2().ToFormatted());

            string email = user.EMail.ToFormatted();
            string emailLink = "mailto:" + email;

            profileAttributes.Add(Translations.LabelEmail, this.GetLink(emailLink, email));

            profileAttributes.Add(Translations.LabelIM, user.GetInstantMessagingIdentifier().ToFormatted());
            profileAttributes.Add(Translations.LabelTitle, this.ToCSV(user.GetTitles()));
            profileAttributes.Add(Translations.LabelUnits, this.ToCSV(user.GetMemberOrganizationUnits()));
            profileAttributes.Add(Translations.LabelCompetence, this.ToCSV(user.EntityTags));

            return profileAttributes;
        }

        /// <summary>
        /// The get link.
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        private string GetLink(string url, string text)
        {
            // The URL and text are inserted into the markup as given, with no extra encoding in
            // this method.
            return "<a href=\"" + url + "\">" + text + "</a>";
        }

        /// <summary>
        /// The to csv.
        /// </summary>
        /// <param name="entityTags">
        /// The entity tags.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        private string ToCSV(EntityTagCollection entityTags)
        {
            // Blank tag names are dropped so no empty entries appear between commas.
            var tagNames = entityTags.Cast<EntityTag>().Select(t => t.Tag.Name.ToFormatted()).Where(t => string.IsNullOrWhiteSpace(t) == false);
            return string.Join(", ", tagNames);
        }

        /// <summary>
        /// The to csv.
        /// </summary>
        /// <param name="categories">
        /// The categories.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        private string ToCSV(IEnumerable<ICategory> categories)
        {
            return string.Join(", ", categories.Select(t => t.Name.ToFormatted()));
        }
    }
}
