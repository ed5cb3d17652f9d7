using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Settings;

namespace Solrolix.RelatePlus.Intranet.Utilities.Community
{
    /// <summary>
    /// The categories of each area of the site. Each area has a root category whose path is kept
    /// in the settings. GetXxxCategories() gives every category below the root, at any depth.
    /// GetSelectableXxxCategories() gives the root's direct children, which are offered in category
    /// pickers and filters. The overloads taking an entity give the entity's own categories in that
    /// area, the set a Categories.Replace swaps out. A root that is not set or not found gives an
    /// empty list.
    /// </summary>
    public static class CategoryUtility
    {
        public static IEnumerable<ICategory> GetGlobalCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.GlobalCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetEventCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.EventCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetEventCategories(Event evt)
        {
            return GetWithin(evt.Categories, GetRoot(settings => settings.EventCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetSelectableEventCategories()
        {
            return GetChildren(GetRoot(settings => settings.EventCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetForumCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.ForumCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetForumCategories(this Topic topic)
        {
            return GetWithin(topic.Categories, GetRoot(settings => settings.ForumCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetSelectableForumCategories()
        {
            return GetChildren(GetRoot(settings => settings.ForumCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetImageCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.ImageCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetImageCategories(Image image)
        {
            return GetWithin(image.Categories, GetRoot(settings => settings.ImageCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetSelectableImageCategories()
        {
            return GetChildren(GetRoot(settings => settings.ImageCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetDocumentsCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.DocumentCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetSelectableDocumentCategories()
        {
            return GetChildren(GetRoot(settings => settings.DocumentCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetEditorialCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.EditorialRootCategoriesRoot));
        }

        public static IEnumerable<ICategory> GetMemberTitleCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.MemberTitleCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetMemberTitleCategories(IUser user)
        {
            return GetWithin(user.Categories, GetRoot(settings => settings.MemberTitleCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetMemberOrganizationUnitCategories()
        {
            return GetAllBelow(GetRoot(settings => settings.MemberOrganizationUnitCategoriesRootPath));
        }

        public static IEnumerable<ICategory> GetMemberOrganizationUnitCategories(IUser user)
        {
            return GetWithin(user.Categories, GetRoot(settings => settings.MemberOrganizationUnitCategoriesRootPath));
        }

        /// <summary>
        /// The club's categories below the club root's category; the root category itself, which
        /// every club of that root carries, is not included.
        /// </summary>
        public static IEnumerable<ICategory> GetClubCategories(Club club, ICategory rootCategory)
        {
            return GetWithin(club.Categories, rootCategory);
        }

        /// <summary>
        /// Creates whatever part of a category path such as "Intranet/News/" is missing. A blank
        /// value, or a number (an unset category ID arrives as "0"), names no path and creates
        /// nothing.
        /// </summary>
        public static void AssertCategoryExists(string categoryPath)
        {
            int categoryId;
            if (string.IsNullOrWhiteSpace(categoryPath) || int.TryParse(categoryPath.Trim(), out categoryId))
            {
                return;
            }

            string path = string.Empty;
            ICategory parent = null;
            foreach (string name in categoryPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += name + "/";
                ICategory category = CategoryHandler.Instance.GetCategory(path);
                if (category == null)
                {
                    category = CategoryHandler.Instance.AddCategory(new Category(name, parent));
                }

                parent = category;
            }
        }

        /// <summary>
        /// Null when there are no settings yet, the path is blank or no category has that path.
        /// </summary>
        private static ICategory GetRoot(Func<ISettings, string> rootPath)
        {
            ISettings settings = SettingsProviderFactory.GetSettingsProvider().GetSettings();
            if (settings == null || string.IsNullOrWhiteSpace(rootPath(settings)))
            {
                return null;
            }

            return CategoryHandler.Instance.GetCategory(rootPath(settings));
        }

        private static List<ICategory> GetChildren(ICategory root)
        {
            return root == null ? new List<ICategory>() : CategoryHandler.Instance.GetCategories(root).ToList();
        }

        /// <summary>
        /// Children before grandchildren, each level in the handler's order.
        /// </summary>
        private static List<ICategory> GetAllBelow(ICategory root)
        {
            var result = GetChildren(root);
            for (int i = 0; i < result.Count; i++)
            {
                result.AddRange(CategoryHandler.Instance.GetCategories(result[i]));
            }

            return result;
        }

        private static List<ICategory> GetWithin(IEnumerable<ICategory> categories, ICategory root)
        {
            if (root == null || categories == null)
            {
                return new List<ICategory>();
            }

            return categories.Where(category => IsBelow(category, root)).ToList();
        }

        private static bool IsBelow(ICategory category, ICategory root)
        {
            for (ICategory parent = category.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.ID == root.ID)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
