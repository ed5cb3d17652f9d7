// Stand-in for the host platform: the store of attribute definitions.
using System.Collections.Generic;

namespace EPiServer.Common.Attributes
{
    public class AttributeHandler
    {
        private static readonly AttributeHandler _instance = new AttributeHandler();
        private readonly Dictionary<string, Attribute> _attributes = new Dictionary<string, Attribute>();
        private readonly object _lock = new object();

        public static AttributeHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Stores the definition, replacing one of the same name on the same type.</summary>
        public IAttribute AddAttribute(IAttribute attribute)
        {
            Attribute definition = (Attribute)attribute;
            lock (_lock)
            {
                _attributes[definition.OwnerType.FullName + "|" + definition.Name.ToLowerInvariant()] = definition;
            }
            return definition;
        }
    }
}
