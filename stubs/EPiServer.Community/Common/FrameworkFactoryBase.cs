// Stand-in for the host platform: base of the handlers, with the global entity events.
namespace EPiServer.Common
{
    public delegate void EntityEventHandler(IEntityEventArgs args);

    public interface IEntityEventArgs
    {
        IEntity Entity { get; }
    }

    public abstract class FrameworkFactoryBase
    {
        public static event EntityEventHandler EntityAdded;

        public static event EntityEventHandler EntityUpdated;

        public static event EntityEventHandler EntityRemoved;

        protected internal static void OnEntityAdded(IEntity entity)
        {
            EntityEventHandler handler = EntityAdded;
            if (handler != null)
            {
                handler(new EntityEventArgs(entity));
            }
        }

        protected internal static void OnEntityUpdated(IEntity entity)
        {
            EntityEventHandler handler = EntityUpdated;
            if (handler != null)
            {
                handler(new EntityEventArgs(entity));
            }
        }

        protected internal static void OnEntityRemoved(IEntity entity)
        {
            EntityEventHandler handler = EntityRemoved;
            if (handler != null)
            {
                handler(new EntityEventArgs(entity));
            }
        }

        private class EntityEventArgs : IEntityEventArgs
        {
            public EntityEventArgs(IEntity entity)
            {
                Entity = entity;
            }

            public IEntity Entity { get; private set; }
        }
    }
}
