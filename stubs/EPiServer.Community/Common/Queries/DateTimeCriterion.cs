// Stand-in for the host platform: a date field; used to name a sort field, it sets no condition.
namespace EPiServer.Common.Queries
{
    public class DateTimeCriterion : CriterionBase
    {
        internal override bool HasCondition
        {
            get { return false; }
        }

        internal override bool Test(object value)
        {
            return true;
        }
    }
}
