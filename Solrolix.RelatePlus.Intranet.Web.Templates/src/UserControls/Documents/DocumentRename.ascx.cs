/*
 * Renames the selected document from a form: translated labels are set on the first request, and
 * the click handler checks the selection, validators and edit permission before calling the
 * document manager. An UnauthorizedAccessException message is shown in the form; a successful
 * rename returns to the document list.
 */
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using System;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
	public partial class DocumentRename : DocumentActionFormBase
	{
		#region overridden methods

		public override void DataBind()
		{
			// Texts are set only on the first request; on postbacks the controls keep them through
			// view state.
			if (!Page.IsPostBack)
			{
				labelRenameDocument.Text = Translations.RenameFormNewNameLabel;
				requiredFieldValidatorRenameDocument.Text = Translations.RenameFormMustEnterName;
				linkButtonRenameDocument.Text = Translations.RenameFormSaveButton;
			}
		}

		#endregion

		#region event handlers

		protected void linkButtonRenameDocument_Click(object sender, EventArgs e)
		{
			// Each failed check returns silently without a message or redirect.
			if (SelectedFile == null || !Page.IsValid || !SecurityManager.Instance.CanEditDocument(CurrentUser, SelectedFile))
			{
				return;
			}

			var name = textBoxRenameDocument.Text.Trim();

			try
			{
				DocumentManager.Instance.RenameDocument(SelectedFile, name);
			}
			catch (UnauthorizedAccessException exception)
			{
				placeHolderErrorMessageRename.Visible = true;
				labelErrorMessageRename.Text = exception.Message;
				return;
			}

			// After an access error the page is shown again with the error message set above.
			RedirectToDocumentList();
		}

		#endregion
	}
}
