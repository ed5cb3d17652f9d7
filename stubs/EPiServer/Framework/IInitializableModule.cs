// Stand-in for the host platform: a module the initialization engine runs at application start.
using EPiServer.Framework.Initialization;

namespace EPiServer.Framework
{
    public interface IInitializableModule
    {
        void Initialize(InitializationEngine context);

        void Uninitialize(InitializationEngine context);

        void Preload(string[] parameters);
    }
}
