// Stand-in for the host platform: an entity that can be written to a feed.
using System.ServiceModel.Syndication;

namespace EPiServer.Common.Syndication
{
    public interface ISyndicatable
    {
        SyndicationItem ToSyndicationItem();
    }
}
