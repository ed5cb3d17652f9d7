using System.Collections.Generic;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A default comparer for IFilter objects that performs comparison based on the unique name.
    /// </summary>
    public class FilterEqualityComparer : IEqualityComparer<IFilter>
    {
        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="x">First instance.</param>
        /// <param name="y">Second instance.</param>
        /// <returns>
        /// True if the objects are considered equal, otherwise false.
        /// </returns>
        public bool Equals(IFilter x, IFilter y)
        {
            // Equality rests only on UniqueName, so two filters of different classes with the same
            // unique name count as equal. A null x or y throws here.
            return x.UniqueName == y.UniqueName;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        public int GetHashCode(IFilter obj)
        {
            // This must hash the same value Equals compares, or hashed collections would miss
            // matches. A null UniqueName throws.
            return obj.UniqueName.GetHashCode();
        }
    }
}
