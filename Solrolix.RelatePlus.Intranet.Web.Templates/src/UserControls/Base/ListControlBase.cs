/*
 * Base for list user controls: a settable Items collection that fulfils IListControl and is filled
 * before binding.
 */
using System.Collections;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base
{
    public abstract class ListControlBase<TGlob> : RelatePlusUserControlBase<TGlob>, IListControl
        where TGlob : class, Framework.Globalization.IGlobalizationSection, new()
    {
        public virtual ICollection Items { get; set; }
    }
}
