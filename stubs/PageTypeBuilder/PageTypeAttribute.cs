// Stand-in for the host platform: declares a page class as a page type with its template.
using System;

namespace PageTypeBuilder
{
    /// <summary>
    /// Only Name, Filename, DefaultPageName and DefaultVisibleInMenu reach the page type saved by
    /// the synchronization module.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PageTypeAttribute : Attribute
    {
        public PageTypeAttribute()
        {
        }

        public PageTypeAttribute(string guid)
        {
            Guid = new Guid(guid);
        }

        public Guid Guid { get; private set; }

        public string Name { get; set; }

        public string Filename { get; set; }

        public string Description { get; set; }

        public int SortOrder { get; set; }

        public Type[] AvailablePageTypes { get; set; }

        public bool AvailableInEditMode { get; set; } = true;

        public string DefaultPageName { get; set; }

        public int DefaultSortIndex { get; set; }

        public bool DefaultVisibleInMenu { get; set; } = true;
    }
}
