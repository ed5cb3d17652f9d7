using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Settings;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// Registers the providers as the site's Application_Start does, for tests that run in process.
    /// </summary>
    public static class TestHost
    {
        private static readonly object _lock = new object();
        private static bool _initialized;

        public static void Initialize()
        {
            lock (_lock)
            {
                if (_initialized)
                {
                    return;
                }

                StructureMap.ObjectFactory.Initialize(x =>
                {
                    x.For<ISettingsProvider>().Use<PageDataSettingsProvider>();
                    x.For<IGlobalizationProvider>().Use<CommunityGlobalizationProvider>();
                });
                _initialized = true;
            }
        }
    }
}
