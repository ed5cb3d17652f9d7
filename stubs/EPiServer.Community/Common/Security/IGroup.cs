// Stand-in for the host platform: a group of community users.
using System;
using System.Collections.Generic;

namespace EPiServer.Common.Security
{
    public interface IGroup : IEntity, ICloneable
    {
        string Name { get; set; }

        UserCollection Users { get; }

        T GetAttributeValue<T>(string name);

        IList<T> GetAttributeValues<T>(string name);

        void SetAttributeValue<T>(string name, T value);

        void SetAttributeValue<T>(string name, IList<T> values);
    }
}
