/*
 * A community entity standing for one CMS page, identified by the page's GUID, which can render
 * itself as a syndication feed item. ToSyndicationItem resolves the page through EditorialManager
 * and builds XHTML content. For IEditorialContentPage pages that content is a heading, a bold
 * intro and the body; for other pages it is a fixed sentence naming the author. The item links to
 * the page's relative URL, uses the page GUID as its id, and is dated by the later of created and
 * changed.
 */
using System;
using System.Text;
using System.Xml;
using Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration;
using EPiServer.Common.Syndication;
using EPiServer.Core;
using EPiServer.Data;
using EPiServer.Data.Dynamic;

namespace Solrolix.RelatePlus.Intranet.Editorial
{
    [EPiServerDataContract]
    public class PageDataCommunityEntity : DynamicCommunityEntity, ISyndicatable
    {
        public PageDataCommunityEntity()
        {
        }

        public PageDataCommunityEntity(PageData page) : base(Identity.NewIdentity(page.PageGuid))
        {
        }

        /// <summary>
        /// Pairing the type name with the ID keeps these cache entries apart from those of other
        /// types that share the same ID.
        /// </summary>
        public override string[] CacheKey
        {
            get { return new[] { "PageDataCommunityEntity", ID.ToString() }; }
        }

        public System.ServiceModel.Syndication.SyndicationItem ToSyndicationItem()
        {
            var page = EditorialManager.Instance.GetPage(this);
            if (page == null)
            {
                // No feed item is produced when the page no longer resolves, so callers must
                // handle null.
                return null;
            }

            var author = EditorialManager.Instance.GetCreator(page);
            var displayName = EditorialManager.Instance.GetDisplayName(page);
            
            string content;

            // we can generate a nice summary
            if (page is IEditorialContentPage)
            {
                var epiPage = (IEditorialContentPage) page;

                var sb = new StringBuilder();
                // Fragment conformance allows several top-level nodes (h1, strong, then the raw
                // body) without one root element, and no XML declaration is prepended.
                using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
                {
                    writer.WriteStartElement("h1");
                    // WriteString escapes the display name, while the intro and body are written
                    // raw, so any markup they hold passes through unchanged.
                    writer.WriteString(displayName);
                    writer.WriteFullEndElement();
                    writer.WriteStartElement("strong");
                    writer.WriteRaw(epiPage.MainIntro);
                    writer.WriteFullEndElement();
                    writer.WriteRaw(epiPage.MainBody);
                }
                
                content = sb.ToString();
            }
            else
            {
                // no summary - use default string
                content = string.Format("New page published by {0}", author.Name);
            }
            
            // Choosing the later of Created and Changed dates an edited page by its last change; a
            // page never changed after creation keeps its creation time.
            return new System.ServiceModel.Syndication.SyndicationItem(
                displayName,
                new System.ServiceModel.Syndication.TextSyndicationContent(content, System.ServiceModel.Syndication.TextSyndicationContentKind.XHtml),
                new Uri(page.LinkURL, UriKind.Relative),
                page.PageGuid.ToString(),
                new DateTimeOffset(page.Created > page.Changed ? page.Created : page.Changed))
            {
                Authors = { author.ToSyndicationPerson() }
            };
        }
    }
}
