// Stand-in for the host platform: a user's vote for a choice.
using EPiServer.Common;
using EPiServer.Common.Security;

namespace EPiServer.Community.Poll
{
    public class Vote : FrameworkEntityBase
    {
        public Vote(Choice choice)
        {
            Choice = choice;
        }

        internal Choice Choice { get; private set; }

        public IUser User { get; set; }
    }
}
