// Stand-in for the host platform: the list of allowed values of an IntegerCriterion.
using System.Collections.Generic;

namespace EPiServer.Common.Queries
{
    public class IntegerInCriterion
    {
        private readonly List<int> _values = new List<int>();

        public List<int> Values
        {
            get { return _values; }
        }
    }
}
