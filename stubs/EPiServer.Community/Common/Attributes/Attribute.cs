// Stand-in for the host platform: the attribute definition class.
using System;

namespace EPiServer.Common.Attributes
{
    public class Attribute : IAttribute
    {
        public Attribute(string name, Type ownerType, Type valueType)
        {
            Name = name;
            OwnerType = ownerType;
            ValueType = valueType;
        }

        internal string Name { get; private set; }

        internal Type OwnerType { get; private set; }

        internal Type ValueType { get; private set; }
    }
}
