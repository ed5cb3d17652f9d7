/*
 * Holds the search heading, the search button and the results heading under the Global.Search key
 * prefix, each with en and sv defaults; AjaxSearchGlobalization derives from it.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Search
{
    [GlobalizationSection(KeyPrefix = "Global.Search")]
    public class GeneralSearchGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Search")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Sök")]
        public string SearchHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Sök")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Search")]
        public string SearchButton { get; set; }

        /// <summary>
        /// {0} is a format placeholder for a single argument and appears in both cultures.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Sökresultat som innehåller {0}")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Search results matching {0}")]
        public string SearchResultsHeading { get; set; }
    }
}
