/*
 * Builds and caches translated section objects, one per section type and culture. The first
 * request for a type and culture creates it with new T(), fills its string properties through
 * reflection, and caches it. Later requests get back that same shared instance. Each value comes
 * from the provider returned by GlobalizationProviderFactory, keyed as the declaring class's
 * KeyPrefix plus "." plus the property name. When the provider has no value, the attribute default
 * is used and stored back. All cache access runs inside one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    public static class GlobalizationBuilderFactory
    {
        /// <summary>
        /// Sections already built, per culture. Each list holds at most one instance per concrete
        /// type, because an add only follows a failed lookup made under _lock.
        /// </summary>
        private static Dictionary<System.Globalization.CultureInfo, List<IGlobalizationSection>> _instances;
        private static readonly object _lock;

        static GlobalizationBuilderFactory()
        {
            _lock = new object();
            _instances = new Dictionary<System.Globalization.CultureInfo, List<IGlobalizationSection>>();
        }

        public static T GetGlobalizationSectionInstance<T>() where T : class, IGlobalizationSection, new()
        {
            // Uses the calling thread's CurrentUICulture, so threads with different UI cultures
            // get different cached instances.
            return GetGlobalizationSectionInstance<T>(System.Globalization.CultureInfo.CurrentUICulture);
        }

        public static T GetGlobalizationSectionInstance<T>(System.Globalization.CultureInfo culture) where T : class, IGlobalizationSection, new()
        {
            // The lock covers lookup, creation and loading, including the provider calls. Two
            // first requests therefore cannot both add an instance, which would make
            // SingleOrDefault throw. Other callers wait meanwhile.
            lock (_lock)
            {
                if (!_instances.ContainsKey(culture))
                {
                    _instances.Add(culture, new List<IGlobalizationSection>());
                }

                // Matches the exact runtime type, so asking for GeneralGlobalization never reuses
                // a cached CommentsGlobalization, even though it derives from it.
                T result = _instances[culture].SingleOrDefault(section => section.GetType() == typeof(T)) as T;

                if (result == null)
                {
                    result = new T();

                    LoadGlobalizations(result, culture);

                    _instances[culture].Add(result);
                }


                return result;
            }
        }

        private static void LoadGlobalizations(IGlobalizationSection section, System.Globalization.CultureInfo culture)
        {
            // Type.GetProperties returns public properties including inherited ones, so a derived
            // section also loads its base classes' keys.
            System.Reflection.PropertyInfo[] properties = section.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo property in properties)
            {
                GlobalizationKey globalizationKey = GetGlobalizationKey(property, culture);

                if (globalizationKey != null)
                {
                    string translation = Globalization.GlobalizationProviderFactory.GetGlobalizationProvider().GetTranslation(globalizationKey.Key, culture);

                    // When the value is null or empty, the attribute's DefaultValue is used and
                    // written to the provider. Once the provider holds a non-empty value for a
                    // key, that value wins over later changes to DefaultValue.
                    if (String.IsNullOrEmpty(translation))
                    {
                        translation = globalizationKey.DefaultValue;
                        GlobalizationProviderFactory.GetGlobalizationProvider().SetTranslation(globalizationKey.Key, culture, translation);
                    }

                    property.SetValue(section, translation, null);
                }
            }
        }

        private static GlobalizationKey GetGlobalizationKey(System.Reflection.PropertyInfo property, System.Globalization.CultureInfo culture)
        {
            // The prefix is read from the class that declares the property, not from the requested
            // type. For example, By requested through CommentsGlobalization still resolves to
            // Global.By.
            Type declaringType = property.DeclaringType;

            GlobalizationSectionAttribute sectionAttribute = GetTypedCustomAttributes<GlobalizationSectionAttribute>(declaringType, false).FirstOrDefault();

            if (sectionAttribute == null)
                return null;

            var keyAttributes = GetTypedCustomAttributes<GlobalizationKeyAttribute>(property, false);

            // Matches only the two-letter language, so sv-SE and sv-FI both pick Culture = "sv".
            // With no match, null is returned and the property keeps its value on the fresh
            // instance, null for these string properties.
            GlobalizationKeyAttribute keyAttribute = keyAttributes.FirstOrDefault(k => k.Culture == culture.TwoLetterISOLanguageName);

            if (keyAttribute == null)
                return null;

            // A missing KeyPrefix yields keys that start with a dot, such as ".Name".
            string keyPrefix = sectionAttribute.KeyPrefix ?? String.Empty;

            string key = BuildKey(keyPrefix, property);

            return new GlobalizationKey { Key = key, DefaultValue = keyAttribute.DefaultValue };
        }

        private static IEnumerable<T> GetTypedCustomAttributes<T>(System.Reflection.MemberInfo member, bool inherit) where T : Attribute
        {
            return member.GetCustomAttributes(typeof(T), inherit).OfType<T>();
        }

        private static string BuildKey(string keyPrefix, System.Reflection.PropertyInfo property)
        {
            // For example, prefix Clubs.Entity and property JoinHeading give
            // Clubs.Entity.JoinHeading.
            return keyPrefix + "." + property.Name;
        }
    }
}
