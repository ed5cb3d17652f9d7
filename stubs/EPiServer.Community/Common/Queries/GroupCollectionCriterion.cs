// Stand-in for the host platform: a condition on a user's groups (one of them matches Containing).
namespace EPiServer.Common.Queries
{
    public class GroupCollectionCriterion : CriterionBase
    {
        public GroupCriterion Containing { get; set; }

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
