// Stand-in for the host platform: generates, per page class, a subclass whose page-value properties go through the page's named values.
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace PageTypeBuilder
{
    internal static class TypedPageClassBuilder
    {
        private static readonly ModuleBuilder _module = AssemblyBuilder
            .DefineDynamicAssembly(new AssemblyName("PageTypeBuilder.TypedPages"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("PageTypeBuilder.TypedPages");

        private static readonly MethodInfo _get = typeof(TypedPageData).GetMethod("GetTypedValue", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo _set = typeof(TypedPageData).GetMethod("SetTypedValue", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Overrides the getter and setter of each virtual [PageTypeProperty] property to read and write the value of the same name.</summary>
        public static Type Build(Type pageClass)
        {
            lock (_module)
            {
                var type = _module.DefineType(pageClass.FullName + "Page", TypeAttributes.Public | TypeAttributes.Class, pageClass);
                type.DefineDefaultConstructor(MethodAttributes.Public);
                foreach (var property in PageValueProperties(pageClass))
                {
                    Override(type, property.GetGetMethod(), _get.MakeGenericMethod(property.PropertyType), property.Name, false);
                    Override(type, property.GetSetMethod(), _set.MakeGenericMethod(property.PropertyType), property.Name, true);
                }
                return type.CreateType();
            }
        }

        public static PropertyInfo[] PageValueProperties(Type pageClass)
        {
            return pageClass.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.IsDefined(typeof(PageTypePropertyAttribute), true))
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First())
                .ToArray();
        }

        private static void Override(TypeBuilder type, MethodInfo accessor, MethodInfo target, string name, bool isSetter)
        {
            if (accessor == null || !accessor.IsVirtual || accessor.IsFinal)
            {
                return;
            }
            var parameters = accessor.GetParameters().Select(p => p.ParameterType).ToArray();
            var method = type.DefineMethod(accessor.Name, MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.SpecialName, accessor.ReturnType, parameters);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldstr, name);
            if (isSetter)
            {
                il.Emit(OpCodes.Ldarg_1);
            }
            il.Emit(OpCodes.Call, target);
            il.Emit(OpCodes.Ret);
            type.DefineMethodOverride(method, accessor);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }
            return depth;
        }
    }
}
