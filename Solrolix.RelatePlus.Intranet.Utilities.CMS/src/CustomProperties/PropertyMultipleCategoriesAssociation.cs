/*
 * Stores several categories in one string property as comma-separated category IDs, under the
 * category association settings, and converts between that string and category objects.
 */
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common.Categories;
using EPiServer.Core;
using EPiServer.Core.PropertySettings;
using EPiServer.PlugIn;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    [PageDefinitionTypePlugIn(DisplayName = "MultipleCategoryAssociation")]
    [PropertySettings(typeof(PropertyCategoryAssociationSettings), true)]
    public class PropertyMultipleCategoriesAssociation : PropertyMultipleValue
    {
        public override IPropertyControl CreatePropertyControl()
{
return new PropertyMultipleCategoriesAssociationControl();
}

        /// <summary>
        /// The getter parses the stored text: "3,7" gives the categories with IDs 3 and 7, and an
        /// empty or whitespace value gives null, not an empty sequence.
        /// </summary>
        public IEnumerable<ICategory> Categories
        {
            get 
            {
                var val = String;

                if (!string.IsNullOrWhiteSpace(val))
                {
                    var strs = val.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    var ids = strs.Select(str => int.Parse(str));
                    // The query is lazy, so the parsing and each category lookup run again every
                    // time the result is enumerated.
                    return ids.Select(id => CategoryHandler.Instance.GetCategory(id));
                }
                
                return null;
            }
            set
            {
                if (value == null)
                {
                    String = null;
                    return;
                }
                // The setter turns the categories back into the same comma-separated ID form, so
                // the getter can read them again.
                String = string.Join(",", value.Select(cat => cat.ID.ToString()));
            }
        }
    }
}
