/*
 * Shows a document search hit as a link that opens the file in a new window, with a CSS class
 * taken from the file extension.
 */
using System;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer.Web.UI.WebControls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
	public partial class DocumentSearchResultItem : SearchResultItemBase
	{
		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Load"/> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			var file = Item as EPiServer.Web.Hosting.VersioningFile;

			// Returning here also skips base.OnLoad for items that are not versioning files.
			if(file == null) return;

			hyperLinkTitle.Text = DocumentManager.Instance.GetDisplayName(file);
			hyperLinkTitle.NavigateUrl = file.VirtualPath;
			hyperLinkTitle.Target = "_blank";

			if(!String.IsNullOrEmpty(file.Extension))
			{
				// Every dot is removed and the text lowercased, so ".PDF" gives the class
				// "file-type-pdf".
				var extension = file.Extension.Replace(".", String.Empty).ToLower();
				hyperLinkTitle.CssClass = String.Format("file-type-{0}", extension);
			}

			base.OnLoad(e);
		}
	}
}
