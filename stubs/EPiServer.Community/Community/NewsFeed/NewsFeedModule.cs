// Stand-in for the host platform: the news-feed module's settings.
using System;

namespace EPiServer.Community.NewsFeed
{
    public class NewsFeedModule
    {
        private static readonly NewsFeedModule _instance = new NewsFeedModule();

        public static NewsFeedModule Instance
        {
            get { return _instance; }
        }

        /// <summary>Zero: every action makes its own story; stories are never merged.</summary>
        public TimeSpan AggregationInterval
        {
            get { return TimeSpan.Zero; }
        }
    }
}
