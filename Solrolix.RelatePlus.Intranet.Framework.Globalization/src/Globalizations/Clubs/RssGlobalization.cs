/*
 * Defines the RSS reader heading and load-error text. Their keys are Editorial.RSS.RssHeader and
 * Editorial.RSS.RssErrorNotLoadData, whatever this namespace is.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
    [GlobalizationSection(KeyPrefix = "Editorial.RSS")]
    public class RssGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "RSS-läsare")]
        [GlobalizationKey(Culture = "en", DefaultValue = "RSS Reader")]
        public string RssHeader { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Error when loading RSS data:")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ett fel inträffade vid inläsning av RSS")]
        public string RssErrorNotLoadData { get; set; }
    }
}
