// Stand-in for the host platform: one answer of a poll.
using EPiServer.Common;

namespace EPiServer.Community.Poll
{
    public class Choice : FrameworkEntityBase
    {
        public Choice(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public Poll Poll { get; internal set; }

        public int VoteCount
        {
            get { return PollHandler.Instance.CountVotes(this); }
        }
    }
}
