/*
 * A filter with the fixed unique name "myContent" and display text supplied by the caller. The
 * manager recognises it by type and returns the current user's own stories.
 */
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
    public class MyContentFilter : IFilter
    {
        private string _displayName;

        public MyContentFilter(string displayName)
        {
            _displayName = displayName;
        }

        public string DisplayName { get { return _displayName; } }
        public string UniqueName { get { return "myContent"; } }
        public IFilter Parent { get; set; }
    }
}
