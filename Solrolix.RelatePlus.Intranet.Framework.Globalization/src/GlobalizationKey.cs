/*
 * Pairs a lookup key string with the text to use by default.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    public class GlobalizationKey
    {
        public string Key { get; set; }

        public string DefaultValue { get; set; }
    }
}
