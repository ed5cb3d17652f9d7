// Stand-in for the host platform: the definition of one named value on a page type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.DataAbstraction
{
    public class PageDefinition
    {
        private static readonly List<PageDefinition> _store = new List<PageDefinition>();

        public int PageTypeID { get; set; }

        public string Name { get; set; }

        /// <summary>The PropertyData class of the value.</summary>
        public Type Type { get; set; }

        public object DefaultValue { get; set; }

        public bool Searchable { get; set; }

        public static IEnumerable<PageDefinition> List(int pageTypeId)
        {
            lock (_store)
            {
                return _store.Where(d => d.PageTypeID == pageTypeId).ToList();
            }
        }

        /// <summary>Stores the definition, replacing one of the same name on the same page type.</summary>
        public void Save()
        {
            lock (_store)
            {
                _store.RemoveAll(d => d.PageTypeID == PageTypeID && d.Name == Name);
                _store.Add(this);
            }
        }
    }
}
