/*
 * Clears cached forum topic listings whenever topics change. At application start it subscribes to
 * the ForumHandler events for added, removed and updated topics. Each handler asks a new
 * ForumFilteringManager to drop cached filter query results for the current user, together with
 * the topic's club owner. Updates and removals use the topic's own categories, while additions use
 * all forum categories. A handler returns without doing anything when the event object is not a
 * Topic or there is no current user.
 */
#region

using System;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Modules;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Forum;
using EPiServer.Community.Forum.Queries;

#endregion

namespace Solrolix.RelatePlus.Intranet.Forum
{
    public class ForumModule : IModule
    {
        #region IModule Members

        public IModuleTreeNode AdministrationNode
        {
            // Returning null means the module adds no node to the administration tree.
            get { return null; }
        }

        public void OnApplicationStart(IModuleContext context)
        {
            // The handlers are attached once per application start; attaching them again would run
            // each cache clear more than once per event.
            ForumHandler.Instance.TopicAdded += Instance_TopicAdded;
            ForumHandler.Instance.TopicRemoved += Instance_TopicRemoved;
            ForumHandler.Instance.TopicUpdated += Instance_TopicUpdated;
        }

        private void Instance_TopicUpdated(string sender, EPiServerCommonEventArgs e)
        {
            var topic = e.Object as Topic;
            IUser user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

            if (topic == null || user == null)
            {
                return;
            }

            new ForumFilteringManager().RemoveFilterQueriesResultCache(user, topic.Categories, ClubContextManager.Instance.GetClubOwner(topic));
        }

        private void Instance_TopicRemoved(string sender, EPiServerCommonEventArgs e)
        {
            var topic = e.Object as Topic;
            IUser user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

            if (topic == null || user == null)
            {
                return;
            }

            new ForumFilteringManager().RemoveFilterQueriesResultCache(user, topic.Categories, ClubContextManager.Instance.GetClubOwner(topic));
        }

        private void Instance_TopicAdded(string sender, EPiServerCommonEventArgs e)
        {
            var topic = e.Object as Topic;
            IUser user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

            if (topic == null || user == null)
            {
                return;
            }

            // Unlike the update and remove handlers, this one clears by every forum category
            // rather than only the topic's own categories.
            new ForumFilteringManager().RemoveFilterQueriesResultCache(user, CategoryUtility.GetForumCategories(),
                                                                       ClubContextManager.Instance.GetClubOwner(topic));
        }

        public string UniqueName
        {
            // This fixed identifier matches the type's full name.
            get { return "Solrolix.RelatePlus.Intranet.Forum.ForumModule"; }
        }

        #endregion
    }
}
