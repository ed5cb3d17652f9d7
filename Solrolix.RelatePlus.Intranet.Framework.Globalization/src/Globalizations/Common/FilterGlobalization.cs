/*
 * Defines the filter labels under Global.Filter, for example Global.Filter.AllFilter. Two of them
 * label the buttons that add personal filters and filters for all users.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.Filter")]
    public class FilterGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "All")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Alla")]
        public string AllFilter { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Add personal filter")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Lägg till personliga filter")]
        public string NewsFilterAddPersonalFilterButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Add filter for all users")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Lägg till filter för alla användare")]
        public string NewsFilterAddMandatoryFilterButton { get; set; }
        
    }
}
