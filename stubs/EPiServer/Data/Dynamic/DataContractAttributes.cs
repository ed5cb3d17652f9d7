// Stand-in for the host platform: marks classes and properties of stored data objects.
using System;

namespace EPiServer.Data.Dynamic
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EPiServerDataContractAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class EPiServerDataMemberAttribute : Attribute
    {
    }
}
