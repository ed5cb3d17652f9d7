// Stand-in for the host platform: one link of a link list value.
namespace EPiServer.SpecializedProperties
{
    public class LinkItem
    {
        public string Href { get; set; }

        public string Text { get; set; }

        public string Title { get; set; }

        public string Target { get; set; }
    }
}
