/*
 * Renders a list of versioned files, with a toolbar of upload, new-version, versions, categorize,
 * rename and delete actions, for use inside a larger page. DataBind binds the list and its static
 * texts on the first request only, then always calls InitToolBar, which works out the current
 * user's rights on UploadDirectory and passes the checked files and settings on to the child form
 * controls. The checkboxes in the list rows are the shared state. ItemDataBound stores each file's
 * virtual path in a hidden field and pre-checks the file named in the query string.
 * GetSelectedFiles later reads those checkboxes back and resolves the paths to files for the
 * toolbar forms and for deletion.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Documents;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Web;
using EPiServer.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    /// <summary>
    /// A user control used displaying a list of documents.
    /// </summary>
    public partial class DocumentsList : ListControlBase<GeneralDocumentsGlobalization>
    {
        /// <summary>
        /// Gets or sets the heading.
        /// </summary>
        /// <value>The heading.</value>
        public string Heading { get; set; }

        /// <summary>
        /// Gets or sets the upload redirect URL.
        /// </summary>
        /// <value>The upload redirect URL.</value>
        public string UploadRedirectUrl { get; set; }

        /// <summary>
        /// Gets or sets the directory that documents will be uploaded to.
        /// </summary>
        /// <value>The upload directory.</value>
        public VersioningDirectory UploadDirectory { get; set; }

        /// <summary>
        /// Gets or sets whether allowCategorization is allowed
        /// </summary>
        /// <value>whether allowCategorization is allowed.</value>
        public bool AllowCategorization { get; set; }

        /// <summary>
        /// Gets or sets the current folder.
        /// </summary>
        /// <value>The current folder.</value>
        public ICategory SelectedCategory { get; set; }

        /// <summary>
        /// Gets or sets the list directories.
        /// </summary>
        /// <value>The list directories.</value>
        public IEnumerable<VersioningDirectory> ListDirectories { get; set; }

        /// <summary>
        /// When overridden in a derived class, binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            // The list rows and their hidden fields are only bound on the first request; on
            // postback the rows the ListView rebuilds are what GetSelectedFiles reads.
            if (!IsPostBack)
            {
                listViewDocuments.DataSource = Items;
                listViewDocuments.DataBind();

                // A null Heading falls back to the translated default, but an empty string is kept
                // and shows no heading.
                literalHeading.Text = Heading ?? Translations.DocumentListHeader;

                linkButtonDeleteDocuments.Text = Translations.DocumentListDeleteFile;
                MakeConfirmable(linkButtonDeleteDocuments);

                hyperLinkUploadFile.Text = Translations.UploadFileButton;
                hyperLinkNewVersion.Text = Translations.NewVersionButton;
                hyperLinkVersions.Text = Translations.VersionsButton;
                hyperLinkCategorize.Text = Translations.Categorizebutton;
                hyperLinkRename.Text = Translations.RenameButton;
            }
            // Runs after the list is bound and on postbacks too. On the first request the
            // pre-checked row is therefore already in place when the child forms ask for selected
            // files, and each child form gets its Directory or SelectedFile on every request.
            // DocumentUpload's click handler does nothing when its Directory is null.
            InitToolBar();
        }

        /// <summary>
        /// Each toolbar button ends up configured, redirected, hidden or marked with the
        /// "access-denied" class, depending on the user's rights on UploadDirectory.
        /// </summary>
        private void InitToolBar()
        {
            // Calculating access
            bool userHasDocumentCreatePermission = false;
            bool userHasDocumentEditPermission = false;
            bool userHasDocumentDeletePermission = false;
            bool userHasDocumentCategorizePermission = false;


            // With no UploadDirectory every right stays false, so the upload, edit and categorize
            // forms are not configured.
            if (UploadDirectory != null)
            {
                userHasDocumentCreatePermission = SecurityManager.Instance.CanCreateDocuments(CurrentUser, UploadDirectory);
                userHasDocumentEditPermission = SecurityManager.Instance.CanEditDocuments(CurrentUser, UploadDirectory);
                userHasDocumentDeletePermission = SecurityManager.Instance.CanDeleteDocuments(CurrentUser, UploadDirectory);
                // Categorizing needs both the AllowCategorization setting and the security check.
                userHasDocumentCategorizePermission = AllowCategorization && SecurityManager.Instance.CanCategorizeDocuments(CurrentUser, UploadDirectory);
            }

            string accessDeniedClass = "access-denied";


            // Upload has three outcomes: an inline upload form when the user may create documents;
            // otherwise a rel URL when UploadRedirectUrl is set; otherwise the button is marked
            // access-denied.
            if (userHasDocumentCreatePermission && UploadDirectory != null)
            {
                documentUpload.SelectedCategory = SelectedCategory;
                documentUpload.Directory = UploadDirectory;
                documentUpload.AllowCategorization = AllowCategorization;
            	documentUpload.DataBind();
            }
            else if(!string.IsNullOrEmpty(UploadRedirectUrl))
            {
                var uploadUrl = new UrlBuilder(UploadRedirectUrl);
                // The appended tab and selected-file parameters carry the literal values "{tab}"
                // and "{selected}", not real values.
                uploadUrl.QueryCollection.Add(BuildRedirectActionParams());
                liUploadFileButton.Attributes.Add("rel", uploadUrl.ToString());
            }
            else
            {
                documentUpload.Visible = false;
                AddCssClass(liUploadFileButton, accessDeniedClass);
            }

            if (userHasDocumentEditPermission)
            {
                // The new-version and rename forms both take only the first checked file; each
                // GetSelectedFiles call resolves the checked paths again.
                documentUploadNewVersion.SelectedFile = GetSelectedFiles().FirstOrDefault();
            	documentUploadNewVersion.DataBind();

                documentRename.SelectedFile = GetSelectedFiles().FirstOrDefault();
            	documentRename.DataBind();
            }
            else
            {
                documentUploadNewVersion.Visible = false;
                AddCssClass(liNewVersionButton, accessDeniedClass);
                documentRename.Visible = false;
                AddCssClass(liRenameButton, accessDeniedClass);
            }

            // When categorization is turned off, the button is removed entirely rather than shown
            // as denied.
            if (!AllowCategorization)
            {
                documentCategorize.Visible = false;
                liCategorizeButton.Visible = false;
            }
            else if (userHasDocumentCategorizePermission)
            {
                documentCategorize.SelectedFiles = GetSelectedFiles();
                documentCategorize.DataBind();
            }
            else
            {
                documentCategorize.Visible = false;
                AddCssClass(liCategorizeButton, accessDeniedClass);
            }

            // The delete button is only marked here; the click handler repeats the rights check
            // for each file before deleting it.
            if (!userHasDocumentDeletePermission)
            {
                AddCssClass(liDeleteButton, accessDeniedClass);
            }


            // The versions button's rel holds the current raw URL plus the same placeholder
            // parameters used for the upload redirect.
            var versionsUrl = new UrlBuilder(Request.RawUrl);
            versionsUrl.QueryCollection.Add(BuildRedirectActionParams());
            liVersionsButton.Attributes.Add("rel", versionsUrl.ToString());

            // The tab that should be in edit mode.
            var tab = Request.QueryString["tab"];
            // A missing or unknown tab value matches no case, so no button is made active.
            switch (tab)
            {
                case "upload-file":
                    AddCssClass(liUploadFileButton, "active");
                    break;
                case "versions":
                    // The versions tab is activated only when the query string names a file that
                    // resolves; otherwise it stays inactive.
                    if (SelectedEntities.GetSelectedFile() != null)
                    {
                        AddCssClass(liVersionsButton, "active");
                        documentVersions.SelectedFile = SelectedEntities.GetSelectedFile();
                    	documentVersions.DataBind();
                    }
                    break;
            }
        }

        /// <summary>
        /// The selected-file key comes from SelectedEntities for the VersioningFile type, so it
        /// matches the key that the delete handler removes from the URL.
        /// </summary>
        private NameValueCollection BuildRedirectActionParams()
        {
            var selectedFileQueryStringKey = SelectedEntities.GetQueryStringParam(typeof (VersioningFile));
            return new NameValueCollection
            {
                {"tab", "{tab}"},
                {selectedFileQueryStringKey, "{selected}"}
            };
        }

        /// <summary>
        /// Appends a class and trims the result. For example, "editable" plus "deletable" gives
        /// "editable deletable", and a missing class attribute plus "access-denied" gives
        /// "access-denied" with no leading space.
        /// </summary>
        private void AddCssClass(HtmlControl htmlControl, string cssClass)
        {
            var currentClass = htmlControl.Attributes["class"] ?? string.Empty;
            htmlControl.Attributes.Add("class", string.Format("{0} {1}", currentClass, cssClass).Trim());
        }

        private void MakeConfirmable(LinkButton linkButton)
        {
            // The leading space keeps "confirmable" apart from any existing class; the translated
            // confirm text is placed in rel.
            linkButton.CssClass += " confirmable";
            linkButton.Attributes["rel"] = Translations.Confirm;
        }

        /// <summary>
        /// A checked row is turned into a file by looking up its hidden virtual path in the
        /// document manager's virtual path provider. Unchecked rows, and rows without a checkbox,
        /// are skipped.
        /// </summary>
        private IEnumerable<VersioningFile> GetSelectedFiles()
        {
            var selectedFiles = new List<VersioningFile>();
            foreach (ListViewDataItem item in listViewDocuments.Items)
            {
                var checkbox = (HtmlInputCheckBox)item.FindControl("checkBox");
                if(checkbox != null && checkbox.Checked)
                {
                    var hiddenFieldFilename = (HtmlInputHidden)item.FindControl("hiddenFieldFilename");
                    // The provider is fetched again for every checked row.
                    var virtualPathProvider = DocumentManager.Instance.GetVirtualPathProvider(true);
                    var file = virtualPathProvider.GetFile(hiddenFieldFilename.Value) as VersioningFile;

                    selectedFiles.Add(file);
                }
            }
            return selectedFiles;
        }

        /// <summary>
        /// Handles the ItemDataBound event of the listViewDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.ListViewItemEventArgs"/> instance containing the event data.</param>
        protected void listViewDocuments_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var item = (ListViewDataItem)e.Item;
            var document = item.DataItem as VersioningFile;

            // Rows whose data item is not a VersioningFile are hidden and left unfilled.
            if (document == null)
            {
                e.Item.Visible = false;
                return;
            }

            var checkbox = (HtmlInputCheckBox)e.Item.FindControl("checkBox");

            var hiddenFieldFilename = (HtmlInputHidden)e.Item.FindControl("hiddenFieldFilename");
            var hiddenFieldDocumentTitle = (HtmlInputHidden)e.Item.FindControl("hiddenFieldDocumentTitle");
            var hyperlinkFile = (HyperLink)e.Item.FindControl("hyperlinkFile");
            var literalLastUpdated = (Literal)e.Item.FindControl("literalLastUpdated");

            // GetSelectedFiles reads this virtual path back on postback to find the file again.
            hiddenFieldFilename.Value = document.VirtualPath;
            hiddenFieldDocumentTitle.Value = DocumentManager.Instance.GetDisplayName(document);

            hyperlinkFile.Text = DocumentManager.Instance.GetDisplayName(document).ToFormatted(35);
            hyperlinkFile.ToolTip = document.Name.ToFormattedToolTip();
            hyperlinkFile.NavigateUrl = document.VirtualPath;
            hyperlinkFile.Target = "_blank";

            if (!string.IsNullOrEmpty(document.Extension))
            {
                // The dot is removed and the extension lowercased, so ".PDF" becomes the class
                // "file-type-pdf". Files with no extension get no type class.
                var extension = document.Extension.Replace(".", string.Empty).ToLower();
                hyperlinkFile.CssClass = string.Format("file-type-{0}", extension);
            }

            var selectedFile = SelectedEntities.GetSelectedFile();
            // Files are matched by Guid, so only the file named in the query string starts out
            // checked.
            if (selectedFile != null && selectedFile.Guid == document.Guid)
            {
                checkbox.Checked = true;
            }

            // The per-file rights are recorded as checkbox classes ("editable", "deletable",
            // "categorizable"). Unlike the toolbar, these checks are made for each document.
            if (SecurityManager.Instance.CanEditDocument(CurrentUser, document))
            {
                AddCssClass(checkbox, "editable");
            }

            if (SecurityManager.Instance.CanDeleteDocument(CurrentUser, document))
            {
                AddCssClass(checkbox, "deletable");
            }

            if (AllowCategorization && SecurityManager.Instance.CanCategorizeDocument(CurrentUser, document))
            {
                AddCssClass(checkbox, "categorizable");
            }

            literalLastUpdated.Text = document.Changed.ToFormatted(DateFormat.Date);

            var author = DocumentManager.Instance.GetUploader(document);
            // Uploaders who are community users get a link to their page; any other author kind
            // shows just its name as plain text.
            if (author is UserAuthor)
            {
                var user = ((UserAuthor)author).User;
                var hyperlinkAuthor = (HyperLink)e.Item.FindControl("hyperlinkAuthor");
                hyperlinkAuthor.Text = user.GetDisplayName(true).ToFormatted(false);
                hyperlinkAuthor.NavigateUrl = user.GetUrl();
            }
            else
            {
                var literalAuthor = (Literal)e.Item.FindControl("literalAuthor");
                literalAuthor.Text = author.Name;
            }
        }

        /// <summary>
        /// Handles the LayoutCreated event of the listViewDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void listViewDocuments_LayoutCreated(object sender, EventArgs e)
        {
            // The header literals sit in the ListView layout template, so they are found on the
            // ListView itself rather than on an item.
            var literalHeaderDocumentName = (Literal)listViewDocuments.FindControl("literalHeaderDocumentName");
            literalHeaderDocumentName.Text = Translations.ColumnName;

            var literalHeaderAuthor = (Literal)listViewDocuments.FindControl("literalHeaderAuthor");
            literalHeaderAuthor.Text = Translations.ColumnAuthor;

            var literalHeaderLastUpdated = (Literal)listViewDocuments.FindControl("literalHeaderLastUpdated");
            literalHeaderLastUpdated.Text = Translations.ColumnDate;
        }

        /// <summary>
        /// Handles the ItemCreated event of the listViewDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.ListViewItemEventArgs"/> instance containing the event data.</param>
        protected void listViewDocuments_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            // Only the empty-data template holds the no-documents literal; other item types are
            // left alone.
            if(e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                var literalNoDocumentsMessage = (Literal)e.Item.FindControl("literalNoDocumentsMessage");
                literalNoDocumentsMessage.Text = Translations.DocumentListNotDocuments;
            }
        }

        /// <summary>
        /// Handles the Click event of the linkButtonDeleteDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void linkButtonDeleteDocuments_Click(object sender, EventArgs e)
        {
            // Files the user may not delete are skipped without any message.
            var files = GetSelectedFiles();
            foreach (var file in files)
            {
                if (SecurityManager.Instance.CanDeleteDocument(CurrentUser, file))
                {
                    DocumentManager.Instance.DeleteDocument(file);
                }
            }
            // The tab and selected-file parameters are removed, so the reloaded page neither
            // reopens a tab nor points at a deleted file. Because the redirect starts a request
            // that is not a postback, DataBind also binds the list again.
            var redirectUrl = new UrlBuilder(Request.RawUrl);
            redirectUrl.QueryCollection.Remove("tab");
            redirectUrl.QueryCollection.Remove(SelectedEntities.GetQueryStringParam(typeof(VersioningFile)));

            Response.Redirect(redirectUrl.ToString());
        }
    }
}
