// Stand-in for the host platform: who owns an entity, and in which context.
namespace EPiServer.Common.Owner
{
    public class OwnerInfo
    {
        private IEntity _owner;

        public OwnerInfo()
        {
        }

        public OwnerInfo(IEntity entity, string context)
        {
            Entity = entity;
            Context = context;
        }

        /// <summary>The owner as its handler holds it now (looked up by type and ID when read).</summary>
        public IEntity Entity
        {
            get { return _owner == null ? null : Owner.GetEntity(); }
            set { _owner = value; }
        }

        public string Context { get; set; }

        internal EntityReference Owner
        {
            get { return _owner == null ? null : new EntityReference(_owner); }
        }

        internal OwnerInfo Copy()
        {
            return (OwnerInfo)MemberwiseClone();
        }
    }
}
