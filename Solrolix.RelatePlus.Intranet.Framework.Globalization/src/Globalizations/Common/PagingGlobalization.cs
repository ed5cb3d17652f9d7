/*
 * Supplies the four paging link texts, for first, previous, next and last, under the Global.Paging
 * key prefix, each with an en and an sv default.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.Paging")]
    public class PagingGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "First")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Första")]
        public string FirstLink { get; set; }

        /// <summary>
        /// Here sv comes before en, unlike its neighbours; each property still has exactly one
        /// default per culture.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Föregående")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Previous")]
        public string PreviousLink { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Next")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Nästa")]
        public string NextLink { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Last")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Sista")]
        public string LastLink { get; set; }
    }
}
