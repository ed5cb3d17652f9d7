/*
 * Page type base for showing one selected content item. It supplies the dynamic breadcrumb name
 * and URL from the item's header and URL, and both are null when no item is selected.
 */
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common.Content;
namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base
{
    public class ContentDisplayPage<T> : EntityDisplayPage<T>, IDynamicBreadcrumbPage where T : class, IContent
    {
        public virtual string GetDynamicBreadcrumbName()
        {
            if (SelectedEntity == null)
            {
                return null;
            }

            return SelectedEntity.Header;
        }

        public virtual string GetDynamicBreadcrumbUrl()
        {
            if (SelectedEntity == null)
            {
                return null;
            }

            return SelectedEntity.GetUrl();
        }

    }
}
