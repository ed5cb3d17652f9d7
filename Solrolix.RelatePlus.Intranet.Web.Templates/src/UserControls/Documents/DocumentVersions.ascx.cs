/*
 * Lists the versions of the selected file, newest first, and lets users with edit rights restore
 * an older one. DataBind fills headings and the list only on the first request. On a postback the
 * restore command handler rebinds the list itself after restoring. SelectedFile comes from
 * DocumentActionFormBase and must be set before DataBind or any command. The first row shown is
 * labelled as the current version and never gets a restore button.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    using Solrolix.RelatePlus.Intranet.Framework.Security;
    using Solrolix.RelatePlus.Intranet.Members;
    using Solrolix.RelatePlus.Intranet.Utilities.Text;
    using Solrolix.RelatePlus.Intranet.Utilities.Urls;

    using EPiServer.Common.Security;
    using EPiServer.Community;
    using EPiServer.Web.Hosting;

    using System.Web.UI.WebControls;

    /// <summary>
    /// User control for displaying document versions
    /// </summary>
    public class DocumentVersions : DocumentActionFormBase
    {
        protected Label labelErrorMessage;
        protected Literal literalDate;
        protected Literal literalAuthor;
        protected ListView listViewVersions;

        /// <summary>
        /// Handles the DataBind event of this user control
        /// </summary>
        public override void DataBind()
        {
            // Nothing is rebound on postbacks, so a postback neither rebuilds the list nor resets
            // the column headings.
            if (!this.IsPostBack)
            {
                this.InitList();
                this.InitControls();
            }
        }

        private void InitControls()
        {
            this.literalDate.Text = this.Translations.VersionsColumnDate;
            this.literalAuthor.Text = this.Translations.VersionsColumnAuthor;
        }

        private void InitList()
        {
            // A null source, when no file is selected, binds the ListView with no items.
            this.listViewVersions.DataSource = this.GetDocumentVersions();
            this.listViewVersions.DataBind();
        }

        /// <summary>
        /// Gets all versions for the selected document
        /// </summary>
        /// <returns>versions</returns>
        private IList<VersioningVersion> GetDocumentVersions()
        {
            if (this.SelectedFile == null)
            {
                return null;
            }

            // The list is sorted by Created descending before OfType drops non-VersioningVersion
            // entries, so index 0 is the newest-created version.
            return this.SelectedFile.GetVersions().OrderByDescending(d => d.Created).OfType<VersioningVersion>().ToList();
        }

        /// <summary>
        /// Restore a version as the current version
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Command argument; A string with the version id</param>
        protected void linkButtonRestoreVersion_Command(object sender, CommandEventArgs e)
        {
            // Permission is checked again here because the button's visibility alone does not stop
            // a posted command.
            if (!SecurityManager.Instance.CanEditDocument(this.CurrentUser, this.SelectedFile))
            {
                return;
            }

            // The argument is the version Id string stored on the button during item binding.
            var versionId = (string)e.CommandArgument;
            var version = this.SelectedFile.GetVersion(versionId) as VersioningVersion;
            version.Restore();
            // The list is rebound after the restore, since DataBind skips postbacks.
            this.InitList();
        }

        /// <summary>
        /// Initialize a version item
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Command Event Argument</param>
        protected void listViewVersions_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var dataItem = (ListViewDataItem)e.Item;
            // An item that is not a VersioningVersion is hidden rather than rendered half-filled.
            var version = dataItem.DataItem as VersioningVersion;
            if (version == null)
            {
                e.Item.Visible = false;
                return;
            }

            var literalVersionNumber = (Literal)e.Item.FindControl("literalVersionNumber");
            literalVersionNumber.Text = version.Name;

            var hyperLinkChangedDate = (HyperLink)e.Item.FindControl("hyperLinkChangedDate");
            hyperLinkChangedDate.Text = version.Changed.ToFormatted(Utilities.Text.DateFormat.Default);
            hyperLinkChangedDate.Target = "_blank";
            hyperLinkChangedDate.ToolTip = this.Translations.VersionsOpenVersion;
            // The link is the version's virtual path plus a trailing slash, e.g. "/docs/a.pdf"
            // gives "/docs/a.pdf/", and it opens in a new window.
            hyperLinkChangedDate.NavigateUrl = string.Format("{0}/", version.VirtualPath);

            var literalStatus = (Literal)e.Item.FindControl("literalStatus");
            // DisplayIndex 0 is the newest-created version, so only that row gets the
            // current-version status.
            literalStatus.Text = e.Item.DisplayIndex == 0 ? this.Translations.VersionsCurrentVersionStatus : string.Empty;

            // A known user becomes a profile link, an unknown name shows as plain text, and an
            // empty CreatedBy leaves both author controls unset.
            if (!string.IsNullOrEmpty(version.CreatedBy))
            {
                var username = version.CreatedBy;
                var user = CommunitySystem.CurrentContext.DefaultSecurity.GetUserByUserName(username);
                if (user != null)
                {
                    var hyperlinkAuthor = (HyperLink)e.Item.FindControl("hyperlinkAuthor");
                    hyperlinkAuthor.Text = user.GetDisplayName(true).ToFormatted(false);
                    hyperlinkAuthor.NavigateUrl = user.GetUrl();
                }
                else
                {
                    var literalAuthor = (Literal)e.Item.FindControl("literalAuthor");
                    literalAuthor.Text = username;
                }
            }

            var linkButtonRestore = (LinkButton)e.Item.FindControl("linkButtonRestore");
            linkButtonRestore.Text = this.Translations.VersionsMakeCurrentButton;
            linkButtonRestore.ToolTip = this.Translations.VersionsRestoreVersion;
            // The translation is JavaScript-encoded so quotes in it cannot break the confirm call;
            // if the user cancels, confirm returns false and the postback is stopped.
            linkButtonRestore.OnClientClick = string.Format("return confirm('{0}')", HttpUtility.JavaScriptStringEncode(this.Translations.VersionsRestoreVersionAreYouSure));
            // Shown only from the second row on and only for editors; the first row is the current
            // version.
            linkButtonRestore.Visible = e.Item.DisplayIndex > 0 && SecurityManager.Instance.CanEditDocument(this.CurrentUser, this.SelectedFile);
            linkButtonRestore.CommandArgument = version.Id.ToString();
        }
    }
}
