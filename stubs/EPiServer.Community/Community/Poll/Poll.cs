// Stand-in for the host platform: a poll with its choices.
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;

namespace EPiServer.Community.Poll
{
    public class Poll : FrameworkEntityBase
    {
        private List<Choice> _choices = new List<Choice>();

        public Poll(string header, string description, IAuthor author)
        {
            Header = header;
            Description = description;
            Author = author;
        }

        /// <summary>The question.</summary>
        public string Header { get; private set; }

        internal string Description { get; private set; }

        internal IAuthor Author { get; private set; }

        /// <summary>Add choices before the poll is added; AddPoll stores them with it.</summary>
        public List<Choice> Choices
        {
            get { return _choices; }
        }

        public int VoteCount
        {
            get { return _choices.Sum(c => c.VoteCount); }
        }

        public override object Clone()
        {
            Poll clone = (Poll)base.Clone();
            clone._choices = new List<Choice>(_choices);
            return clone;
        }
    }
}
