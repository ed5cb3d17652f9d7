// Stand-in for the host platform: an author known only by name.
using System.ServiceModel.Syndication;

namespace EPiServer.Common
{
    public class GuestAuthor : IAuthor
    {
        public GuestAuthor(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public SyndicationPerson ToSyndicationPerson()
        {
            return new SyndicationPerson(null, Name, null);
        }
    }
}
