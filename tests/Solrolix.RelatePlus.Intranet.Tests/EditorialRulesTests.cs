/*
 * Checks, in an in-process site, how saving and deleting an editorial page keeps its community
 * entity in step. The entity's categories mirror the page's, the entity is gone once the page is
 * deleted, and its feed item is built only while the page exists. A third test checks where a
 * period filter's bounds fall.
 */
using System;
using System.Linq;
using EPiServer;
using EPiServer.Common.Categories;
using EPiServer.Core;
using EPiServer.Security;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class EditorialRulesTests
    {
        public EditorialRulesTests()
        {
            TestHost.InitializeSite();
            // Pages are created by a community user (their author in the news feed).
            TestHost.SignIn(TestHost.AddUser("editor"));
        }

        [Fact]
        public void MO9_PublishedPagesMirrorTheirCategoriesAndDeletedPagesLoseTheirEntity()
        {
            CategoryUtility.AssertCategoryExists("Editorial/MO9/");
            var category = CategoryHandler.Instance.GetCategory("Editorial/MO9/");
            var page = TestHost.NewPage<StandardPageType>(PageReference.StartPage);
            page.PageName = "MO9 news";
            page.Categories = new[] { category };
            var stored = DataFactory.Instance.GetPage(TestHost.Save(page));

            // After saving, the entity holds exactly the page's one category.
            Assert.Equal(category.ID, EditorialManager.Instance.GetCommunityEntity(stored).Categories.Single().ID);

            // A stored page is edited through a writable clone, and saving that clone clears the
            // categories.
            var edited = (StandardPageType)stored.CreateWritableClone();
            edited.Categories = new ICategory[0];
            TestHost.Save(edited);
            Assert.Empty(EditorialManager.Instance.GetCommunityEntity(stored).Categories);

            DataFactory.Instance.Delete(stored.PageLink, true, AccessLevel.NoAccess);
            // Once the page is deleted, the lookup for the same PageData returns null.
            Assert.Null(EditorialManager.Instance.GetCommunityEntity(stored));

            var list = DataFactory.Instance.GetPage(TestHost.Save(TestHost.NewPage<EditorialListPageType>(PageReference.StartPage)));
            // An editorial list page gets no entity at all.
            Assert.Null(EditorialManager.Instance.GetCommunityEntity(list));
        }

        [Fact]
        public void APagesFeedItemIsBuiltWhileThePageExistsAndLeftOutOnceItIsDeleted()
        {
            var page = TestHost.NewPage<StandardPageType>(PageReference.StartPage);
            page.PageName = "Feed news";
            var stored = DataFactory.Instance.GetPage(TestHost.Save(page));
            var entity = EditorialManager.Instance.GetCommunityEntity(stored);
            Assert.Equal("Feed news", entity.ToSyndicationItem().Title.Text);

            DataFactory.Instance.Delete(stored.PageLink, true, AccessLevel.NoAccess);
            // The entity fetched before the delete now builds no feed item and returns null.
            Assert.Null(entity.ToSyndicationItem());
        }

        [Fact]
        public void APeriodHoldsThePagesPublishedFromItsFirstMoment()
        {
            var container = TestHost.Save(TestHost.NewPage<StandardPageType>(PageReference.StartPage));
            foreach (var published in new[] { new DateTime(2005, 1, 1), new DateTime(2006, 1, 1) })
            {
                var page = TestHost.NewPage<StandardPageType>(container);
                page.PageName = published.Year.ToString();
                page.StartPublish = published;
                TestHost.Save(page);
            }

            int total;
            // The page published at the period's first moment is inside, and the one published
            // exactly at its end is outside: the start is inclusive, the end exclusive. A null
            // user is accepted.
            var items = new EditorialFilteringManager(container).GetFilteredItems(new PeriodFilter(new DateTime(2005, 1, 1), new DateTime(2006, 1, 1)), null, 1, 10, out total);

            Assert.Equal("2005", Assert.Single(items.Cast<PageData>()).PageName);
        }
    }
}
