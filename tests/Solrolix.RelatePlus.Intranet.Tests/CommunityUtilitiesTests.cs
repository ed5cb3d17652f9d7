/*
 * Checks helpers used across the community code: AssertCategoryExists building category paths,
 * CategoryCollection.Replace, EntityEquals, and AccessUtility.RunWithElevatedAccess. Each test
 * makes its own uniquely named categories or users through the handlers, and none of them calls
 * InitializeSite.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class CommunityUtilitiesTests
    {
        [Fact]
        public void AssertCategoryExistsCreatesEachMissingPartOfThePath()
        {
            // Each missing level of the path is created: "Utility/Areas/" makes Utility and Areas
            // below it, and adding North later puts it under the same Areas, whose ID stays the
            // same.
            CategoryUtility.AssertCategoryExists("Utility/Areas/");
            ICategory areas = CategoryHandler.Instance.GetCategory("Utility/Areas/");
            CategoryUtility.AssertCategoryExists("Utility/Areas/North/");
            // After this call, no category can be found at "0/".
            CategoryUtility.AssertCategoryExists("0");

            Assert.NotNull(areas);
            Assert.Equal("Utility", areas.Parent.Name);
            Assert.Equal(areas.ID, CategoryHandler.Instance.GetCategory("Utility/Areas/").ID);
            Assert.Equal("North", Assert.Single(CategoryHandler.Instance.GetCategories(areas)).Name);
            Assert.Null(CategoryHandler.Instance.GetCategory("0/"));
        }

        [Fact]
        public void ReplaceSwapsOneSetAndKeepsTheOthers()
        {
            var a = CategoryHandler.Instance.AddCategory(new Category("ReplaceA", null));
            var b = CategoryHandler.Instance.AddCategory(new Category("ReplaceB", null));
            var c = CategoryHandler.Instance.AddCategory(new Category("ReplaceC", null));
            var categories = new CategoryCollection { a, b };

            // a is taken out, b stays and is not added twice, and c is appended, which gives b
            // then c.
            categories.Replace(new[] { a }, new[] { c, b });

            Assert.Equal(new[] { b.ID, c.ID }, categories.Select(x => x.ID).ToArray());
        }

        [Fact]
        public void EntitiesAreEqualByTypeAndId()
        {
            var user = CommunitySystem.CurrentContext.DefaultSecurity.AddUser(new User { UserName = "equals" });

            // A clone is equal to the user, null is not, and a category looked up by the user's ID
            // is not either, because its type differs.
            Assert.True(user.EntityEquals((IUser)user.Clone()));
            Assert.False(user.EntityEquals(null));
            Assert.False(user.EntityEquals(CategoryHandler.Instance.GetCategory(user.ID)));
        }

        [Fact]
        public void ElevatedAccessRunsAsAnAdminAndRestoresTheUser()
        {
            var security = CommunitySystem.CurrentContext.DefaultSecurity;
            var admin = security.AddUser(new User { UserName = "elevated-admin" });
            // The group is reused when it already exists in the shared store.
            var group = SecurityHandler.Instance.GetGroupByName("CommunityAdmins") ?? security.AddGroup(new Group("CommunityAdmins"));
            group.Users.Add(admin);
            security.UpdateGroup(group);
            var member = security.AddUser(new User { UserName = "elevated-member" });
            TestHost.SignIn(member);
            IUser inside = null;

            // The exception thrown inside the elevated block reaches the caller. The user seen
            // inside is from the admin group, and afterwards the member is the current user again.
            Assert.Throws<InvalidOperationException>(() => AccessUtility.RunWithElevatedAccess(delegate
            {
                inside = security.CurrentUser;
                throw new InvalidOperationException();
            }));

            // The check uses the group's first user rather than admin, because the group may
            // already hold an admin added earlier.
            Assert.Equal(group.Users.First().UserName, inside.UserName);
            Assert.Equal(member.ID, security.CurrentUser.ID);
        }
    }
}
