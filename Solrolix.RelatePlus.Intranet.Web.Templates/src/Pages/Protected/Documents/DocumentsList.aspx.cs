/*
 * Lists documents for the selected filter, with paging. OnLoad fetches the directories for the
 * filter and user, requires at least one, and requires view rights on every one. It then
 * configures the list control: headings, directories, categorization, an optional preselected
 * category, and the upload target. The overridden properties give FilterPageBase its filter
 * selection control, list control, paging control and a page size of 30.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Base;

    using Solrolix.RelatePlus.Intranet.Documents;
    using Solrolix.RelatePlus.Intranet.Framework.Filtering;
    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Documents;
    using Solrolix.RelatePlus.Intranet.Framework.Security;
    using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Documents;
    using Solrolix.RelatePlus.Intranet.Utilities.Urls;

    using EPiServer;
    using EPiServer.Common.Security;
    using EPiServer.Community.Club;
    using EPiServer.Core;
    using EPiServer.Web.Hosting;

    using UserControls.Base;
    using UserControls.Common;
    using UserControls.Documents;

    public partial class DocumentsList : FilterPageBase<DocumentFilteringManager, DocumentsPageType, GeneralDocumentsGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            // The directory set depends on both the selected filter and the current user. A null
            // or empty result is treated as an error rather than shown as an empty listing.
            IEnumerable<VersioningDirectory> documentsDirectories = new DocumentFilteringManager().GetDirectoriesForFilter(this.SelectedFilter, this.CurrentUser);
            if (documentsDirectories == null || !documentsDirectories.Any())
            {
                throw new Exception("Missing directories");
            }

            // Every directory must be viewable. If even one is not, the whole page is refused
            // instead of showing the others.
            if (!documentsDirectories.All(dir => SecurityManager.Instance.CanViewDocuments(this.CurrentUser, dir)))
            {
                throw new AccessDeniedException();
            }

            this.filterSelection.Heading = this.Translations.FilterDocumentsHeading;

            this.documentsList.Heading = this.GetFilterContextHeading(this.Translations.DocumentsHeading, this.Translations.DocumentsInHeading);
            this.documentsList.ListDirectories = documentsDirectories;
            this.documentsList.AllowCategorization = true;

            // A category is preselected only when the selected filter is a CategoryFilter. For any
            // other filter the as cast yields null and no category is set.
            CategoryFilter selectedCategoryFilter = this.SelectedEntities.GetSelectedFilter(new DocumentFilteringManager(), this.CurrentUser) as CategoryFilter;
            if (selectedCategoryFilter != null)
            {
                this.documentsList.SelectedCategory = selectedCategoryFilter.Category;   
            }
            
            // Club filters send uploads to the club's documents page. Every other filter uploads
            // straight into the global documents root.
            if (this.SelectedFilter is ClubFilter)
            {
                Club club = ((ClubFilter)this.SelectedFilter).Club;
                // This is null when the club has no documents page URL.
                this.documentsList.UploadRedirectUrl = this.GetClubUploadDocumentsUrl(club);
            }
            else
            {
                this.documentsList.UploadDirectory = DocumentManager.Instance.GetGlobalDocumentsRoot(true);    
            }

            // The base OnLoad runs after the list control is fully configured.
            base.OnLoad(e);
        }

        /// <summary>
        /// Builds the club documents page URL with tab=upload added to its query string, so the
        /// page opens on its upload tab. It returns null when the club has no documents page URL,
        /// and adds no parameter in that case.
        /// </summary>
        private string GetClubUploadDocumentsUrl(Club club)
        {
            string clubUploadDocumentsPageUrl = ClubUrlUtility.GetClubDocumentsUrl(club);

            if (String.IsNullOrEmpty(clubUploadDocumentsPageUrl))
            {
                return null;
            }

            clubUploadDocumentsPageUrl = UriSupport.AddQueryString(clubUploadDocumentsPageUrl, "tab", "upload");

            return clubUploadDocumentsPageUrl;
        }

        public override UserControls.Common.FilterSelection FilterSelectionControl
        {
            get
            {
                return this.filterSelection;
            }
        }

        public override IListControl FilteredListControl
        {
            get
            {
                return this.documentsList;
            }
        }

        public override int PageSize
        {
            get
            {
                // Thirty documents are shown per page of the listing.
                return 30;
            }
        }

        public override Paging PagingControl
        {
            get
            {
                return this.paging;
            }
        }
    }
}
