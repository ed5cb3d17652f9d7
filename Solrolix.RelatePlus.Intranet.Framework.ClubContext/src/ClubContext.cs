/*
 * Builds a per-configuration view of clubs from a club root. The constructor loads the root's
 * single club page through DataFactory, copies the root's names and category, and records one
 * capability for each feature list page that the club page has set. HasCapability answers from
 * that recorded list, while the page-reference properties read the kept club page again on every
 * access. Capabilities are fixed when the object is built, so later changes to the same club page
 * object show up in the properties but not in HasCapability.
 */
using System;
using System.Collections.Generic;
using EPiServer;
using EPiServer.Common.Categories;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Framework.ClubContext
{
    public class ClubContext
    {
        /// <summary>
        /// Loaded once in the constructor and never null afterwards; every page-reference property
        /// reads through it.
        /// </summary>
        private IClubPage _clubPage;
        /// <summary>
        /// Filled only by the constructor, with at most six entries and each capability added no
        /// more than once.
        /// </summary>
        private List<ClubCapability> _capabilities = new List<ClubCapability>();

        /// <summary>
        /// Instances come from ClubContextManager.GetClubContext. The root must be non-null,
        /// because its members are read directly.
        /// </summary>
        internal ClubContext(IClubRoot root)
        {
            // The `as` cast turns a page of any other type into null, so a wrong page type is
            // rejected by the throw below just like a missing one.
            _clubPage = DataFactory.Instance.GetPage(root.OneClubPage) as IClubPage;
            if (_clubPage == null)
            {
                throw new Exception("Invalid club root - 'OneClubPage' property value missing or invalid");
            }

            this.ClubTypeName = root.ClubTypeName;
            this.ClubTypePluralName = root.ClubTypePluralName;
            this.RootCategory = root.RootCategory;

            // A feature counts as available only when its list page is set. For example, a club
            // page with only EventsListPage and ForumTopicListPage set gives [Events, Forum], so
            // HasCapability(Images) returns false.
            if (!PageReference.IsNullOrEmpty(_clubPage.NoticeboardListPage))
            {
                _capabilities.Add(ClubCapability.NoticeBoard);
            }
            if (!PageReference.IsNullOrEmpty(_clubPage.ImagesListPage))
            {
                _capabilities.Add(ClubCapability.Images);
            }
            if (!PageReference.IsNullOrEmpty(_clubPage.EventsListPage))
            {
                _capabilities.Add(ClubCapability.Events);
            }
            if (!PageReference.IsNullOrEmpty(_clubPage.ForumTopicListPage))
            {
                _capabilities.Add(ClubCapability.Forum);
            }
            if (!PageReference.IsNullOrEmpty(_clubPage.DocumentsListPage))
            {
                _capabilities.Add(ClubCapability.Documents);
            }
            if (!PageReference.IsNullOrEmpty(_clubPage.EditorialListPage))
            {
                _capabilities.Add(ClubCapability.Editorial); 
            }
        }

        /// <summary>
        /// Name used to describe a Club
        /// </summary>
        public virtual string ClubTypeName { get; protected set; }

        /// <summary>
        /// Plural name used to describe Clubs
        /// </summary>
        public virtual string ClubTypePluralName { get; protected set; }

        /// <summary>
        /// Root category for this club configuration
        /// </summary>
        public virtual ICategory RootCategory { get; protected set; }

        /// <summary>
        /// Is this capability supported
        /// </summary>
        /// <param name="capability"></param>
        /// <returns></returns>
        public virtual bool HasCapability(ClubCapability capability)
        {
            // Linear search over at most six entries.
            return _capabilities.Contains(capability);
        }

        /// <summary>
        /// These properties do not check capabilities, so a page the club does not use comes back
        /// null or empty. Some names differ from the member they return: ForumTopicPage returns
        /// ForumTopicDisplayPage, and EventPage returns ClubEventDisplayPage.
        /// </summary>
        public virtual PageReference EditorialListPage { get { return _clubPage.EditorialListPage; } }
        public virtual PageReference DocumentsListPage { get { return _clubPage.DocumentsListPage; } }
        public virtual PageReference EventsListPage { get { return _clubPage.EventsListPage; } }
        public virtual PageReference ImagesListPage { get { return _clubPage.ImagesListPage; } }
        public virtual PageReference ForumTopicListPage { get { return _clubPage.ForumTopicListPage; } }
        public virtual PageReference ForumTopicPage { get { return _clubPage.ForumTopicDisplayPage; } }
        public virtual PageReference ForumTopicEditPage { get { return _clubPage.ForumTopicEditPage; } }
        public virtual PageReference ClubImageDisplayPage { get { return _clubPage.ClubImageDisplayPage; } }
        public virtual PageReference ClubImageEditPage { get { return _clubPage.ClubImageEditPage; } }
        public virtual PageReference EventPage { get { return _clubPage.ClubEventDisplayPage; } }
        public virtual PageReference ClubEventEditPage { get { return _clubPage.ClubEventEditPage; } }
        public virtual PageReference ClubEditDisplayPage { get { return _clubPage.ClubEditDisplayPage; } }
        public virtual PageReference NoticeboardFormPage { get { return _clubPage.NoticeboardFormPage; } }
        public virtual PageReference NoticeboardEntryPage { get { return _clubPage.NoticeboardEntryPage; } }
        public virtual PageReference NoticeboardListPage { get { return _clubPage.NoticeboardListPage; } }
    }
}
