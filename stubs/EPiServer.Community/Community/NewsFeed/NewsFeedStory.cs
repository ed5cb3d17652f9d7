// Stand-in for the host platform: a news-feed story: an actor did an action, with attachments, aimed at targets.
using System;
using System.Collections.Generic;
using EPiServer.Common;

namespace EPiServer.Community.NewsFeed
{
    public class NewsFeedStory : FrameworkEntityBase
    {
        private List<IEntity> _targets = new List<IEntity>();
        private List<NewsFeedStoryActor> _actors = new List<NewsFeedStoryActor>();

        public NewsFeedStory(NewsFeedAction action, IAuthor actor, EntityCollection attachments, IEntity target)
        {
            Action = action;
            _actors.Add(new NewsFeedStoryActor(actor, attachments));
            if (target != null)
            {
                _targets.Add(target);
            }
            ActionDate = DateTime.Now;
        }

        public NewsFeedAction Action { get; private set; }

        public DateTime ActionDate { get; internal set; }

        /// <summary>Who did the action; one actor per story, as stories are not aggregated.</summary>
        public IEnumerable<NewsFeedStoryActor> Actors
        {
            get { return _actors; }
        }

        /// <summary>What the story is aimed at (a club, a group, a user).</summary>
        public List<IEntity> Targets
        {
            get { return _targets; }
        }

        public override object Clone()
        {
            NewsFeedStory clone = (NewsFeedStory)base.Clone();
            clone._targets = new List<IEntity>(_targets);
            clone._actors = new List<NewsFeedStoryActor>(_actors);
            return clone;
        }
    }
}
