/*
 * Holds the untyped search hit that a derived result item casts to the type it renders.
 */
using System;
using System.Web.UI;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public class SearchResultItemBase : UserControl
    {
        public Object Item { get; set; }
    }
}
