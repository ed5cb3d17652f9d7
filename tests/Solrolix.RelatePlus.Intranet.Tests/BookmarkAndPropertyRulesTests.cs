/*
 * Each test first resets the site through TestHost, then calls the member, link, category and club
 * property classes directly and checks what they store and give back. The first test creates a
 * link container, adds a link to it, and asks for the container again through the user fetched
 * anew by ID. The second stores categories in the single and the multiple category property and
 * reads both the string form and the categories back. The third binds the club drop-down once with
 * no stored value and once with a stored club.
 */
using System.Linq;
using System.Web.UI.WebControls;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Links;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>The rules under the bookmarks and the category properties of the edit mode (jobs.md CM4, CP2, CP3).</summary>
    public class BookmarkAndPropertyRulesTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so InitializeSite runs again
        /// before every test.
        /// </summary>
        public BookmarkAndPropertyRulesTests()
        {
            TestHost.InitializeSite();
        }

        [Fact]
        public void AUsersLinkContainerIsMadeOnceAndKept()
        {
            var user = TestHost.AddUser("bookmarker");

            var first = MemberManager.Instance.GetOrCreateLinkContainer(user);
            LinkManager.Instance.AddLink(new Link("Expenses", "/expenses", first));
            // The user is fetched again by ID instead of reusing the object, so the equal UniqueID
            // below shows that the container comes from stored data, not from the first user
            // object.
            var again = MemberManager.Instance.GetOrCreateLinkContainer(CommunitySystem.CurrentContext.DefaultSecurity.GetUser(user.ID));

            Assert.Equal(first.UniqueID, again.UniqueID);
            Assert.Equal(new[] { "Expenses" }, LinkManager.Instance.GetLinks(again).Select(l => l.Name).ToArray());
        }

        [Fact]
        public void CategoryPropertiesStoreAPathOrIDsAndReadThemBack()
        {
            // AssertCategoryExists makes any missing level of the path, so the two lookups below
            // find both categories.
            CategoryUtility.AssertCategoryExists("Intranet/News/");
            CategoryUtility.AssertCategoryExists("Intranet/HR/");
            var news = CategoryHandler.Instance.GetCategory("Intranet/News/");
            var hr = CategoryHandler.Instance.GetCategory("Intranet/HR/");
            var single = new PropertySingleCategoryAssociation();
            var several = new PropertyMultipleCategoriesAssociation();

            // A new single-category property has no category until one is set.
            Assert.Null(single.Category);
            single.Category = news;
            several.Categories = new[] { news, hr };

            // The single property keeps the category path as its string, while the multiple
            // property keeps the IDs joined by commas in the order given: news, then hr, gives
            // "<news ID>,<hr ID>". Both read the same categories back.
            Assert.Equal("Intranet/News/", single.String);
            Assert.Equal(news.ID, single.Category.ID);
            Assert.Equal(news.ID + "," + hr.ID, several.String);
            Assert.Equal(new[] { news.ID, hr.ID }, several.Categories.Select(c => c.ID).ToArray());
        }

        [Fact]
        public void TheClubPropertyShowsThePlaceholderUntilAPublishedClubIsStored()
        {
            var club = ClubHandler.Instance.AddClub(new Club("Darts", "Arrows", new UserAuthor(TestHost.AddUser("founder"))));
            // Both cases run the same checks: no stored value must select "-1", the placeholder,
            // and a stored club ID must select that ID as text.
            foreach (var stored in new[] { new { Value = (int?)null, Selected = "-1" }, new { Value = (int?)club.ID, Selected = club.ID.ToString() } })
            {
                var control = new PropertyClubAssociationControl { PropertyData = new PropertyClubAssociation { Value = stored.Value } };
                var list = (DropDownList)control.FindControl("dropDownListClubs");
                // The selected value is read only after DataBind, which is where the control
                // applies the stored value.
                control.DataBind();

                Assert.Equal(stored.Selected, list.SelectedValue);
            }
        }
    }
}
