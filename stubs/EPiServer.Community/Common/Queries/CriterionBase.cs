// Stand-in for the host platform: base of the query criteria.
using System.Collections;
using System.Linq;

namespace EPiServer.Common.Queries
{
    /// <summary>
    /// A condition on one field of an entity. A criterion without a condition matches everything
    /// (it may only name a sort field). On a collection value it matches when an element does.
    /// </summary>
    public abstract class CriterionBase
    {
        internal abstract bool HasCondition { get; }

        internal abstract bool Test(object value);

        internal bool IsMatch(object value)
        {
            if (!HasCondition)
            {
                return true;
            }
            IEnumerable many = value as IEnumerable;
            if (many != null && !(value is string))
            {
                return many.Cast<object>().Any(Test);
            }
            return Test(value);
        }
    }
}
