using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial
{
    /// <summary>
    /// Editorial base that can be categorized and commented on. Comments are allowed by default.
    /// </summary>
    public abstract class EditorialPageBase : PageTypeBase, ICommunityCategorizablePage, ICommunityCommentablePage, IEditorialPage
    {
        #region Extended Properties

        [PageTypeProperty(EditCaption = "Allow comments", Required = false, DefaultValue = true, UniqueValuePerLanguage = false)]
        public virtual bool AllowComments { get; set; }

        #endregion
    }
}
