using System.Reflection;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.WebControls
{
    /// <summary>
    /// The site's asp:ListView (mapped in web.config). Mono's ListView keeps the items container of
    /// a layout that an empty binding threw away, so a list bound empty and then with items in the
    /// same request (e.g. the first comment just added) showed none; a new layout now gets its
    /// container looked up again.
    /// </summary>
    public class ListView : System.Web.UI.WebControls.ListView
    {
        private static readonly FieldInfo _container = typeof(System.Web.UI.WebControls.ListView).GetField("_nonGroupedItemsContainer", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly FieldInfo _firstItemIndex = typeof(System.Web.UI.WebControls.ListView).GetField("_nonGroupedItemsContainerFirstItemIndex", BindingFlags.Instance | BindingFlags.NonPublic);

        protected override void CreateLayoutTemplate()
        {
            base.CreateLayoutTemplate();
            if (_container != null && _firstItemIndex != null)
            {
                _container.SetValue(this, null);
                _firstItemIndex.SetValue(this, -1);
            }
        }
    }
}
