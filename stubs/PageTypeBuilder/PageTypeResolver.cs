// Stand-in for the host platform: maps page classes to their registered page type IDs.
using System;
using System.Collections.Generic;

namespace PageTypeBuilder
{
    public class PageTypeResolver
    {
        private static readonly PageTypeResolver _instance = new PageTypeResolver();
        private readonly Dictionary<Type, int> _ids = new Dictionary<Type, int>();

        public static PageTypeResolver Instance
        {
            get { return _instance; }
        }

        /// <summary>The page type ID of the page class (or of the class generated for it), null when not registered.</summary>
        public int? GetPageTypeID(Type pageClass)
        {
            lock (_ids)
            {
                int id;
                return _ids.TryGetValue(pageClass, out id) ? id : (int?)null;
            }
        }

        internal void Register(Type pageClass, int pageTypeId)
        {
            lock (_ids)
            {
                _ids[pageClass] = pageTypeId;
            }
        }
    }
}
