using System;
using System.Web.UI.HtmlControls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using EPiServer.ApplicationModules;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
	/// <summary>
	/// Code behind for the IFrame page
	/// </summary>
	public class IFrame : EditorialPageBase<IFramePageType, GeneralGlobalization>
	{
		protected HtmlGenericControl iframe;

		/// <summary>
		/// Called when the page is loaded
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			PopulateIframe();			
		}
		
		/// <summary>
		/// Populates iframe with url and dimension values
		/// </summary>
		private void PopulateIframe()
		{
			// With no URL on the page, the iframe keeps its markup attributes; otherwise src and
			// height come from the page properties.
			if (!string.IsNullOrEmpty(CurrentPage.IFrameURL))
			{
				iframe.Attributes["src"] = CurrentPage.IFrameURL;
				// The height goes out without a unit, which the iframe height attribute reads as
				// pixels.
				iframe.Attributes["height"] = CurrentPage.IFrameHeight.ToString();                                                  
			}
		}
	}
}
