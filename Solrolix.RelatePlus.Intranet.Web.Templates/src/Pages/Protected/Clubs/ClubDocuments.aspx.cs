/*
 * Shows one club's document directory as a paged list. OnLoad finds the club's documents root,
 * rejects the request when the root is missing or the current user may not view it, and then
 * points the list control at that directory both for listing and for uploads. Only after that does
 * it call base.OnLoad. The three overrides expose this page's list control, a page size of 40 and
 * its pager to the generic club list base class.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    using System;
    using System.Collections.Generic;

    using Solrolix.RelatePlus.Intranet.Documents;
    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Documents;
    using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
    using Solrolix.RelatePlus.Intranet.Framework.Security;
    using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents;

    using EPiServer.Common.Security;
    using EPiServer.Web.Hosting;

    public class ClubDocuments : ClubListPageBase<DocumentFilteringManager, ClubDocumentsPageType, GeneralDocumentsGlobalization>
    {
        protected DocumentsList documentsList;
        protected Paging paging;

        protected override void OnLoad(EventArgs e)
        {
            // A club with no documents root has nothing to list or upload into, so the next check
            // throws instead of binding an empty list.
            var clubDocuments = DocumentManager.Instance.GetClubDocumentsRoot(this.SelectedClub);
            if (clubDocuments == null)
            {
                throw new Exception("Missing directory");
            }

            // Viewing rights are checked against the directory, not the club, before any control
            // is configured.
            if (!SecurityManager.Instance.CanViewDocuments(this.CurrentUser, clubDocuments))
            {
                throw new AccessDeniedException();
            }

            this.documentsList.Heading = this.Translations.DocumentsHeading;
            // The list gets a single-element list, so only this one root directory is listed.
            this.documentsList.ListDirectories = new List<VersioningDirectory> { clubDocuments };
            this.documentsList.UploadDirectory = clubDocuments;

            // Base Load runs last, after the list control already has its heading and directories.
            base.OnLoad(e);
        }

        public override IListControl ListControl
        {
            get { return this.documentsList; }
        }

        public override int PageSize
        {
            get
            {
                return 40;
            }
        }

        public override Paging PagingControl
        {
            get { return this.paging; }
        }
    }
}
