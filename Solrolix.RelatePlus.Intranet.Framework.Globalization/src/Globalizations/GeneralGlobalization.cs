/*
 * Common texts inherited by most sections. Keys are built from the declaring class, so every
 * subclass resolves these to the same Global keys, such as Global.Confirm, which share one
 * provider entry.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations
{
    [GlobalizationSection(KeyPrefix = "Global")]
    public class GeneralGlobalization : GlobalizationBase
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Välj kategorier (valfritt)")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Select categories (optional)")]
        public string LabelSelectCategories { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "by")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "av")]
        public string By { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Är du säker?")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Are you sure?")]
        public string Confirm { get; set; }
    }
}
