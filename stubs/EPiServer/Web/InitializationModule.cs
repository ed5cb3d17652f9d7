// Stand-in for the host platform: the web start-up module, run before the modules that depend on it.
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Web.Hosting;

namespace EPiServer.Web
{
    public class InitializationModule : IInitializableModule
    {
        /// <summary>Puts the site's file systems in front of the hosting environment's provider.</summary>
        public void Initialize(InitializationEngine context)
        {
            VirtualPathHandler.RegisterWithHosting();
        }

        public void Uninitialize(InitializationEngine context)
        {
        }

        public void Preload(string[] parameters)
        {
        }
    }
}
