/*
 * Builds the multi-select editor for category-association properties. SetupEditControls adds one
 * list item per category and ticks those already in the stored value. GetCategories takes its root
 * category from the property's settings path, or else from the parent page's RootCategory when the
 * parent is an editorial list page, and merges the root's categories with the global ones sorted
 * by name. With no root it returns null, and the editor shows a short note instead of the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Common.Categories;
using EPiServer.DataAbstraction;
using EPiServer.PlugIn;
using EPiServer.Web.PropertyControls;
using EPiServer.Core;
using EPiServer;
using EPiServer.Core.PropertySettings;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    /// <summary>
    /// Editor UI
    /// </summary>
    public class PropertyMultipleCategoriesAssociationControl : PropertySelectMultipleControlBase
    {        
        protected override void SetupEditControls()
        {
            // Lays the choices out as a table two columns wide.
            EditControl.RepeatLayout = RepeatLayout.Table;
            EditControl.RepeatColumns = 2;
            EditControl.Style["padding"] = "10px";

            var categories = GetCategories();
            if (categories != null && categories.Any())
            {
                foreach (ICategory category in GetCategories())
                {
                    // Each item shows the category name and carries its ID as text, so
                    // IsValueActive ticks the IDs already held in the property value.
                    var listItem = new ListItem(category.Name, category.ID.ToString());
                    listItem.Selected = IsValueActive(category.ID.ToString());
                    EditControl.Items.Add(listItem);
                }
            }
            else
            {
                // Reached when GetCategories returns null because no root was found, or when it
                // returns an empty list; the list is hidden and a note takes its place.
                EditControl.Visible = false;
                var literal = new Literal();
                literal.Text = "(No categories available to choose from)";
                Controls.Add(literal);
            }
        }

        private IEnumerable<ICategory> GetCategories()
        {
            ICategory root = null;

            var multipleProp = PropertyData as PropertyMultipleCategoriesAssociation;
            var settings = multipleProp.GetSetting(typeof(PropertyCategoryAssociationSettings)) as PropertyCategoryAssociationSettings;

            if (settings != null)
            {
                var rootPath = settings.CatagoryRootPath;
                if (!string.IsNullOrEmpty(rootPath))
                {
                    root = CategoryHandler.Instance.GetCategory(rootPath);
                }
            }

            // Used only when the settings path is missing, blank or names no category: a page
            // whose parent is an editorial list page takes that list's root category.
            if (root == null && CurrentPage != null && !PageReference.IsNullOrEmpty(CurrentPage.ParentLink))
            {
                var page = DataFactory.Instance.GetPage(CurrentPage.ParentLink);
                if (page is EditorialListPageType)
                {
                    root = ((EditorialListPageType)page).RootCategory;
                }
            }

            List<ICategory> categories = null;
            if (root != null)
            {
                // Categories under the root are added first and the global ones are appended; the
                // sort below puts them all in one list by name.
                categories = CategoryHandler.Instance.GetCategories(root).ToList();

                // Also add all the global categories.
                categories.AddRange(CategoryUtility.GetGlobalCategories());

                categories = categories.OrderBy(cat => cat.Name).ToList();
            }

            // Null when no root was found, even if global categories exist.
            return categories;
        }
    }
}
