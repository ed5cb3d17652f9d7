// Stand-in for the host platform: the named values of a page, in the order they were added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Core
{
    public class PropertyDataCollection : IEnumerable<PropertyData>
    {
        private readonly List<PropertyData> _properties = new List<PropertyData>();

        public PropertyData this[string name]
        {
            get { return _properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool ExistsLocally(string name)
        {
            return this[name] != null;
        }

        /// <summary>Adds the property under its Name, replacing one of the same name.</summary>
        public void Add(PropertyData property)
        {
            Remove(property.Name);
            _properties.Add(property);
        }

        private void Remove(string name)
        {
            _properties.RemoveAll(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal PropertyDataCollection Copy()
        {
            var copy = new PropertyDataCollection();
            copy._properties.AddRange(_properties.Select(p => p.Copy()));
            return copy;
        }

        public IEnumerator<PropertyData> GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
