/*
 * Stores one category as a slash-separated path string and exposes it as an ICategory. Setting
 * Category builds the path by walking from the category up through its parents. Getting it first
 * asserts that the stored path exists and then looks the category up by that path. A null category
 * clears the stored string.
 */
using System;
using EPiServer.Core.PropertySettings;
using EPiServer.PlugIn;
using EPiServer.Common.Categories;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    /// <summary>
    /// This property stores a reference to a RelatePlus Intranet category.
    /// </summary>
    [PropertySettings(typeof(PropertyCategoryAssociationSettings), true)]
    [PageDefinitionTypePlugIn(DisplayName = "SingleCategoryAssociation")]
    public class PropertySingleCategoryAssociation : EPiServer.Core.PropertyString
    {
        /// <summary>
        /// Creates the property control.
        /// </summary>
        /// <returns></returns>
        public override EPiServer.Core.IPropertyControl CreatePropertyControl()
        {
            return new PropertySingleCategoryAssociationControl();
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public ICategory Category
        {
            get
            {
                // An empty or whitespace-only string means no category, so the getter returns null
                // without a lookup.
                if (!string.IsNullOrWhiteSpace(String))
                {
                    // Assert the cat exists.
                    CategoryUtility.AssertCategoryExists(String);

                    // Get the cat.
                    return CategoryHandler.Instance.GetCategory(String);
                }

                return null;
            }
            set
            {
                // Null clears the value rather than storing a path.
                if (value == null)
                {
                    String = string.Empty;
                    return;
                }

                String = BuildPath(value);
            }
        }

        /// <summary>
        /// Each name is put in front, so the path reads root first and ends with a slash: "Sales"
        /// under "Europe" under "Regions" gives "Sales/", then "Europe/Sales/", then
        /// "Regions/Europe/Sales/".
        /// </summary>
        internal string BuildPath(ICategory category)
        {
            string path = string.Empty;
            path = AddToPath(category, path);

            for (var current = category.Parent; current != null; current = current.Parent)
            {
                path = AddToPath(current, path);
            }

            return path;
        }

        private string AddToPath(ICategory category, string path)
        {
            return category.Name + "/" + path;
        }
    }
}
