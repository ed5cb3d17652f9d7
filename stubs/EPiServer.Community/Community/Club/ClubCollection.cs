// Stand-in for the host platform: a list of clubs.
using System.Collections.Generic;

namespace EPiServer.Community.Club
{
    public class ClubCollection : List<Club>
    {
    }
}
