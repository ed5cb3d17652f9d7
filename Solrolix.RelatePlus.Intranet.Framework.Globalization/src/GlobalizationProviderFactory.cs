/*
 * Resolves IGlobalizationProvider from the StructureMap container on each call, returning whatever
 * implementation is registered there.
 */
using StructureMap;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    public static class GlobalizationProviderFactory
    {
        public static IGlobalizationProvider GetGlobalizationProvider()
        {
            return ObjectFactory.GetInstance<IGlobalizationProvider>();
        }
    }
}
