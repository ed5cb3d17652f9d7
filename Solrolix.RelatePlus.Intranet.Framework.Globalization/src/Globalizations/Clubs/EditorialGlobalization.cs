/*
 * Holds the texts for filtering and listing pages under the Editorial key prefix, with en and sv
 * defaults for each property; it sits in the Clubs namespace but derives directly from
 * GeneralGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Editorial")]
    public class EditorialGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Filter pages")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Filtrera sidor")]
        public string FilterPagesHeading { get; set; }

        /// <summary>
        /// Both texts start with a space that is part of the value and carry one {0} format
        /// placeholder; an edit to either culture should keep both.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = " under {0}")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = " in {0}")]
        public string InHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Title")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Titel")]
        public string PageTitleColumnName { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "No pages found.")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inga sidor funna.")]
        public string NoEditalPagesInList { get; set; }
    }
}
