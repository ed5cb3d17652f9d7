using System;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    /// <summary>
    /// Used to specify which class is a globalization section
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class GlobalizationSectionAttribute : Attribute
    {
        /// <summary>
        /// Each section class declares its own prefix, because Inherited = false means a derived
        /// section does not pick up its base class's prefix.
        /// </summary>
        public string KeyPrefix { get; set; }
    }
}
