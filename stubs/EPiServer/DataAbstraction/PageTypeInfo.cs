// Stand-in for the host platform: the registered page types, with the template and the page class of each.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Core;

namespace EPiServer.DataAbstraction
{
    public class PageTypeInfo
    {
        private static readonly List<PageTypeInfo> _store = new List<PageTypeInfo>();

        public int ID { get; private set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public string DefaultPageName { get; set; }

        public bool DefaultVisibleInMenu { get; set; } = true;

        /// <summary>Makes an empty page of this type's page class.</summary>
        public Func<PageData> CreatePage { get; set; } = () => new PageData();

        public static PageTypeInfo Load(int id)
        {
            lock (_store)
            {
                return _store.FirstOrDefault(t => t.ID == id);
            }
        }

        public static PageTypeInfo Load(string name)
        {
            lock (_store)
            {
                return _store.FirstOrDefault(t => t.Name == name);
            }
        }

        public static IList<PageTypeInfo> List()
        {
            lock (_store)
            {
                return _store.ToList();
            }
        }

        /// <summary>Stores a new page type under the next ID.</summary>
        public void Save()
        {
            lock (_store)
            {
                if (ID == 0)
                {
                    ID = _store.Count == 0 ? 1 : _store.Max(t => t.ID) + 1;
                    _store.Add(this);
                }
            }
        }
    }
}
