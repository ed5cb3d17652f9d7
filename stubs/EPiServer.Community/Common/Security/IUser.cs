// Stand-in for the host platform: a community user.
using System;
using System.Collections.Generic;
using EPiServer.Common.Categories;
using EPiServer.Common.Tags;

namespace EPiServer.Common.Security
{
    public interface IUser : IEntity, IEntityStatus, ICategorizableEntity, ITaggableEntity, ICloneable
    {
        string UserName { get; }

        string Alias { get; }

        string EMail { get; set; }

        string GivenName { get; set; }

        string SurName { get; set; }

        /// <summary>The groups the user is a member of, as the user store holds them now.</summary>
        GroupCollection Groups { get; }

        T GetAttributeValue<T>(string name);

        IList<T> GetAttributeValues<T>(string name);

        void SetAttributeValue<T>(string name, T value);

        void SetAttributeValue<T>(string name, IList<T> values);
    }
}
