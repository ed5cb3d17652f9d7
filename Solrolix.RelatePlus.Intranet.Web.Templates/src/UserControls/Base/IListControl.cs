/*
 * Contract for list controls that receive an Items collection and bind it.
 */
using System.Collections;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base
{
    public interface IListControl
    {
        void DataBind();
        ICollection Items { set; get; }
    }
}
