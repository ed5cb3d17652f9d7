using StructureMap;

using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Framework.Settings
{
    /// <summary>
    /// Factory class for backing settings providers
    /// </summary>
    public static class SettingsProviderFactory
    {
        /// <summary>
        /// Gets the settings provider registered in the StructureMap container
        /// </summary>
        /// <returns>The settings provider</returns>
        public static ISettingsProvider GetSettingsProvider()
        {            
            // Each call resolves from the StructureMap container, so the registered lifetime
            // decides whether callers share one provider.
            return ObjectFactory.GetInstance<ISettingsProvider>();
        }

    }
}
