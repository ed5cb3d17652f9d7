using System;

namespace Solrolix.RelatePlus.Intranet.Links
{
    /// <summary>
    /// A named link kept in a link container, such as a member's bookmark or a site-wide external
    /// link. UniqueID is given when LinkManager adds it.
    /// </summary>
    public class Link
    {
        public Link(string name, string url, LinkContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            Name = name;
            Url = url;
            ContainerID = container.UniqueID;
        }

        public Guid UniqueID { get; internal set; }

        public string Name { get; private set; }

        public string Url { get; private set; }

        /// <summary>
        /// The container is added before its links, so its UniqueID is known here.
        /// </summary>
        internal Guid ContainerID { get; private set; }
    }
}
