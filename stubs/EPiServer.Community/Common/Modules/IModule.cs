// Stand-in for the host platform: a community module, started once when the application starts.
namespace EPiServer.Common.Modules
{
    public interface IModule
    {
        string UniqueName { get; }

        IModuleTreeNode AdministrationNode { get; }

        void OnApplicationStart(IModuleContext context);
    }

    /// <summary>What a module is started with.</summary>
    public interface IModuleContext
    {
    }

    /// <summary>A module's node in the administration tree.</summary>
    public interface IModuleTreeNode
    {
    }
}
