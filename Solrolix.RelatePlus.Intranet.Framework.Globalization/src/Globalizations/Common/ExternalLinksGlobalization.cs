/*
 * Declares the external links texts under KeyPrefix Global.ExternalLinks, each property with
 * English and Swedish defaults set through GlobalizationKey attributes.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.ExternalLinks")]
    public class ExternalLinksGlobalization : GeneralGlobalization
    {
        /// <summary>
        /// Header defaults to Tasks / Uppgifter, and BlankState below to No tasks / Inga uppgifter,
        /// so the section's visible wording speaks of tasks rather than links.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Tasks")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Uppgifter")]
        public string Header { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Lägg till länk")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Add link")]
        public string AddLink { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "No tasks")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Inga uppgifter")]
        public string BlankState { get; set; }

        /// <summary>
        /// Remove / Ta bort is the text for taking a link away.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Remove")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ta bort")]
        public string RemoveLink { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Save")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Spara")]
        public string SaveLinkButtonText { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Name")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Namn")]
        public string NameLabel { get; set; }

        /// <summary>
        /// Url uses the same default in both cultures.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Url")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Url")]
        public string UrlLabel { get; set; }
    }
}
