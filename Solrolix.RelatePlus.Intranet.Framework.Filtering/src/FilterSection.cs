namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A filter that can be used to present a grouping of several more specific filters,
    /// for example a filter that presents all clubs.
    /// </summary>
    public class FilterSection : IFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterSection"/> class.
        /// </summary>
        public FilterSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterSection"/> class.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="uniqueName">The unique name.</param>
        /// <param name="expandByDefault">if set to <c>true</c> [expand by default].</param>
        public FilterSection(string displayName, string uniqueName, bool expandByDefault)
        {
            // Nothing is validated here. The section has no object behind it and is identified
            // only by uniqueName.
            DisplayName = displayName;
            UniqueName = uniqueName;
            ExpandByDefault = expandByDefault;
        }

        /// <summary>
        /// Specifies whether the filter section should be expanded by default.
        /// </summary>
        /// <value>
        /// <c>true</c> if expanded by default; otherwise, <c>false</c>.
        /// </value>
        public bool ExpandByDefault
        {
            // This is set only through the constructor. The parameterless constructor leaves it
            // false and leaves both names null.
            get;
            private set;
        }

        /// <summary>
        /// User visible name (can be translated)
        /// </summary>
        public string DisplayName
        {
            get;
            private set;
        }

        /// <summary>
        /// An unique name used to construct unique filter identifiers in HTML
        /// </summary>
        public string UniqueName
        {
            // Sections built by GetClubFilters carry the plain plural type name here, with no
            // prefix or marker.
            get;
            private set;
        }

        /// <summary>
        /// Specifies the parent filter
        /// </summary>
        public IFilter Parent
        {
            get;
            set;
        }
    }
}
