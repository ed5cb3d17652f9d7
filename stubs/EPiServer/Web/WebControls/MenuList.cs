// Stand-in for the host platform: a menu of the children of a page, rendered through templates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using EPiServer.Core;
using EPiServer.Security;

namespace EPiServer.Web.WebControls
{
    /// <summary>
    /// On DataBind, renders HeaderTemplate, then ItemTemplate once per child of PageLink that is visible in menus,
    /// published and readable by the current user (Container.DataItem is the PageData), then FooterTemplate. The
    /// number of items is kept in view state, so a postback that does not bind again shows the same items.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class MenuList : Control, INamingContainer
    {
        private readonly PageLoader _pageLoader = new PageLoader();

        public PageReference PageLink { get; set; }

        public PageLoader PageLoader
        {
            get { return _pageLoader; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(MenuListItem))]
        public ITemplate HeaderTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(MenuListItem))]
        public ITemplate ItemTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(MenuListItem))]
        public ITemplate FooterTemplate { get; set; }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            Controls.Clear();
            ClearChildViewState();
            ChildControlsCreated = true;
            ViewState.Remove("ItemCount");
            if (PageReference.IsNullOrEmpty(PageLink))
            {
                return;
            }
            var pages = PageLoader.GetChildren(PageLink).Where(page => page != null && page.VisibleInMenu && page.CheckPublishedStatus(PagePublishedStatus.Published) && page.QueryDistinctAccess(AccessLevel.Read)).ToList();
            ViewState["ItemCount"] = pages.Count;
            AddItems(pages);
        }

        /// <summary>On a postback, the items as bound before, their values coming back from view state.</summary>
        protected override void CreateChildControls()
        {
            object count = ViewState["ItemCount"];
            if (count != null)
            {
                AddItems(new PageData[(int)count]);
            }
        }

        private void AddItems(IList<PageData> pages)
        {
            AddItem(HeaderTemplate, null, -1);
            for (int index = 0; index < pages.Count; index++)
            {
                AddItem(ItemTemplate, pages[index], index);
            }
            AddItem(FooterTemplate, null, -1);
        }

        private void AddItem(ITemplate template, PageData page, int index)
        {
            if (template != null)
            {
                var item = new MenuListItem(page, index);
                template.InstantiateIn(item);
                Controls.Add(item);
            }
        }
    }

    /// <summary>Where the menu gets the children of a page; DataFactory.GetChildren unless a callback is set.</summary>
    public class PageLoader
    {
        public Func<PageReference, PageDataCollection> GetChildrenCallback { get; set; }

        internal PageDataCollection GetChildren(PageReference pageLink)
        {
            return GetChildrenCallback != null ? GetChildrenCallback(pageLink) : DataFactory.Instance.GetChildren(pageLink);
        }
    }

    public class MenuListItem : Control, IDataItemContainer
    {
        internal MenuListItem(PageData page, int index)
        {
            DataItem = page;
            DataItemIndex = index;
        }

        public object DataItem { get; private set; }

        public int DataItemIndex { get; private set; }

        public int DisplayIndex
        {
            get { return DataItemIndex; }
        }
    }
}
