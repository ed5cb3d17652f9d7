/*
 * Generic page base that adds nothing to RelatePlusPageBase and passes on its typed page-data and
 * globalization constraints unchanged.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base
{
	public class EditorialPageBase<TPageType, TGlob> : RelatePlusPageBase<TPageType, TGlob>
		where TPageType : PageTypeBuilder.TypedPageData
		where TGlob: class, IGlobalizationSection, new()
	{ }
}
