// Stand-in for the host platform: the base of page classes; their page values are read and written through the page's named values.
using System;
using System.Globalization;
using EPiServer.Core;

namespace PageTypeBuilder
{
    public class TypedPageData : PageData
    {
        /// <summary>Used by the generated page classes: the named value converted to the property's type.</summary>
        protected T GetTypedValue<T>(string name)
        {
            return (T)ConvertValue(this[name], typeof(T));
        }

        protected void SetTypedValue<T>(string name, T value)
        {
            this[name] = value;
        }

        private static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target == typeof(PageReference))
            {
                return new PageReference(Convert.ToInt32(value, CultureInfo.InvariantCulture));
            }
            if (target.IsEnum)
            {
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            }
            if (value is PageReference && target == typeof(int))
            {
                return ((PageReference)value).ID;
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
