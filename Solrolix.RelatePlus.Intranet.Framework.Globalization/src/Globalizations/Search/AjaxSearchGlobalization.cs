/*
 * Holds count texts for search results under the Global.Search.Ajax key prefix, on top of the
 * search texts inherited from GeneralSearchGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Search
{
    [GlobalizationSection(KeyPrefix = "Global.Search.Ajax")]
    public class AjaxSearchGlobalization : GeneralSearchGlobalization
    {
        /// <summary>
        /// Each count text has one {0} placeholder for the number in both cultures, and the word
        /// after it is plural in every case.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "{0} kommentarer")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "{0} comments")]
        public string NumComments { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "{0} members")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "{0} medlemmar")]
        public string NumMembers { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "{0} svar")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "{0} replies")]
        public string NumReplies { get; set; }
    }
}
