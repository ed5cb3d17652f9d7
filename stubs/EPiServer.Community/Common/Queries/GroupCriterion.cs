// Stand-in for the host platform: a condition on a group, by attribute values.
namespace EPiServer.Common.Queries
{
    public class GroupCriterion : EntityCriterionBase
    {
        public CriterionBase this[string attributeName]
        {
            get
            {
                CriterionBase criterion;
                return AttributeCriteria.TryGetValue(attributeName, out criterion) ? criterion : null;
            }
            set { AttributeCriteria[attributeName] = value; }
        }
    }
}
