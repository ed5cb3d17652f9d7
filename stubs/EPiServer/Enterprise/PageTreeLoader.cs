// Stand-in for the host platform: imports the site's first page tree from App_Data/pages.xml through the DataImporter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Hosting;
using System.Xml;
using System.Xml.Linq;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.DataAccess;
using EPiServer.Security;
using EPiServer.SpecializedProperties;

namespace EPiServer.Enterprise
{
    /// <summary>
    /// Nested &lt;page type="page type name" name="..."&gt; elements (optional key, visibleInMenu,
    /// published, createdBy), each with &lt;access name level [type="User"]&gt; entries added to the access
    /// list copied from its parent, and &lt;property name&gt; values: the text converted to the page
    /// class's property type, &lt;link&gt; children for a link list, or page="key" for a page link.
    /// Pages are imported parent first; page links are set once all are in. The first top-level
    /// page becomes the start page.
    /// </summary>
    internal static class PageTreeLoader
    {
        private static readonly object _lock = new object();
        private static bool _loaded;

        /// <summary>Loads the site's (else the application base directory's) App_Data/pages.xml once; nothing when missing.</summary>
        public static void LoadOnce()
        {
            lock (_lock)
            {
                if (_loaded)
                {
                    return;
                }
                _loaded = true;
                string path = HostingEnvironment.IsHosted
                    ? HostingEnvironment.MapPath("~/App_Data/pages.xml")
                    : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "pages.xml");
                if (File.Exists(path))
                {
                    Load(XDocument.Load(path).Root);
                }
            }
        }

        private static void Load(XElement root)
        {
            var keys = new Dictionary<string, PageReference>();
            var links = new List<KeyValuePair<PageReference, XElement>>();
            var importer = new DataImporter();
            var start = PageReference.EmptyReference;
            foreach (XElement element in root.Elements("page"))
            {
                var link = Import(element, PageReference.EmptyReference, importer, keys, links);
                start = PageReference.IsNullOrEmpty(start) ? link : start;
            }
            foreach (var group in links.GroupBy(l => l.Key))
            {
                var page = DataFactory.Instance.GetPage(group.Key).CreateWritableClone();
                foreach (var property in group.Select(l => l.Value))
                {
                    string key = (string)property.Attribute("page");
                    if (!keys.ContainsKey(key))
                    {
                        throw new InvalidDataException("No page with key " + key + " for " + page.PageName + "." + (string)property.Attribute("name") + ".");
                    }
                    page[(string)property.Attribute("name")] = keys[key];
                }
                DataFactory.Instance.Save(page, SaveAction.Save, AccessLevel.NoAccess);
            }
            PageReference.StartPage = start;
        }

        private static PageReference Import(XElement element, PageReference parent, DataImporter importer, Dictionary<string, PageReference> keys, List<KeyValuePair<PageReference, XElement>> links)
        {
            string typeName = (string)element.Attribute("type");
            var pageType = PageTypeInfo.Load(typeName);
            if (pageType == null)
            {
                throw new InvalidDataException("No page type named " + typeName + ".");
            }
            var page = DataFactory.Instance.GetDefaultPageData(parent, pageType.ID);
            page.PageName = (string)element.Attribute("name");
            page.VisibleInMenu = (bool?)element.Attribute("visibleInMenu") ?? page.VisibleInMenu;
            page.StartPublish = (DateTime?)element.Attribute("published") ?? page.StartPublish;
            page.CreatedBy = (string)element.Attribute("createdBy") ?? page.CreatedBy;
            foreach (XElement access in element.Elements("access"))
            {
                var entityType = (string)access.Attribute("type") == "User" ? SecurityEntityType.User : SecurityEntityType.Role;
                var level = (AccessLevel)Enum.Parse(typeof(AccessLevel), (string)access.Attribute("level"));
                page.ACL.Add(new AccessControlEntry((string)access.Attribute("name"), level, entityType));
            }
            var pageLinks = element.Elements("property").Where(p => p.Attribute("page") != null).ToList();
            foreach (XElement property in element.Elements("property").Except(pageLinks))
            {
                string name = (string)property.Attribute("name");
                page[name] = ParseValue(property, page.GetType().GetProperties().FirstOrDefault(p => p.Name == name));
            }
            var link = importer.Import(page);
            string key = (string)element.Attribute("key");
            if (key != null)
            {
                keys[key] = link;
            }
            links.AddRange(pageLinks.Select(p => new KeyValuePair<PageReference, XElement>(link, p)));
            foreach (XElement child in element.Elements("page"))
            {
                Import(child, link, importer, keys, links);
            }
            return link;
        }

        /// <summary>By the page class's property type; text for a value the class does not type (category paths and IDs).</summary>
        private static object ParseValue(XElement property, PropertyInfo info)
        {
            var type = info == null ? typeof(string) : Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType;
            string text = property.Value.Trim();
            if (type == typeof(LinkItemCollection))
            {
                var items = new LinkItemCollection();
                items.AddRange(property.Elements("link").Select(l => new LinkItem { Href = (string)l.Attribute("href"), Text = (string)l.Attribute("text"), Title = (string)l.Attribute("title"), Target = (string)l.Attribute("target") }));
                return items;
            }
            if (type == typeof(bool))
            {
                return XmlConvert.ToBoolean(text);
            }
            if (type == typeof(int))
            {
                return int.Parse(text, CultureInfo.InvariantCulture);
            }
            if (type == typeof(DateTime))
            {
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Local);
            }
            return text;
        }
    }
}
