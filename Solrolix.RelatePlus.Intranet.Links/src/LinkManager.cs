using System;
using System.Collections.Generic;
using System.Linq;

namespace Solrolix.RelatePlus.Intranet.Links
{
    /// <summary>
    /// Keeps link containers and their links in memory for the life of the process.
    /// </summary>
    public class LinkManager
    {
        private static readonly LinkManager _instance = new LinkManager();

        private readonly object _lock = new object();
        private readonly Dictionary<Guid, LinkContainer> _containers = new Dictionary<Guid, LinkContainer>();
        /// <summary>
        /// A list, so links come back in the order they were added.
        /// </summary>
        private readonly List<Link> _links = new List<Link>();

        public static LinkManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Returns null when no container has that UniqueID.
        /// </summary>
        public LinkContainer GetLinkContainer(Guid uniqueID)
        {
            lock (_lock)
            {
                LinkContainer container;
                return _containers.TryGetValue(uniqueID, out container) ? container : null;
            }
        }

        /// <summary>
        /// Gives the container a new UniqueID and returns it as stored.
        /// </summary>
        public LinkContainer AddLinkContainer(LinkContainer container)
        {
            lock (_lock)
            {
                container.UniqueID = Guid.NewGuid();
                _containers.Add(container.UniqueID, container);
                return container;
            }
        }

        public IEnumerable<Link> GetLinks(LinkContainer container)
        {
            lock (_lock)
            {
                return _links.Where(link => link.ContainerID == container.UniqueID).ToList();
            }
        }

        /// <summary>
        /// Gives the link a new UniqueID and returns it as stored.
        /// </summary>
        public Link AddLink(Link link)
        {
            lock (_lock)
            {
                link.UniqueID = Guid.NewGuid();
                _links.Add(link);
                return link;
            }
        }

        /// <summary>
        /// Returns null when no link has that UniqueID.
        /// </summary>
        public Link GetLink(Guid uniqueID)
        {
            lock (_lock)
            {
                return _links.FirstOrDefault(link => link.UniqueID == uniqueID);
            }
        }

        /// <summary>
        /// A link that is null or already removed, as after a second click on remove, is ignored.
        /// </summary>
        public void RemoveLink(Link link)
        {
            if (link == null)
            {
                return;
            }

            lock (_lock)
            {
                _links.RemoveAll(stored => stored.UniqueID == link.UniqueID);
            }
        }
    }
}
