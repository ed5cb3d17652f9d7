// Stand-in for the host platform: fills the empty community stores with the site's first categories, users and groups.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Xml.Linq;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;

namespace EPiServer.Community
{
    /// <summary>
    /// Reads App_Data/community.xml (the site's, else the one beside the application's base
    /// directory): nested &lt;category&gt; elements, &lt;user&gt; elements (categories given by path,
    /// attributes as &lt;attribute&gt; elements, true and false stored as bool, others as strings, tags as
    /// &lt;tag&gt;) and &lt;group&gt; elements naming their users.
    /// Categories get their IDs in document order; an id attribute must match the ID given.
    /// </summary>
    internal static class CommunityDataLoader
    {
        public static void Load()
        {
            string path = HostingEnvironment.IsHosted
                ? HostingEnvironment.MapPath("~/App_Data/community.xml")
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "community.xml");
            if (!File.Exists(path))
            {
                return;
            }
            XElement root = XDocument.Load(path).Root;
            foreach (XElement category in root.Elements("categories").Elements("category"))
            {
                AddCategory(category, null);
            }
            CommunitySecurity security = CommunitySystem.CurrentContext.DefaultSecurity;
            foreach (XElement element in root.Elements("users").Elements("user"))
            {
                User user = new User
                {
                    UserName = (string)element.Attribute("userName"),
                    Password = (string)element.Attribute("password"),
                    Alias = (string)element.Attribute("alias"),
                    EMail = (string)element.Attribute("email"),
                    GivenName = (string)element.Attribute("givenName"),
                    SurName = (string)element.Attribute("surName")
                };
                foreach (string categoryPath in Split((string)element.Attribute("categories")))
                {
                    user.Categories.Add(CategoryHandler.Instance.GetCategory(categoryPath) ?? throw new InvalidDataException("No category " + categoryPath + " for user " + user.UserName + "."));
                }
                foreach (XElement attribute in element.Elements("attribute"))
                {
                    bool flag;
                    user.SetAttributeValue((string)attribute.Attribute("name"), bool.TryParse(attribute.Value, out flag) ? (object)flag : attribute.Value);
                }
                foreach (XElement tag in element.Elements("tag"))
                {
                    user.EntityTags.Add(new EPiServer.Common.Tags.EntityTag(new EPiServer.Common.Tags.Tag(tag.Value), null, new EPiServer.Common.UserAuthor(user)));
                }
                security.AddUser(user);
            }
            foreach (XElement element in root.Elements("groups").Elements("group"))
            {
                IGroup group = new Group((string)element.Attribute("name"));
                foreach (string userName in Split((string)element.Attribute("users")))
                {
                    group.Users.Add(security.GetUserByUserName(userName) ?? throw new InvalidDataException("No user " + userName + " for group " + group.Name + "."));
                }
                security.AddGroup(group);
            }
        }

        private static void AddCategory(XElement element, ICategory parent)
        {
            ICategory category = CategoryHandler.Instance.AddCategory(new Category((string)element.Attribute("name"), parent));
            string id = (string)element.Attribute("id");
            if (id != null && id != category.ID.ToString(CultureInfo.InvariantCulture))
            {
                throw new InvalidDataException("Category " + category.Name + " got ID " + category.ID + ", the data file says " + id + ".");
            }
            foreach (XElement child in element.Elements("category"))
            {
                AddCategory(child, category);
            }
        }

        private static string[] Split(string list)
        {
            return (list ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
        }
    }
}
