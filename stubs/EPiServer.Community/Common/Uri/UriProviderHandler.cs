// Stand-in for the host platform: hands out the site's URI provider.
using System;
using System.Linq;

namespace EPiServer.Common.Uri
{
    public class UriProviderHandler
    {
        private static readonly UriProviderHandler _instance = new UriProviderHandler();
        private UriProvider _provider;

        public static UriProviderHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Sets the provider GetUriProvider hands out.</summary>
        public void RegisterUriProvider(UriProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The registered provider; when none is, the first concrete UriProvider subclass found in
        /// the loaded assemblies (created once). Null when there is none.
        /// </summary>
        public UriProvider GetUriProvider()
        {
            if (_provider == null)
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic)
                    .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .FirstOrDefault(t => t.IsSubclassOf(typeof(UriProvider)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
                _provider = type == null ? null : (UriProvider)Activator.CreateInstance(type);
            }
            return _provider;
        }
    }
}
