// Stand-in for the host platform: criteria of a query combined with their own operators.
using System.Collections.Generic;

namespace EPiServer.Common.Queries
{
    public enum LogicalOperator
    {
        And,
        Or
    }

    /// <summary>The criteria must also be set on the query; inside a group they count only through it.</summary>
    public class CriteriaGroup
    {
        private readonly List<KeyValuePair<LogicalOperator, CriterionBase>> _criteria = new List<KeyValuePair<LogicalOperator, CriterionBase>>();

        internal IEnumerable<KeyValuePair<LogicalOperator, CriterionBase>> Criteria
        {
            get { return _criteria; }
        }

        public void AddCriterion(CriterionBase criterion)
        {
            AddCriterion(LogicalOperator.And, criterion);
        }

        public void AddCriterion(LogicalOperator op, CriterionBase criterion)
        {
            _criteria.Add(new KeyValuePair<LogicalOperator, CriterionBase>(op, criterion));
        }
    }
}
