// Stand-in for the host platform: a condition on an entity's categories (one of them matches Containing).
namespace EPiServer.Common.Queries
{
    public class CategoryCollectionCriterion : CriterionBase
    {
        public CategoryCriterion Containing { get; set; }

        internal override bool HasCondition
        {
            get { return Containing != null; }
        }

        internal override bool Test(object value)
        {
            return Containing.IsMatch(value);
        }
    }
}
