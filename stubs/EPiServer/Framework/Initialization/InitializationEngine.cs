// Stand-in for the host platform: finds the initializable modules of the loaded and bin assemblies and initializes them once, dependencies first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;

namespace EPiServer.Framework.Initialization
{
    public class InitializationEngine
    {
        private static readonly object _lock = new object();
        private static InitializationEngine _current;

        private InitializationEngine(IList<IInitializableModule> modules)
        {
            Modules = modules;
        }

        public IList<IInitializableModule> Modules { get; private set; }

        /// <summary>Runs Initialize of every module once per application; later calls return the same engine.</summary>
        public static InitializationEngine Initialize()
        {
            lock (_lock)
            {
                if (_current == null)
                {
                    var modules = new List<IInitializableModule>();
                    _current = new InitializationEngine(modules);
                    foreach (var type in OrderByDependency(FindModuleTypes()))
                    {
                        var module = (IInitializableModule)Activator.CreateInstance(type, true);
                        modules.Add(module);
                        // Modules are only ever initialized here: this stub never calls
                        // Uninitialize or Preload, which the platform's engine calls when the
                        // application shuts down and when it is preloaded.
                        module.Initialize(_current);
                    }
                }
                return _current;
            }
        }

        private static List<Type> FindModuleTypes()
        {
            LoadBinAssemblies();
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .OrderBy(a => IsHostAssembly(a) ? 0 : 1)
                .ThenBy(a => a.GetName().Name)
                .SelectMany(GetTypes)
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IInitializableModule).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                .ToList();
        }

        private static bool IsHostAssembly(Assembly assembly)
        {
            string name = assembly.GetName().Name;
            return name.StartsWith("EPiServer") || name == "PageTypeBuilder";
        }

        private static void LoadBinAssemblies()
        {
            string bin = HttpRuntime.AppDomainAppId != null ? HttpRuntime.BinDirectory : AppDomain.CurrentDomain.BaseDirectory;
            if (bin == null || !Directory.Exists(bin))
            {
                return;
            }
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
            foreach (string file in Directory.GetFiles(bin, "*.dll"))
            {
                if (loaded.Contains(Path.GetFileNameWithoutExtension(file)))
                {
                    continue;
                }
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                }
                catch (FileLoadException)
                {
                }
            }
        }

        private static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static List<Type> OrderByDependency(List<Type> types)
        {
            var ordered = new List<Type>();
            var visiting = new HashSet<Type>();
            foreach (var type in types)
            {
                Visit(type, types, ordered, visiting);
            }
            return ordered;
        }

        private static void Visit(Type type, List<Type> types, List<Type> ordered, HashSet<Type> visiting)
        {
            if (ordered.Contains(type))
            {
                return;
            }
            if (!visiting.Add(type))
            {
                throw new InvalidOperationException("Circular module dependency at " + type.FullName + ".");
            }
            foreach (ModuleDependencyAttribute dependency in type.GetCustomAttributes(typeof(ModuleDependencyAttribute), true))
            {
                if (types.Contains(dependency.Dependency))
                {
                    Visit(dependency.Dependency, types, ordered, visiting);
                }
            }
            visiting.Remove(type);
            ordered.Add(type);
        }
    }
}
