/*
 * Page type for a root page that lists clubs, mapped to Clubs.aspx. OneClubPage is a required
 * reference, and that page's name becomes the singular club type name; this page's own name serves
 * as the plural. RootCategory is read-only here and resolves through the
 * PropertySingleCategoryAssociation stored under that name. The explicit IPageData members forward
 * to the base values for callers that hold an interface reference.
 */
using System;
using PageTypeBuilder;
using EPiServer;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageTypeAttribute(
     Name = "Club - Clubs",
     Filename = "/Templates/Pages/Protected/Clubs/Clubs.aspx")]

    public class ClubsPageType : PageTypeBase, IClubRoot 
    {
        [PageTypeProperty(
            EditCaption = "One Club Page",
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference OneClubPage { get; set; }

        [PageTypeProperty(
           EditCaption = "Create clubs as closed",
           Required = false,
           UniqueValuePerLanguage = false)]
        public virtual bool ClosedClubs { get; set; }

        /// <summary>
        /// Stored as a category path; the club categories are this category's children.
        /// </summary>
        [PageTypeProperty(
            EditCaption = "Root Category",
            Type = typeof(PropertySingleCategoryAssociation),
            Required = false,
            UniqueValuePerLanguage = false)]
        public ICategory RootCategory
        {
            get
            {
                // Reads the stored property directly. If that property is missing or of another
                // type, the cast yields null and the getter returns null.
                var property = Property["RootCategory"] as PropertySingleCategoryAssociation;
                return property != null ? property.Category : null;
            }
        }

        #region Public Properties

        public string ClubTypeName
        {
            get
            {                                
                // A null or empty reference gives string.Empty without a page lookup. Otherwise
                // the referenced page is loaded each time the getter runs.
                if (!PageReference.IsNullOrEmpty(OneClubPage))
                {
                    return DataFactory.Instance.GetPage(OneClubPage).PageName;
                }
                else 
                { 
                    return string.Empty;                
                }
            }
        }

        /// <summary>
        /// For example, a root page named "Teams" whose OneClubPage is named "Team" gives "Team" as
        /// ClubTypeName and "Teams" here.
        /// </summary>
        public string ClubTypePluralName
        {
            get
            {
                return PageName;
            }
        }

        #endregion


        string IPageData.PageName
        {
            get { return base.PageName; }
        }

        Guid IPageData.PageGuid
        {
            get { return base.PageGuid; }
        }

        EPiServer.Core.PageReference IPageData.PageLink
        {
            get { return base.PageLink; }
        }

        EPiServer.Core.PageReference IPageData.ParentLink
        {
            get { return base.ParentLink; }
        }
    }
}
