// Stand-in for the host platform: the root interface of every community entity.
using System;

namespace EPiServer.Common
{
    public interface IEntity
    {
        int ID { get; }

        Guid UniqueID { get; }
    }
}
