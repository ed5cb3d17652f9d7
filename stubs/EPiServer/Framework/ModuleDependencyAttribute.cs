// Stand-in for the host platform: names a module that must be initialized before this one.
using System;

namespace EPiServer.Framework
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(Type dependency)
        {
            Dependency = dependency;
        }

        public Type Dependency { get; private set; }
    }
}
