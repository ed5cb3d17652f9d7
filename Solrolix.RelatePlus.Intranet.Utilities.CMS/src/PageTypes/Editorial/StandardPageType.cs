/*
 * Page type for editorial content and news pages, mapped to Standard.aspx and given sort order 1.
 * All five of its properties are optional, per-language and searchable. Their SortOrder values,
 * from 100 to 180, set the editor order: heading, intro, body, links heading, and the links.
 */
using System;
using PageTypeBuilder;
using System.ComponentModel;
using EPiServer.SpecializedProperties;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Editorial;
using PageTypeBuilder.UiHints;
using System.Web;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial {
    [PageTypeAttribute(
        Name = "Editorial/News",
        Filename = "/Templates/Pages/Protected/Editorial/Standard.aspx",
        Description = "Page used for custom editorial content and news pages.",
        SortOrder = 1)]
    public class StandardPageType : EditorialPageBase, IEditorialContentPage {
        //edit caption to use as label
        [PageTypeProperty(Required = false, EditCaption = "Heading on page, leave empty if you dont want one", UniqueValuePerLanguage = true, SortOrder = 100, Searchable = true, Type = typeof(PropertyString))]
        public virtual string Heading { get; set; }

        /// <summary>
        /// MainIntro and MainBody are stored as PropertyXhtmlString, so they hold XHTML markup
        /// rather than plain text like Heading.
        /// </summary>
        [PageTypeProperty(Required = false, EditCaption = "Main Intro", UniqueValuePerLanguage = true, SortOrder = 150, Searchable = true, Type = typeof(PropertyXhtmlString))]
        public virtual string MainIntro { get; set; }

        [PageTypeProperty(Required = false, EditCaption = "Main Body", UniqueValuePerLanguage = true, SortOrder = 160, Searchable = true, Type = typeof(PropertyXhtmlString))]
        public virtual string MainBody { get; set; }

        [PageTypeProperty(Required = false, EditCaption = "Heading for the list of links, if links exist", UniqueValuePerLanguage = true, SortOrder = 170, Searchable = true, Type = typeof(PropertyString))]
        public virtual string LinksHeader { get; set; }

        /// <summary>
        /// Stored as a PropertyLinkCollection and exposed as a LinkItemCollection. LinksHeader
        /// (170) comes directly before it (180) in the editor.
        /// </summary>
        [PageTypeProperty(Required = false, EditCaption = "Links", UniqueValuePerLanguage = true, SortOrder = 180, Searchable = true, Type = typeof(PropertyLinkCollection))]
        public virtual LinkItemCollection Links { get; set; }
    }
}
