// Stand-in for the host platform: a kind of news-feed story ("TopicAdded", ...).
using System.Collections.Generic;
using EPiServer.Common;

namespace EPiServer.Community.NewsFeed
{
    public enum NewsFeedActionCapability
    {
        None = 0
    }

    public class NewsFeedAction : FrameworkEntityBase
    {
        public NewsFeedAction(string name, NewsFeedActionCapability capabilities)
        {
            Name = name;
            Capabilities = capabilities;
        }

        public string Name { get; private set; }

        internal NewsFeedActionCapability Capabilities { get; private set; }
    }

    public class NewsFeedActionCollection : List<NewsFeedAction>
    {
    }
}
