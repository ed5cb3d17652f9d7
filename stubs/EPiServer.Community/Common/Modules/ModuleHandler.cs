// Stand-in for the host platform: finds the community modules and starts each one once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EPiServer.Common.Modules
{
    public class ModuleHandler
    {
        private static readonly ModuleHandler _instance = new ModuleHandler();
        private readonly HashSet<string> _started = new HashSet<string>();
        private readonly object _lock = new object();

        public static ModuleHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Creates every concrete IModule class of the assemblies (the loaded ones when none are
        /// given) and calls OnApplicationStart on those whose UniqueName has not started yet.
        /// </summary>
        public void StartModules(params Assembly[] assemblies)
        {
            IEnumerable<Type> types = (assemblies != null && assemblies.Length > 0 ? assemblies : AppDomain.CurrentDomain.GetAssemblies())
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => typeof(IModule).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
            foreach (Type type in types.OrderBy(t => t.FullName, StringComparer.Ordinal))
            {
                IModule module = (IModule)Activator.CreateInstance(type);
                lock (_lock)
                {
                    if (!_started.Add(module.UniqueName ?? type.FullName))
                    {
                        continue;
                    }
                }
                module.OnApplicationStart(new ModuleContext());
            }
        }

        private class ModuleContext : IModuleContext
        {
        }
    }
}
