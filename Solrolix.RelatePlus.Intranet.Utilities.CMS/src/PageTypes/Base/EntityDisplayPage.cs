/*
 * Gives page types a SelectedEntity of type T, looked up through a new SelectedEntitiesHelper on
 * every read rather than held on the page.
 */
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base
{
    public class EntityDisplayPage<T> : PageTypeBase where T : class, IEntity
    {
        public T SelectedEntity { 
            get
            {
                return new SelectedEntitiesHelper().GetSelectedEntity<T>();
            } 
        }

    }
}
