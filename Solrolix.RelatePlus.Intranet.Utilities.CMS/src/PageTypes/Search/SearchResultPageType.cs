/*
 * Registers the search result page type, mapped to SearchResult.aspx. It declares no properties of
 * its own.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Search {
    [PageTypeAttribute(Name = "Search - Result page", Filename = "/Templates/Pages/Protected/Search/SearchResult.aspx")]
    public class SearchResultPageType : PageTypeBase { 
    }



}
