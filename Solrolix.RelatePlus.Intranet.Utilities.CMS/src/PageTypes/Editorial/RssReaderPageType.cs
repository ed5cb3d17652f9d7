/*
 * Editorial page type for reading an RSS feed. It stores a required feed URL and an optional
 * maximum limit, both set per language.
 */
using System;
using EPiServer.Core;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial
{
    [PageType(Name = "RssReader", Filename = "/Templates/Pages/Protected/Editorial/RssReader.aspx")]
    public class RssReaderPageType : EditorialPageBase
    {
        #region Extended Properties

        [PageTypeProperty(EditCaption = "RSS Feed URL", HelpText = "URL to RSS feed (including http://)", Type = typeof(PropertyString),
            DisplayInEditMode = true, Required = true, UniqueValuePerLanguage = true, Searchable = false)]
        public virtual string RssFeedURL { get; set; }

        /// <summary>
        /// Nullable, so an unset limit can be told apart from a number. New pages get the default
        /// of 20.
        /// </summary>
        [PageTypeProperty(EditCaption = "RSS Feed Max Limit", Type = typeof(PropertyNumber), Required = false, DefaultValue = 20, UniqueValuePerLanguage = true, Searchable = false)]
        public virtual int? RssMaxLimit { get; set; }
        #endregion
    }
}
