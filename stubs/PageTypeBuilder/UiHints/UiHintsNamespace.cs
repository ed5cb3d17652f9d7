// Stand-in for the host platform: keeps the namespace PageTypeBuilder.UiHints (imported by the project, none of its types used).
namespace PageTypeBuilder.UiHints
{
    internal static class UiHintsNamespace
    {
    }
}
