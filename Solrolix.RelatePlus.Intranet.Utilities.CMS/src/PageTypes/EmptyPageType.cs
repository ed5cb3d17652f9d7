/*
 * Empty page type with its system template, adding nothing to the base. The start page type builds
 * on it.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes
{
    [PageType(Name = "Empty", Filename = "/Templates/Pages/SystemPages/Empty.aspx")]
    // ReSharper disable once InconsistentNaming
    public class EmptyPageType : PageTypeBase
    {
    }
}
