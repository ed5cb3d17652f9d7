using System;

namespace Solrolix.RelatePlus.Intranet.Links
{
    /// <summary>
    /// A list of links belonging to one owner, which keeps the container's UniqueID in its
    /// "LinkContainerGuid" attribute. UniqueID is given when LinkManager adds it.
    /// </summary>
    public class LinkContainer
    {
        public Guid UniqueID { get; internal set; }

        public string Name { get; set; }
    }
}
