/*
 * Shows a news-feed story about a document being added. It resolves the story's first
 * VersioningFileCommunityEntity attachment to a file and builds the action text: a link to the
 * file, plus a link to the club when the story has one. DataBind sets Visible to false when the
 * story is invalid or the file is missing, and NewsFeedList hides the row in that case.
 */
using Solrolix.RelatePlus.Intranet.Documents;
using System.Linq;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using EPiServer.Web.Hosting;
using EPiServer.Common.Security;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;


namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class DocumentAdded : NewsFeedListItemBase
    {
        public override void DataBind()
        {
            // The File getter queries on every read, so this check and GetActionText each resolve
            // the attachment again.
            if (!IsValidStory<VersioningFileCommunityEntity>() || File == null)
            {
                Visible = false;
                return;
            }
            Visible = true;
            literalAction.Text = GetActionText();
        }

        public string GetActionText()
        {            
            // The guard is repeated so GetActionText can be called without DataBind; in that case
            // it returns null for an invalid story.
            if(!IsValidStory<VersioningFileCommunityEntity>() || File == null)
            {
                return null;
            }

            var fileLink = BuildLink(
                File.VirtualPath,
                DocumentManager.Instance.GetDisplayName(File).ToFormatted(false),
                true
            );
            string text;
            // Without a club, {0} in DocumentUploaded is the file link; with a club,
            // DocumentUploadedInClub gets the file link as {0} and the club link as {1}.
            if (Club == null)
            {
                text = string.Format(Translations.DocumentUploaded, fileLink);
            }
            else
            {
                var clubLink = BuildLink(Club, Club.Header, false);
                text = string.Format(Translations.DocumentUploadedInClub, fileLink, clubLink);
            }

            return text;
        }

        public VersioningFile File
        {
            get
            {
                // Only the first matching attachment is used; with none, fileEntity is null and is
                // passed to GetFile as is.
                var fileEntity = NewsFeedManager.Instance.GetAttachmentOfType<VersioningFileCommunityEntity>(Story).FirstOrDefault();
                return DocumentManager.Instance.GetFile(fileEntity);
            }
        }

        private string GetExtension(VersioningFile file)
        {
            if (!string.IsNullOrEmpty(file.Extension))
            {
                // Every dot is removed and the result is lowercased: ".PDF" becomes "pdf", and
                // ".tar.gz" becomes "targz"; a null or empty extension gives an empty string.
                return file.Extension.Replace(".", string.Empty).ToLower();
            }
            return string.Empty;
        }
    }
}
