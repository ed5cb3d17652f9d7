// Stand-in for the host platform: a condition on a category.
namespace EPiServer.Common.Queries
{
    public class CategoryCriterion : EntityCriterionBase
    {
        public IntegerCriterion ID { get; set; }
    }
}
