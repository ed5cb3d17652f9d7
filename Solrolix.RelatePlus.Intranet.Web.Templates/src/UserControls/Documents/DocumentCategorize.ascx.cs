/*
 * Applies categories chosen in a CategorySelection to every file in SelectedFiles. DataBind fills
 * the category choices and labels on the first request only. The click handler checks categorize
 * permission for each file. A denied file, or one whose save throws UnauthorizedAccessException,
 * shows an error and is skipped, while the other files are still categorized. The user goes back
 * to the document list only if no file was refused.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Common.Categories;
using EPiServer.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    public class DocumentCategorize : DocumentActionFormBase
    {
        protected PlaceHolder placeHolderErrorMessageCategorize;
        protected Label labelErrorMessageCategorize;
        protected Label labelChooseCategories;
        protected CategorySelection categorySelection;
        protected LinkButton linkButtonCategorize;

        /// <summary>
        /// Gets or sets the actual files that are selected for this action
        /// </summary>
        public IEnumerable<VersioningFile> SelectedFiles { get; set; }

        public override void DataBind()
        {
            // Skipping on postback keeps the user's category choices from being reset before the
            // click handler reads them.
            if (IsPostBack) return;

            categorySelection.Categories = CategoryUtility.GetSelectableDocumentCategories();
            categorySelection.DataBind();

            linkButtonCategorize.Text = Translations.SaveCategorySelectionButton;
            labelChooseCategories.Text = Translations.CategorizeChooseCategoriesLabel;
        }

        protected void linkButtonCategorize_Click(object sender, EventArgs e)
        {
            // With no files set, the click does nothing and does not redirect.
            if (SelectedFiles == null) return;

            bool accessDenied = false;
            foreach (var file in SelectedFiles)
            {
                if (!SecurityManager.Instance.CanCategorizeDocument(CurrentUser, file))
                {
                    accessDenied = true;
                    placeHolderErrorMessageCategorize.Visible = true;
                    labelErrorMessageCategorize.Text = Translations.CategorizeAccessDenied;
                    // A refused file does not stop the loop, so a mixed selection is partly
                    // categorized and the error stays on screen.
                    continue;
                }

                try
                {
                    SetCategories(file, categorySelection.SelectedCategories);
                }
                catch (UnauthorizedAccessException ex)
                {
                    accessDenied = true;
                    placeHolderErrorMessageCategorize.Visible = true;
                    labelErrorMessageCategorize.Text = ex.Message;
                }
            }
            // For example, three files with one refused means two get categories, the error shows
            // and there is no redirect.
            if (!accessDenied)
            {
                RedirectToDocumentList();
            }
        }

        private void SetCategories(VersioningFile file, IEnumerable<ICategory> categories)
        {
            var communityEntity = DocumentManager.Instance.GetCommunityEntity(file, true);

            // Categories are added to the entity's current collection. Nothing here removes
            // categories it already has.
            foreach (var category in categories)
                communityEntity.Categories.Add(category);

            DocumentManager.Instance.UpdateCommunityEntity(communityEntity);
            
        }
    }
}
