/*
 * Fills a drop-down edit control with categories for a single-category property and then selects
 * the stored value. Each item shows the category name, and its value is the path the property
 * builds. GetCategories takes the root from the property's settings path. If that gives none, it
 * uses the root category of the parent editorial list page, and failing both it lists all
 * categories.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using EPiServer;
using EPiServer.Common.Categories;
using EPiServer.Core;
using EPiServer.Web.PropertyControls;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    public class PropertySingleCategoryAssociationControl : PropertySelectControlBase
    {
        protected override void SetupEditControls()
        {
            var propertyData = PropertyData as PropertySingleCategoryAssociation;
            
            foreach (var cat in GetCategories())
            {
                EditControl.Items.Add(new ListItem(cat.Name, propertyData.BuildPath(cat)));
            }

            // SelectedValue has to match one of the item values added above, so the stored value
            // is compared in the same path form that BuildPath produces.
            EditControl.SelectedValue = (string)propertyData.Value;
        }

        private IEnumerable<ICategory> GetCategories()
        {
            ICategory rootCategory = null;

            var propertyData = PropertyData as PropertySingleCategoryAssociation;
            var propertySettings = propertyData.GetSetting(typeof(PropertyCategoryAssociationSettings)) as PropertyCategoryAssociationSettings;
            if (propertySettings != null)
            {
                var categoryRootPath = propertySettings.CatagoryRootPath;

                // An empty or missing root path leaves rootCategory null, so the parent-page
                // fallback below applies.
                if (!string.IsNullOrEmpty(categoryRootPath))
                {
                    rootCategory = CategoryHandler.Instance.GetCategory(categoryRootPath);
                }
            }

            // The fallback runs only when settings gave no root and the page has a parent link. A
            // parent that is not an editorial list page adds nothing.
            if (rootCategory == null && CurrentPage != null && !PageReference.IsNullOrEmpty(CurrentPage.ParentLink))
            {
                var editorialList = DataFactory.Instance.GetPage(CurrentPage.ParentLink) as EditorialListPageType;
                if (editorialList != null)
                {
                    rootCategory = editorialList.RootCategory;
                }
            }

            List<ICategory> cats = null;
            if (rootCategory != null)
            {
                cats = CategoryHandler.Instance.GetCategories(rootCategory).ToList();
            }
            else
            {
                cats = CategoryHandler.Instance.GetCategories().ToList();
            }

            // Sorting by name gives an alphabetical list whichever source the categories came
            // from.
            cats = cats.OrderBy(cat => cat.Name).ToList();

            return cats;
        }
    }
}
