/*
 * Club editorial list page type that may hold editorial root pages beneath it and acts as an
 * editorial root without a root category.
 */
using System;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common.Categories;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Club - Editorial list", Filename = "/Templates/Pages/Protected/Clubs/ClubEditorials.aspx", AvailablePageTypes = new[] {typeof(ClubPageTreeEditorialRootPageType)})]
    public class ClubEditorialListPageType : ClubPageBase, IEditorialRoot
    {
        #region IEditorialRoot

        public ICategory RootCategory
        {
            get
            {
                // Always null for this page type, so readers get no root category from a club
                // editorial list.
                return null;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
