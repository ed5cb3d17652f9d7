// Stand-in for the host platform: base of the query objects run by QueryHandler.
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Common.Queries
{
    /// <summary>
    /// Each criterion-valued property applies to the entity's property of the same name (Status to
    /// Status, Categories to Categories, ...); attribute criteria apply to attribute values.
    /// </summary>
    public abstract class FrameworkEntityQueryBase
    {
        private readonly List<CriterionSortOrder> _orderBy = new List<CriterionSortOrder>();
        private readonly List<CriteriaGroup> _groups = new List<CriteriaGroup>();
        private readonly Dictionary<string, CriterionBase> _attributeCriteria = new Dictionary<string, CriterionBase>();

        public EntityStatusCriterion Status { get; set; }

        public CategoryCollectionCriterion Categories { get; set; }

        public List<CriterionSortOrder> OrderBy
        {
            get { return _orderBy; }
        }

        internal Dictionary<string, CriterionBase> AttributeCriteria
        {
            get { return _attributeCriteria; }
        }

        public void AddCriteriaGroup(CriteriaGroup group)
        {
            _groups.Add(group);
        }

        /// <summary>The matching entities, sorted by OrderBy.</summary>
        internal IEnumerable<T> Apply<T>(IEnumerable<T> entities)
        {
            List<T> matching = entities.Where(e => e != null && CriteriaEvaluator.IsMatch(this, _attributeCriteria, _groups, e)).ToList();
            return CriteriaEvaluator.Sort(matching, this, _attributeCriteria, _orderBy);
        }
    }
}
