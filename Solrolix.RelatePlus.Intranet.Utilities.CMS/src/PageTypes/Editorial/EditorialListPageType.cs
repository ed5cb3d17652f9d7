/*
 * Page type for an editorial list, mapped to EditorialList.aspx, under which editors may create
 * standard, iframe and RSS reader pages. ListContainerPage is a required page reference and period
 * filtering defaults to on. RootCategory is read and written through the
 * PropertySingleCategoryAssociation stored under that name rather than through an auto-property.
 */
using System.Collections.Generic;
using PageTypeBuilder;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial {
    [PageTypeAttribute(Name = "Editorial List", Filename = "/Templates/Pages/Protected/Editorial/EditorialList.aspx", AvailablePageTypes = new [] { typeof(StandardPageType), typeof(IFramePageType), typeof(RssReaderPageType) })]
    public class EditorialListPageType : PageTypeBase, IEditorialRoot {
        
        [PageTypeProperty(
            EditCaption = "List Container Page",
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference ListContainerPage { get; set; }

        [PageTypeProperty(
            EditCaption = "Enable Date/Period Filtering",
            Required = false,
            UniqueValuePerLanguage = false,
            DefaultValue=true)]
        public virtual bool EnablePeriodFilter { get; set; }

        // Stored as a category path; the list's category filters are this category's children.
        [PageTypeProperty(
            EditCaption = "Root Category",
            Type = typeof(PropertySingleCategoryAssociation),
            Required = false,
            UniqueValuePerLanguage = false)]
        public ICategory RootCategory
        {
            get
            {
                // If the property is missing or of another type, the getter returns null.
                var property = Property["RootCategory"] as PropertySingleCategoryAssociation;
                return property != null ? property.Category : null;
            }
            // Unlike the getter, the setter casts directly. A missing property raises
            // NullReferenceException, and a property of another type raises InvalidCastException.
            set { ((PropertySingleCategoryAssociation)Property["RootCategory"]).Category = value; }
        }
        }
}
