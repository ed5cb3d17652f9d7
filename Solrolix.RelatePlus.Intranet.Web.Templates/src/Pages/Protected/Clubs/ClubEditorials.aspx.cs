/*
 * Lists the selected club's editorials twenty to a page, giving the base list page the editorial
 * list, the paging control and a filtering manager rooted at the club's editorial page. OnLoad
 * sets the heading from the CMS page name. When the current user may create an editorial under
 * that page, it also shows a link into the CMS edit interface for creating one. The base page's
 * load runs only after those steps.
 */
using System;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Security;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    /// <summary>
    /// Codebehind for the ClubEditorialsPage.
    /// </summary>
    public partial class ClubEditorials : ClubListPageBase<EditorialFilteringManager, ClubEditorialListPageType, ClubEditorialsGlobalization>
    {
        /// <summary>
        /// Called after Onload
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.literalHeading.Text = this.CurrentPage.PageName;

            // The cast uses "as", so a result that is not PageData reaches the permission check as
            // null.
            PageData editorialPage = ClubContextManager.Instance.GetEditorialPage(this.SelectedClub) as PageData;

            if (SecurityManager.Instance.CanCreateEditorial(CurrentUser, editorialPage))
            {
                // Only this branch makes the create placeholder visible and fills the link, so
                // users without create rights get neither.
                InitCreateEditorialButton();
            }

            // Runs last, after the heading and the optional create link are in place.
            base.OnLoad(e);
        }

        #region Methods

        /// <summary>
        /// Initiates the create editorial button.
        /// </summary>
        private void InitCreateEditorialButton()
        {
            // The three parts are joined with no separator, so the settings fragment must end
            // where the page ID can follow. For example, a UI root "/ui/" with a fragment
            // "edit/?parent=" and page ID 42 gives "/ui/edit/?parent=42". The editorial page is
            // looked up again here rather than passed in.
            var url = string.Format("{0}{1}{2}", EPiServer.UriSupport.UIUrl, Settings.CreatePageUrlFragment, ClubContextManager.Instance.GetEditorialPage(SelectedClub).PageLink.ID.ToString());
            this.placeHolderCreateEditorial.Visible = true;
            this.hyperLinkCreateEditorial.Text = this.Translations.CreateButton;
            this.hyperLinkCreateEditorial.NavigateUrl = url;
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the list control.
        /// </summary>
        public override IListControl ListControl
        {
            get
            {
                return this.editorialList;
            }
        }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        public override int PageSize
        {
            get
            {
                // Twenty editorials per page, twice the forum topic list's ten.
                return 20;
            }
        }

        /// <summary>
        /// Gets the pagin control.
        /// </summary>
        public override Paging PagingControl
        {
            get
            {
                return this.paging;
            }
        }
        
        /// <summary>
        /// Gets the page data filtering manager
        /// </summary>
        protected override Intranet.Editorial.EditorialFilteringManager FilterManager
        {
            get
            {
                // A new manager is built on each get, rooted at the link of the club's editorial
                // page.
                PageReference editorialPage = ClubContextManager.Instance.GetEditorialPage(this.SelectedClub).PageLink;
                return new Intranet.Editorial.EditorialFilteringManager(editorialPage);
            }
        }
        
        #endregion Properties
    }
}
