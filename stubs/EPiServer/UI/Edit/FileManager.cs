// Stand-in for the host platform: the edit mode's file manager, at its plainest (upload a file into a documents folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EPiServer.Security;
using EPiServer.Web.Hosting;

namespace EPiServer.UI.Edit
{
    /// <summary>
    /// A folder (the documents root and the folders under it, where the user may create files) and a file; Upload
    /// writes the file there as the user's new version of it (the first one for a new name) and links to it.
    /// </summary>
    public class FileManager : Page
    {
        private readonly HtmlForm _form = new HtmlForm { ID = "form" };
        private readonly DropDownList _folders = new DropDownList { ID = "folder" };
        private readonly FileUpload _file = new FileUpload { ID = "file" };
        private readonly VirtualPathVersioningProvider _documents = (VirtualPathVersioningProvider)VirtualPathHandler.GetProvider("SiteDocuments");

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Add(_form);
            _folders.Items.AddRange(Folders(_documents.Root).Where(d => d.HasAccess(AccessLevel.Create)).Select(d => new ListItem(d.VirtualPath)).ToArray());
            if (_folders.Items.Count == 0)
            {
                FormsAuthentication.RedirectToLoginPage();
                Response.End();
            }
            var upload = new Button { ID = "upload", Text = "Upload" };
            upload.Click += Upload;
            _form.Controls.Add(_folders);
            _form.Controls.Add(_file);
            _form.Controls.Add(upload);
        }

        private static IEnumerable<VersioningDirectory> Folders(VersioningDirectory directory)
        {
            return new[] { directory }.Concat(directory.Directories.Cast<VersioningDirectory>().SelectMany(Folders));
        }

        private void Upload(object sender, EventArgs e)
        {
            var file = ((VersioningDirectory)_documents.GetDirectory(_folders.SelectedValue)).CreateFile(_file.FileName);
            using (var stream = file.Open(FileMode.Create))
            {
                _file.FileContent.CopyTo(stream);
            }
            _form.Controls.Add(new HyperLink { Text = file.Name, NavigateUrl = file.VirtualPath });
        }
    }
}
