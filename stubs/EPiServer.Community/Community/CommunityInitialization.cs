// Stand-in for the host platform: loads the community's first data and starts the community modules when the CMS initializes the application.
using EPiServer.Common.Modules;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;

namespace EPiServer.Community
{
    internal class CommunityInitialization : IInitializableModule
    {
        /// <summary>The stores are filled before the modules start, so the modules find the seeded groups and users.</summary>
        public void Initialize(InitializationEngine context)
        {
            CommunityDataLoader.Load();
            ModuleHandler.Instance.StartModules();
        }

        public void Uninitialize(InitializationEngine context)
        {
        }

        public void Preload(string[] parameters)
        {
        }
    }
}
