// Stand-in for the host platform: a tag (a word).
namespace EPiServer.Common.Tags
{
    public class Tag
    {
        public Tag(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
