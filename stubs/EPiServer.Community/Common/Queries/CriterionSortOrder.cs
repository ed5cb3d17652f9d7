// Stand-in for the host platform: sort a query by the field a criterion of the query stands for.
using EPiServer.Common.Sorting;

namespace EPiServer.Common.Queries
{
    public class CriterionSortOrder
    {
        public CriterionSortOrder(CriterionBase criterion, SortingDirection direction)
        {
            Criterion = criterion;
            Direction = direction;
        }

        internal CriterionBase Criterion { get; private set; }

        internal SortingDirection Direction { get; private set; }
    }
}
