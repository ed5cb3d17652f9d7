using System;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Web.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    /// <summary>
    /// Displayed in the header, shows the main navigation menu.
    /// </summary>
    public partial class MainMenu : RelatePlusUserControlBase<GeneralGlobalization>
    {
        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Tell EPi where my pages start
            this.menuList.PageLink = this.Settings.ProtectedPagesStart;

            // Set the page loader implementation to use. We do this so that we can insert the start page as
            // the first item in the menu.
            this.menuList.PageLoader.GetChildrenCallback = this.LoadChildren;

            this.menuList.DataBind();
        }

        /// <summary>
        /// The loader calls this for whichever page it needs children of. Each returned list gets
        /// the start page inserted at index 0.
        /// </summary>
        private PageDataCollection LoadChildren(PageReference pageLink)
        {
            // Get the child pages
            PageDataCollection pageList = DataFactory.Instance.GetChildren(pageLink);

            // Insert the start page as the first item in the menu
            pageList.Insert(0, DataFactory.Instance.GetPage(PageReference.StartPage));

            return pageList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The design uses a style class to denote the main menu nodes
        /// </summary>
        protected bool IsMenuNode(PageData pd)
        {
            // True for MenuNodePageType and any type derived from it.
            return pd is MenuNodePageType;
        }

        #endregion        
    }
}
