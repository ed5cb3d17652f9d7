/*
 * Implements IGlobalizationProvider by passing each get and set call straight to the shared
 * GlobalizationHandler instance of EPiServer Common.
 */
using System.Globalization;
using EPiServer.Common.Globalization;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    public class CommunityGlobalizationProvider : IGlobalizationProvider
    {
        public string GetTranslation(string key, CultureInfo culture)
        {
            return GlobalizationHandler.Instance.GetTranslation(key, culture);
        }

        public void SetTranslation(string key, CultureInfo culture, string translation)
        {
            // The handler takes the translation before the culture, so the arguments are reordered
            // here.
            GlobalizationHandler.Instance.SetTranslation(key, translation, culture);
        }
    }
}
