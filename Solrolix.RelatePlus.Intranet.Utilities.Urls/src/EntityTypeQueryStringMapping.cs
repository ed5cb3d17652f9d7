/*
 * Maps entity and filter types to the query-string parameter names that carry their identifiers in
 * URLs. The static constructor fills the table once, and every instance shares it. Lookups go
 * through the read-only indexer, which SelectedEntitiesHelper uses both to read IDs from URLs and
 * to add IDs to them.
 */
using System;
using System.Collections.Generic;
using EPiServer.Community.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;
using EPiServer.Community.Calendar;
using EPiServer.Community.NewsFeed;
using EPiServer.Common.Security;
using System.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public class EntityTypeQueryStringMapping
    {
        static Dictionary<Type, string> _mapping;

        static EntityTypeQueryStringMapping()
        {
            _mapping = new Dictionary<Type, string>();
            _mapping.Add(typeof(EPiServer.Common.Security.IUser), "user");
            _mapping.Add(typeof(User), "user");
            _mapping.Add(typeof(Image), "image");
            _mapping.Add(typeof(IFilter), "filter");
            _mapping.Add(typeof(EPiServer.Web.Hosting.VersioningFile), "docPath");
            _mapping.Add(typeof(Entry), "entry");
            _mapping.Add(typeof(Event), "event");
            _mapping.Add(typeof(Topic), "topic");
            _mapping.Add(typeof(Club), "club");
            _mapping.Add(typeof(NewsFeedStory), "story");
            _mapping.Add(typeof(Group), "group");
            _mapping.Add(typeof(IGroup), "group");
        }

        public string this[Type index]
        {
            get
            {
                // Lookup is by exact type, so a subclass or another implementation of a mapped
                // type is not found, and the dictionary throws KeyNotFoundException.
                return _mapping[index];
            }
        }
    }
}
