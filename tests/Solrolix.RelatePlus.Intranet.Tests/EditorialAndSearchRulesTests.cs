/*
 * Runs the editorial list filters and the search filters against an in-process site that TestHost
 * sets up before each test, since xUnit makes a new instance per test. AddPage saves a standard
 * page under a parent with a publish date. It then adds categories to the page's community entity
 * and stores that entity, which is where the category filter finds them. One test reads three
 * pages back through EditorialFilteringManager by period and by category. The other sets a page's
 * access list and checks which users SearchFilteringManager returns the page to.
 */
using System;
using System.Linq;
using EPiServer.Common.Categories;
using EPiServer.Core;
using EPiServer.Search;
using EPiServer.Security;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Search;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class EditorialAndSearchRulesTests
    {
        public EditorialAndSearchRulesTests()
        {
            TestHost.InitializeSite();
        }

        private static PageReference AddPage(PageReference parent, string name, DateTime published, params ICategory[] categories)
        {
            var page = TestHost.NewPage<StandardPageType>(parent);
            page.PageName = name;
            page.StartPublish = published;
            var link = TestHost.Save(page);
            // The page is read back from the data factory before its community entity is fetched.
            // The categories go onto the entity, not the page, and UpdateDynamicCommunityEntity
            // saves them.
            var entity = EditorialManager.Instance.GetCommunityEntity(EPiServer.DataFactory.Instance.GetPage(link), true);
            foreach (var category in categories)
            {
                entity.Categories.Add(category);
            }

            DynamicEntities.UpdateDynamicCommunityEntity(entity);
            return link;
        }

        private static readonly Framework.PlatformIntegration.DynamicCommunityEntitiesManager DynamicEntities = Framework.PlatformIntegration.DynamicCommunityEntitiesManager.Instance;

        [Fact]
        public void EditorialListsFilterTheirChildrenByPeriodAndCategory()
        {
            TestHost.SignIn(TestHost.AddUser("editor"));
            CategoryUtility.AssertCategoryExists("Editorial/Finance/");
            var finance = CategoryHandler.Instance.GetCategory("Editorial/Finance/");
            var container = TestHost.Save(TestHost.NewPage<StandardPageType>(PageReference.StartPage));
            // The second day of the current month; its yyyyMM is the first period expected below.
            var thisMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(1);
            AddPage(container, "B news", thisMonth, finance);
            AddPage(container, "A news", new DateTime(2003, 6, 1));
            AddPage(container, "C news", new DateTime(2003, 7, 1), finance);
            var manager = new EditorialFilteringManager(container, true);
            var user = TestHost.AddUser("reader");
            int total;

            var periods = manager.GetFilters(user).OfType<PeriodFilter>().ToList();
            // Page 1 with page size 1 of the older year's period must hold A news alone, even
            // though C news falls in that year too.
            var old = manager.GetFilteredItems(periods.Single(p => p.PeriodFromDate.Year == 2003), user, 1, 1, out total).Cast<PageData>();
            var byCategory = manager.GetFilteredItems(new CategoryFilter(finance), user, 1, 10, out total).Cast<PageData>();

            // Two periods are expected: one starting in the current month, holding B news, and one
            // for the older year starting in January, holding A and C news.
            Assert.Equal(new[] { thisMonth.ToString("yyyyMM"), "2003" + "01" }, periods.Select(p => p.PeriodFromDate.ToString("yyyyMM")).ToArray());
            Assert.Equal("A news", Assert.Single(old).PageName);
            Assert.Equal(new[] { "B news", "C news" }, byCategory.Select(p => p.PageName).ToArray());
            // A manager built without true offers no period filters at all.
            Assert.Empty(new EditorialFilteringManager(container).GetFilters(user).OfType<PeriodFilter>());
        }

        [Fact]
        public void SearchFindsOnlyWhatTheUserOrTheUsersGroupsMayReadAndFiltersByType()
        {
            var group = SecurityManager.Instance.GetOrCreateGroup("Finance readers");
            var reader = TestHost.AddUser("finance", group);
            var named = TestHost.AddUser("named");
            var outsider = TestHost.AddUser("outsider");
            TestHost.SignIn(reader);
            var page = TestHost.NewPage<StandardPageType>(PageReference.StartPage);
            page.PageName = "Budgetplan " + Guid.NewGuid().ToString("N");
            // Clearing the ACL first leaves only the group role and the named user with read
            // access.
            page.ACL.Clear();
            page.ACL.Add(new AccessControlEntry(group.Name, AccessLevel.Read, SecurityEntityType.Role));
            page.ACL.Add(new AccessControlEntry(named.UserName, AccessLevel.Read, SecurityEntityType.User));
            var link = TestHost.Save(page);
            string id = EPiServer.DataFactory.Instance.GetPage(link).PageGuid.ToString();
            int total;

            // The query Budgetpl is only the start of the page name, so the search must match on
            // that prefix.
            var found = new SearchFilteringManager("Budgetpl").GetFilteredItems(new TypeFilter(typeof(IEditorialPage)), reader, 1, 10, out total).Cast<IndexResponseItem>();
            // A forum topic type filter must return nothing for this editorial page.
            var wrongType = new SearchFilteringManager("Budgetpl").GetFilteredItems(new TypeFilter(typeof(EPiServer.Community.Forum.Topic)), reader, 1, 10, out total);
            // A null filter puts no limit on type. The named user reads the page through the user
            // entry, while the outsider is in neither entry.
            var byName = new SearchFilteringManager("Budgetpl").GetFilteredItems(null, named, 1, 10, out total).Cast<IndexResponseItem>();
            var hidden = new SearchFilteringManager("Budgetpl").GetFilteredItems(null, outsider, 1, 10, out total);

            Assert.Contains(found, item => item.Id == id);
            Assert.Contains(byName, item => item.Id == id);
            Assert.Empty(wrongType);
            Assert.Empty(hidden);
            // A null query gives null, not an empty result.
            Assert.Null(new SearchFilteringManager(null).GetFilteredItems(null, reader, 1, 10, out total));
        }
    }
}
