using System.Globalization;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    /// <summary>
    /// Description of provider functionality
    /// </summary>
    public interface IGlobalizationProvider
    {
        /// <summary>
        /// Used to retrieve translation from the provider
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="culture">The culture</param>
        /// <returns>return the translation</returns>
        string GetTranslation(string key, CultureInfo culture);

        /// <summary>
        /// Used to set a translations to the provider
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="culture">The culture</param>
        /// <param name="translation">The translation</param>
        void SetTranslation(string key, CultureInfo culture, string translation);
    }
}
