/*
 * Editorial page type that shows another page in an iframe. It has a required target URL and a
 * required height in pixels that defaults to 500.
 */
using System;
using EPiServer.Core;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial
{
    [PageType(Name = "IFrame", Filename = "/Templates/Pages/Protected/Editorial/IFrame.aspx")]
    public class IFramePageType : EditorialPageBase
    {
        #region Extended Properties

        /// <summary>
        /// The URL is shared across languages and kept out of search. The help text asks for the
        /// full scheme.
        /// </summary>
        [PageTypeProperty(EditCaption = "IFrame target URL", HelpText = "IFrame target URL (including http://)", Type = typeof(PropertyString),
        DisplayInEditMode = true, Required = true, UniqueValuePerLanguage = false, Searchable = false)]
        public virtual string IFrameURL { get; set; }

        [PageTypeProperty(EditCaption = "IFrame height (pixels)", Type = typeof(PropertyNumber), Required = true, DefaultValue = 500, UniqueValuePerLanguage = false, Searchable = false)]
        public virtual int IFrameHeight { get; set; }

        #endregion
    }
}
