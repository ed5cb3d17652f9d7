// Stand-in for the host platform: a condition on an entity's status.
namespace EPiServer.Common.Queries
{
    public class EntityStatusCriterion : CriterionBase
    {
        private EntityStatus? _value;

        public EntityStatus Value
        {
            get { return _value ?? EntityStatus.Approved; }
            set { _value = value; }
        }

        internal override bool HasCondition
        {
            get { return _value.HasValue; }
        }

        internal override bool Test(object value)
        {
            return value is EntityStatus && ((EntityStatus)value).Matches(_value.Value);
        }
    }
}
