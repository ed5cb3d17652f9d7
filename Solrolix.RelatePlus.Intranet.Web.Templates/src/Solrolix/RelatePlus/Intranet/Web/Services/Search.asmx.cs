/*
 * Answers a script-callable quick search. GetSearchResult asks SearchFilteringManager for the
 * first page of index hits filtered for the current community user. It casts each hit to
 * IndexResponseItem and passes it to BuildSearchResult, which resolves the hit's GUID to a
 * document file or a community entity. An overload chosen by the entity's runtime type then fills
 * one SearchResult: Name, two display attributes, Url, a CSS-style Class and sometimes an Image.
 * Hits that cannot be resolved become null and are dropped, so the array may hold fewer items than
 * the page size. Localized format strings come from Translations.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using EPiServer.Community;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.Blog;
using Solrolix.RelatePlus.Intranet.Search;
using EPiServer.Search;
using Solrolix.RelatePlus.Intranet.Web.Services.Data;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Common.Comments;
using EPiServer.Common.Data;
using EPiServer.Core;
using EPiServer.Common.Security;
using EPiServer.Web.Hosting;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Search;

namespace Solrolix.RelatePlus.Intranet.Web.Services
{
    [WebService]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public partial class Search : System.Web.Services.WebService
    {
        /// <summary>
        /// Passed as the page size together with page index 1, so only the first page of filtered
        /// hits is turned into results.
        /// </summary>
        private const int _maxSearchResults = 10;

        public AjaxSearchGlobalization Translations
        {
            get
            {
                // Each access looks the section up again; NumComments, NumMembers and NumReplies
                // are composite format strings with a single placeholder for a count.
                return GlobalizationBuilderFactory.GetGlobalizationSectionInstance<AjaxSearchGlobalization>();
            }
        }

        /// <summary>
        /// The results depend on the current user's rights, so they are not cached per query.
        /// </summary>
        [WebMethod]
        public SearchResult[] GetSearchResult(string q)
        {
            var filteringManager = new SearchFilteringManager(q);
            int totalHits;
            // The first argument is null and the current community user is supplied, so filtering
            // happens per caller; totalHits is filled but never returned to the client.
            var results = filteringManager.GetFilteredItems(null,
                                                            CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser,
                                                            1, _maxSearchResults, out totalHits).Cast<IndexResponseItem>();
            // The select and filter run only when ToArray enumerates them; null results for
            // unresolvable hits are removed here.
            var searchRes =
                results.Select(i => BuildSearchResult(i))
                        .Where(i => i != null);
            return searchRes.ToArray();
        }

        /// <summary>
        /// An Id that is not a GUID gives null. A hit is treated as a file when its ItemType equals
        /// the type name the entity provider reports for VersioningFile; any other GUID goes
        /// through an entity reference.
        /// </summary>
        private SearchResult BuildSearchResult(IndexResponseItem item)
        {
            Guid guid;
            if (!Guid.TryParse(item.Id, out guid))
                return null;

            if (item.ItemType == GetSearchFieldItemType(typeof(VersioningFile)))
            {
                var file = DocumentManager.Instance.GetFile(guid);
                return BuildSearchResult(file);
            } 
            else
            {
                // The type checks below run in order and the first match wins, so an entity that
                // matches several types gets the earlier builder; an entity that matches none ends
                // at the final null.
                var entity = EntityProviderHandler.Instance.GetEntityReference(guid).GetEntity();

                if (entity == null)
                    return null;
                
                if (entity is IUser)
                    return BuildSearchResult((IUser)entity);
                
                if (entity is Topic)
                    return BuildSearchResult((Topic)entity);
                
                if (entity is Club)
                    return BuildSearchResult((Club)entity);
                
                if (entity is Image)
                    return BuildSearchResult((Image)entity);

                if (entity is Event)
                    return BuildSearchResult((Event)entity);
                
                if (entity is Entry)
                    return BuildSearchResult((Entry)entity);

                if (entity is PageDataCommunityEntity)
                    return BuildSearchResult((PageDataCommunityEntity)entity);
            }
            return null;
        }

        private SearchResult BuildSearchResult(VersioningFile file)
        {
            // Attribute1 is the uploader's name and Attribute2 the creation time. For example,
            // extension ".PDF" gives Class "file-type-pdf", and an empty extension gives
            // "file-type-".
            return new SearchResult()
            {
                ID = file.Guid.ToString(),
                Name = DocumentManager.Instance.GetDisplayName(file),
                Attribute1 = GetAuthorDisplayName(DocumentManager.Instance.GetUploader(file)),
                Attribute2 = file.Created.ToFormatted(),
                Url = file.VirtualPath,
                Class = "file-type-" + GetExtension(file)
            };
        }

        private string GetExtension(VersioningFile file)
        {
            if (!String.IsNullOrEmpty(file.Extension))
            {
                // Removes every dot, not only the leading one, before lower-casing, so ".tar.gz"
                // becomes "targz".
                return file.Extension.Replace(".", String.Empty).ToLower();
            }
            return String.Empty;
        }

        private SearchResult BuildSearchResult(PageDataCommunityEntity page)
        {
            var pageData = EditorialManager.Instance.GetPage(page);
            // A page entity that no longer maps to page data yields null, and the caller drops it.
            if (pageData == null)
                return null;

            return new SearchResult()
            {
                ID = pageData.PageGuid.ToString(),
                Name = pageData.PageName,
                Attribute1 = GetAuthorDisplayName(EditorialManager.Instance.GetCreator(pageData)),
                Attribute2 = pageData.Created.ToFormatted(),
                Url = pageData.LinkURL,
                Class = "page"
            };
        }

        private SearchResult BuildSearchResult(Entry entry)
        {
            return new SearchResult()
            {
                ID = entry.ID.ToString(),
                Name = entry.Header.ToFormatted(),
                Attribute1 = GetAuthorDisplayName(entry.Author),
                Attribute2 = entry.Created.ToFormatted(),
                Url = entry.GetUrl(),
                Class = "entry"
            };
        }

        private SearchResult BuildSearchResult(Event evt)
        {
            return new SearchResult()
            {
                ID = evt.ID.ToString(),
                Name = evt.Header.ToFormatted(),
                Attribute1 = GetAuthorDisplayName(evt.Author),
                Attribute2 = evt.Place.ToFormatted(),
                Url = evt.GetUrl(),
                Class = "event"
            };
        }

        private SearchResult BuildSearchResult(Image image)
        {
            // Thumbnail sized to the photo thumbnail dimensions with proportional scaling; its URL
            // becomes the result's Image.
            var thumb = ImageGalleryHandler.Instance.GetThumbnail(image, ImageSizes.PhotoThumbnail.Width, ImageSizes.PhotoThumbnail.Height, ThumbnailFormat.Proportional);
            return new SearchResult()
            {
                ID = image.ID.ToString(),
                Name = image.Header,
                Attribute1 = GetAuthorDisplayName(image.Author),
                Attribute2 = String.Format(Translations.NumComments, CommentHandler.Instance.GetNumComments((EntityReference)image, EntityStatus.Approved)),
                Image = ImageUrlUtility.GetThumbnailUrl(thumb),
                Url = image.GetUrl(),
                Class = "searchImage"
            };
        }

        private SearchResult BuildSearchResult(Club club)
        {
            var truncateOptions = TextFormattingOptions.DefaultHtmlTextInLists;
            // Attribute1 shows the club body formatted with the list HTML defaults, but capped at
            // a MaxLength of 30.
            truncateOptions.MaxLength = 30;
            return new SearchResult()
            {
                ID = club.ID.ToString(),
                Name = club.Header.ToFormatted(),
                Attribute1 = club.Body.ToFormatted(truncateOptions),
                Attribute2 = String.Format(Translations.NumMembers, club.NumberOfMembers),
                Image = ImageUrlUtility.GetClubImageUrl(club, ImageSizes.PhotoThumbnail),
                Url = club.GetUrl(),
                Class = "club"
            };
        }

        private SearchResult BuildSearchResult(Topic topic)
        {
            return new SearchResult()
            {
                ID = topic.ID.ToString(),
                Name = topic.Header.ToFormatted(),
                Attribute1 = GetAuthorDisplayName(((Message)topic).Author),
                Attribute2 = String.Format(Translations.NumReplies, topic.NumReplies),
                Url = topic.GetUrl(),
                Class = "topic"
            };
        }

        private SearchResult BuildSearchResult(IUser user)
        {
            // People results use the phone number and e-mail as the two attributes and the profile
            // image at thumbnail size.
            return new SearchResult()
            {
                ID = user.ID.ToString(),
                Name = user.GetDisplayName(true).ToFormatted(),
                Attribute1 = user.GetPhoneNumber1().ToFormatted(),
                Attribute2 = user.EMail.ToFormatted(),
                Url = user.GetUrl(),
                Image = ImageUrlUtility.GetProfileImageUrl(user, ImageSizes.PhotoThumbnail),
                Class = "user"
            };
        }

        private string GetAuthorDisplayName(IAuthor author)
        {
            // Authors backed by an existing user show that user's display name; any other author,
            // including a user author whose User is null, shows its Name HTML-encoded.
            var userAuthor = author as UserAuthor;
            if (userAuthor != null && userAuthor.User != null)
            {
                return userAuthor.User.GetDisplayName(true);
            }
            return HttpUtility.HtmlEncode(author.Name);
        }

        private string GetSearchFieldItemType(Type type)
        {
            // Yields the name that is compared against IndexResponseItem.ItemType to recognize
            // file hits.
            return EntityProviderHandler.Instance.GetTypeName(type);
        }
    }
}
