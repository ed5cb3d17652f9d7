// Stand-in for the host platform: declares a virtual property of a page class as a page value.
using System;

namespace PageTypeBuilder
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PageTypePropertyAttribute : Attribute
    {
        public string EditCaption { get; set; }

        public string HelpText { get; set; }

        /// <summary>The PropertyData class of the value; taken from the property's type when not given.</summary>
        public Type Type { get; set; }

        public Type Tab { get; set; }

        public bool Required { get; set; }

        public bool UniqueValuePerLanguage { get; set; }

        public object DefaultValue { get; set; }

        public bool DisplayInEditMode { get; set; } = true;

        public bool Searchable { get; set; }

        public int SortOrder { get; set; }
    }
}
