/*
 * Groups the bookmark texts under the Global.Bookmarks key prefix. Each string property gets an en
 * and an sv default through attributes, and the class derives from GeneralGlobalization.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.Bookmarks")]
    public class BookmarksGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Bookmarks")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bokmärken")]
        public string BookmarksHeading { get; set; }

        /// <summary>
        /// The sv attribute comes first here; across these classes the en and sv attributes appear
        /// in either order.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bokmärk denna sida")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Bookmark this page")]
        public string BookmarkThisPageHeading { get; set; }

        /// <summary>
        /// BookmarkButtonLabel and BookmarkExpandLink have the same defaults but are separate
        /// properties, so each can be given its own text.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Bookmark")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bokmärk")]
        public string BookmarkButtonLabel { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You need to enter a name")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Du behöver ange ett namn")]
        public string NameRequired { get; set; }

        /// <summary>
        /// Text for an empty bookmark list.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inga bokmärken")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "No bookmarks")]
        public string NoBookmarks { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Bookmark")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Bokmärk")]
        public string BookmarkExpandLink { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Remove")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ta bort")]
        public string RemoveBookmarkButton { get; set; }
    }
}
