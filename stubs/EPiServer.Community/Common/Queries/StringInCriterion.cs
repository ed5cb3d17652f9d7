// Stand-in for the host platform: the list of allowed values of a StringCriterion.
using System.Collections.Generic;

namespace EPiServer.Common.Queries
{
    public class StringInCriterion
    {
        private readonly List<string> _values = new List<string>();

        public List<string> Values
        {
            get { return _values; }
        }
    }
}
