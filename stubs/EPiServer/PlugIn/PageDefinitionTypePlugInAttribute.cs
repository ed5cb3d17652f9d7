// Stand-in for the host platform: marks a class as a custom page value type.
using System;

namespace EPiServer.PlugIn
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PageDefinitionTypePlugInAttribute : Attribute
    {
        public string DisplayName { get; set; }
    }
}
