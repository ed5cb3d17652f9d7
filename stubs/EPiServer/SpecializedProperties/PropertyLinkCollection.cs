// Stand-in for the host platform: the page value type holding a LinkItemCollection.
using EPiServer.Core;

namespace EPiServer.SpecializedProperties
{
    public class PropertyLinkCollection : PropertyData
    {
        public LinkItemCollection Links
        {
            get { return Value as LinkItemCollection; }
            set { Value = value; }
        }

        /// <summary>
        /// On the platform, PropertyData.Copy is public; in this stub it is internal.
        /// </summary>
        internal override PropertyData Copy()
        {
            var copy = (PropertyLinkCollection)base.Copy();
            if (Links != null)
            {
                var links = new LinkItemCollection();
                links.AddRange(Links);
                copy.Links = links;
            }
            return copy;
        }
    }
}
