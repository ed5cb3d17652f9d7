// Stand-in for the host platform: the file-system start-up module that modules of this namespace depend on.
namespace EPiServer.Web.Hosting
{
    /// <summary>The same start-up as EPiServer.Web.InitializationModule, which puts the file systems in place; running it twice does no harm.</summary>
    public class InitializationModule : EPiServer.Web.InitializationModule
    {
    }
}
