// Stand-in for the host platform: a condition on a string field (in Includes).
namespace EPiServer.Common.Queries
{
    public class StringCriterion : CriterionBase
    {
        public StringInCriterion Includes { get; set; }

        internal override bool HasCondition
        {
            get { return Includes != null; }
        }

        internal override bool Test(object value)
        {
            return value != null && Includes.Values.Contains(value.ToString());
        }
    }
}
