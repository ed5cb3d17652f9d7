/*
 * Holds the poll section's single text, the vote label Vote / Rösta, under KeyPrefix Global.Poll.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.Poll")]
    public class PollGlobalization : GeneralGlobalization
    {

        [GlobalizationKey(Culture = "en", DefaultValue = "Vote")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Rösta")]
        public string VoteHeading { get; set; }
    }
}
