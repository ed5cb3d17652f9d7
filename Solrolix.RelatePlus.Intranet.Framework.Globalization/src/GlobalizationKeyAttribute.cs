/*
 * Marks a property with a culture code and its default text; AllowMultiple lets each property
 * carry one such attribute per culture.
 */
using System;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public class GlobalizationKeyAttribute : Attribute
    {
        public string Culture { get; set; }
        public string DefaultValue { get; set; }
    }
}
