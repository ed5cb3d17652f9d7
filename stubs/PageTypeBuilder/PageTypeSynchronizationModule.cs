// Stand-in for the host platform: registers every [PageType] class of the loaded assemblies as a page type with its value definitions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.SpecializedProperties;

namespace PageTypeBuilder
{
    /// <summary>
    /// Finds each concrete, non-generic class marked [PageType] in the loaded assemblies and saves
    /// a page type for it, plus one definition per page value. Unlike PageTypeBuilder's
    /// synchronization, a class that is already registered is skipped rather than updated.
    /// EditCaption, HelpText, Tab, Required and SortOrder of the values are not saved, and neither
    /// are the page type's Description, SortOrder or AvailablePageTypes.
    /// </summary>
    internal class PageTypeSynchronizationModule : IInitializableModule
    {
        public void Initialize(InitializationEngine context)
        {
            var pageClasses = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(GetTypes)
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.IsDefined(typeof(PageTypeAttribute), false));
            foreach (var pageClass in pageClasses)
            {
                Register(pageClass);
            }
        }

        public void Uninitialize(InitializationEngine context)
        {
        }

        public void Preload(string[] parameters)
        {
        }

        private static void Register(Type pageClass)
        {
            if (PageTypeResolver.Instance.GetPageTypeID(pageClass).HasValue)
            {
                return;
            }
            var attribute = (PageTypeAttribute)pageClass.GetCustomAttributes(typeof(PageTypeAttribute), false)[0];
            var typedClass = TypedPageClassBuilder.Build(pageClass);
            var pageType = new PageTypeInfo
            {
                Name = attribute.Name ?? pageClass.Name,
                FileName = attribute.Filename,
                DefaultPageName = attribute.DefaultPageName,
                DefaultVisibleInMenu = attribute.DefaultVisibleInMenu,
                CreatePage = () => (PageData)Activator.CreateInstance(typedClass)
            };
            pageType.Save();
            PageTypeResolver.Instance.Register(pageClass, pageType.ID);
            PageTypeResolver.Instance.Register(typedClass, pageType.ID);
            foreach (var property in TypedPageClassBuilder.PageValueProperties(pageClass))
            {
                var propertyAttribute = (PageTypePropertyAttribute)property.GetCustomAttributes(typeof(PageTypePropertyAttribute), true)[0];
                new PageDefinition
                {
                    PageTypeID = pageType.ID,
                    Name = property.Name,
                    Type = propertyAttribute.Type ?? PropertyDataType(property.PropertyType),
                    DefaultValue = propertyAttribute.DefaultValue,
                    Searchable = propertyAttribute.Searchable
                }.Save();
            }
        }

        private static Type PropertyDataType(Type valueType)
        {
            valueType = Nullable.GetUnderlyingType(valueType) ?? valueType;
            if (valueType == typeof(string))
            {
                return typeof(PropertyString);
            }
            if (valueType == typeof(int))
            {
                return typeof(PropertyNumber);
            }
            if (valueType == typeof(LinkItemCollection))
            {
                return typeof(PropertyLinkCollection);
            }
            return typeof(PropertyData);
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
    }
}
