// Stand-in for the host platform: the store of forums, rooms, topics and replies.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Sorting;

namespace EPiServer.Community.Forum
{
    public class ForumHandler : FrameworkFactoryBase
    {
        private static readonly ForumHandler _instance = new ForumHandler();
        private readonly EntityStore<Forum> _forums = new EntityStore<Forum>();
        private readonly EntityStore<RoomBase> _rooms = new EntityStore<RoomBase>();
        private readonly EntityStore<Topic> _topics = new EntityStore<Topic>();
        private readonly EntityStore<Reply> _replies = new EntityStore<Reply>();

        public static ForumHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler TopicAdded;

        public event EPiServerCommonEventHandler TopicUpdated;

        public event EPiServerCommonEventHandler TopicRemoved;

        public event EPiServerCommonEventHandler ReplyAdded;

        public Forum AddForum(Forum forum)
        {
            _forums.Add(forum);
            OnEntityAdded(forum);
            return forum;
        }

        public RoomBase AddRoom(RoomBase room)
        {
            _rooms.Add(room);
            OnEntityAdded(room);
            return room;
        }

        public Topic AddTopic(Topic topic)
        {
            topic.Created = DateTime.Now;
            _topics.Add(topic);
            HandlerEvents.Raise(TopicAdded, this, "TopicAdded", topic);
            OnEntityAdded(topic);
            return topic;
        }

        public void UpdateTopic(Topic topic)
        {
            _topics.Update(topic);
            HandlerEvents.Raise(TopicUpdated, this, "TopicUpdated", topic);
            OnEntityUpdated(topic);
        }

        /// <summary>Removes the topic and its replies.</summary>
        public void RemoveTopic(Topic topic)
        {
            foreach (Reply reply in _replies.All.Where(r => IsReplyTo(r, topic)))
            {
                RemoveReply(reply);
            }
            _topics.Remove(topic);
            HandlerEvents.Raise(TopicRemoved, this, "TopicRemoved", topic);
            OnEntityRemoved(topic);
        }

        public Reply AddReply(Reply reply)
        {
            reply.Created = DateTime.Now;
            _replies.Add(reply);
            HandlerEvents.Raise(ReplyAdded, this, "ReplyAdded", reply);
            OnEntityAdded(reply);
            return reply;
        }

        public void RemoveReply(Reply reply)
        {
            _replies.Remove(reply);
            OnEntityRemoved(reply);
        }

        /// <summary>The topic's replies with the status, oldest first unless a sort order says otherwise.</summary>
        public List<Reply> GetReplies(Topic topic, EntityStatus status, int page, int pageSize, out int totalItems, params ReplySortOrder[] sortOrder)
        {
            return EntityStore.Page(SortedReplies(topic, status, sortOrder), page, pageSize, out totalItems);
        }

        /// <summary>The 1-based page of GetReplies on which the reply is listed; 1 when it is not listed.</summary>
        public int GetListingPageNumber(Reply reply, EntityStatus status, int pageSize, params ReplySortOrder[] sortOrder)
        {
            int index = SortedReplies(reply.Topic, status, sortOrder).FindIndex(r => r.ID == reply.ID);
            return index < 0 || pageSize <= 0 ? 1 : index / pageSize + 1;
        }

        internal Topic GetTopic(int id)
        {
            return _topics.Get(id);
        }

        internal int CountReplies(Topic topic)
        {
            return _replies.All.Count(r => IsReplyTo(r, topic));
        }

        private List<Reply> SortedReplies(Topic topic, EntityStatus status, ReplySortOrder[] sortOrder)
        {
            ReplySortOrder order = (sortOrder ?? new ReplySortOrder[0]).FirstOrDefault(o => o != null);
            IEnumerable<Reply> replies = _replies.All.Where(r => IsReplyTo(r, topic) && r.Status.Matches(status));
            replies = order != null && order.Direction == SortingDirection.Descending
                ? replies.OrderByDescending(r => r.Created).ThenByDescending(r => r.ID)
                : replies.OrderBy(r => r.Created).ThenBy(r => r.ID);
            return replies.ToList();
        }

        private static bool IsReplyTo(Reply reply, Topic topic)
        {
            return topic != null && reply.Topic != null && reply.Topic.ID == topic.ID;
        }
    }
}
