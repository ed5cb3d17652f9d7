// Stand-in for the host platform: starts the community modules when the CMS initializes the application.
using EPiServer.Common.Modules;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;

namespace EPiServer.Community
{
    internal class CommunityInitialization : IInitializableModule
    {
        public void Initialize(InitializationEngine context)
        {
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
