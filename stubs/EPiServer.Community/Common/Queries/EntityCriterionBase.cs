// Stand-in for the host platform: base of the criteria on a related entity (category, group, calendar, ...).
using System.Collections.Generic;

namespace EPiServer.Common.Queries
{
    /// <summary>
    /// Each criterion-valued property of a subclass applies to the entity's property of the same
    /// name; attribute criteria (this[name] on subclasses) apply to the entity's attribute values.
    /// </summary>
    public abstract class EntityCriterionBase : CriterionBase
    {
        private readonly Dictionary<string, CriterionBase> _attributeCriteria = new Dictionary<string, CriterionBase>();

        internal Dictionary<string, CriterionBase> AttributeCriteria
        {
            get { return _attributeCriteria; }
        }

        internal override bool HasCondition
        {
            get { return CriteriaEvaluator.GetFields(this, _attributeCriteria).Count > 0; }
        }

        internal override bool Test(object value)
        {
            EntityReference reference = value as EntityReference;
            object entity = reference != null ? reference.GetEntity() : value;
            return entity != null && CriteriaEvaluator.IsMatch(this, _attributeCriteria, null, entity);
        }
    }
}
