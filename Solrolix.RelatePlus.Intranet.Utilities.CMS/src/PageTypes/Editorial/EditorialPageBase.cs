/*
 * Base for editorial pages that declares the page-type properties editors use to allow comments
 * and pick community categories. These properties back the categorizable, commentable and
 * editorial page interfaces.
 */
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using System.Collections.Generic;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties;
using EPiServer.Common.Categories;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial
{
    /// <summary>
    /// Editorial base that can be categorized and commented on. Comments are allowed by default.
    /// </summary>
    public abstract class EditorialPageBase : PageTypeBase, ICommunityCategorizablePage, ICommunityCommentablePage, IEditorialPage
    {
        #region Extended Properties

        /// <summary>
        /// New pages allow comments unless an editor clears the box, and one value is shared by all
        /// language versions.
        /// </summary>
        [PageTypeProperty(EditCaption = "Allow comments", Required = false, DefaultValue = true, UniqueValuePerLanguage = false)]
        public virtual bool AllowComments { get; set; }

        [PageTypeProperty(EditCaption = "Categories", Type = typeof(PropertyMultipleCategoriesAssociation), Required = false, UniqueValuePerLanguage = false)]
        public IEnumerable<ICategory> Categories
        {
            get
            {
                // If the stored property is null or not a PropertyMultipleCategoriesAssociation,
                // the cast yields null, so the getter returns null instead of throwing.
                var property = Property["Categories"] as PropertyMultipleCategoriesAssociation;
                return property != null ? property.Categories : null;
            }
            // Unlike the getter, this direct cast throws when the property is absent or of another
            // type.
            set { ((PropertyMultipleCategoriesAssociation)Property["Categories"]).Categories = value; }
        }

        #endregion
    }
}
