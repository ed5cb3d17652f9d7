// Stand-in for the host platform: the store of polls, choices and votes.
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Security;

namespace EPiServer.Community.Poll
{
    public class PollHandler : FrameworkFactoryBase
    {
        private static readonly PollHandler _instance = new PollHandler();
        private readonly EntityStore<Poll> _polls = new EntityStore<Poll>();
        private readonly EntityStore<Choice> _choices = new EntityStore<Choice>();
        private readonly EntityStore<Vote> _votes = new EntityStore<Vote>();

        public static PollHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Stores the poll and the choices added to it.</summary>
        public Poll AddPoll(Poll poll)
        {
            _polls.Add(poll);
            foreach (Choice choice in poll.Choices)
            {
                choice.Poll = poll;
                _choices.Add(choice);
            }
            OnEntityAdded(poll);
            return poll;
        }

        public Choice GetChoice(int id)
        {
            return _choices.Get(id);
        }

        public bool HasVoted(IUser user, Poll poll)
        {
            return user != null && poll != null
                && _votes.All.Any(v => v.User != null && v.User.ID == user.ID && v.Choice.Poll != null && v.Choice.Poll.ID == poll.ID);
        }

        public void Vote(Vote vote)
        {
            _votes.Add(vote);
            OnEntityAdded(vote);
        }

        internal int CountVotes(Choice choice)
        {
            return _votes.All.Count(v => v.Choice.ID == choice.ID);
        }
    }
}
