// Stand-in for the host platform: a list of forum messages (result of topic queries).
using System.Collections.Generic;

namespace EPiServer.Community.Forum
{
    public class MessageCollection : List<Message>
    {
    }
}
