namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A generic interface for filtering.
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// User visible name (can be translated)
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// An unique name used to construct unique filter identifiers in HTML
        /// </summary>
        string UniqueName { get; }

        /// <summary>
        /// Specifies the parent filter
        /// </summary>
        IFilter Parent { get; set; }
    }
}
