/*
 * Renders a club's main view: after validating the selected club, it loads up to NewsFeedSize
 * active news feed stories targeting the club into the feed list. It also fills an attribute list
 * with the club's description, creation date and categories. GetClubAttributes builds the
 * label-to-value pairs, and ToCSV joins category names into one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed;
using EPiServer.Common.Categories;
using EPiServer.Community;
using EPiServer.Community.NewsFeed;
using EPiServer.Community.Club;
using EPiServer.Community.Search;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class SingleClub : RelatePlusPageBase<SingleClubPageType, GeneralGlobalization>
    {
        /// <summary>
        /// Page size for the single news feed page requested.
        /// </summary>
        private const int NewsFeedSize = 50;

        protected override void OnLoad(EventArgs e)
        {
            Club club = SelectedEntities.GetSelectedClub();
            ValidateEntity(club, "club");

            int actualItems;
            // Requests page 1 of size NewsFeedSize; the null and the two DateTime.MinValue
            // arguments go to the handler as they are.
            newsFeedList.Items = NewsFeedHandler.Instance.GetNewsFeedStoriesByTarget(club, EPiServer.Common.EntityStatus.Active, null, DateTime.MinValue, DateTime.MinValue, 1, NewsFeedSize, out actualItems);
            newsFeedList.DataBind();

            attributeList.AttributeItems = GetClubAttributes(club);
            attributeList.DataBind();

            base.OnLoad(e);
        }

        /// <summary>
        /// Keys are fixed labels; Dictionary.Add throws on a duplicate key, so each label may be
        /// added only once.
        /// </summary>
        private Dictionary<string, string> GetClubAttributes(Club club)
        {
            var attributes = new Dictionary<string, string>();

            attributes.Add("Description", club.Body.ToFormattedHtml());
            attributes.Add("Created", club.Created.ToFormatted());

            // Only categories under the root category of the club's context root are listed.
            IClubRoot root = ClubContextManager.Instance.GetRoot(club);
            attributes.Add("Categories", ToCSV(CategoryUtility.GetClubCategories(club, root.RootCategory)));

            return attributes;
        }

        /// <summary>
        /// Two categories give their formatted names joined as "x, y"; an empty sequence gives an
        /// empty string.
        /// </summary>
        private string ToCSV(IEnumerable<ICategory> categories)
        {
            return string.Join(", ", categories.Select(t => t.Name.ToFormatted()).ToArray());
        }
    }
}
