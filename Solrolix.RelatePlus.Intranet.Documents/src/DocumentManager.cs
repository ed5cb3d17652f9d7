/*
 * Handles the storage side of documents kept as versioned files: it finds the global and per-club
 * document directories, uploads, renames and deletes files, and works out display names and
 * uploaders. Each file is paired with a VersioningFileCommunityEntity keyed by the file's Guid,
 * which carries its categories. Upload creates or updates that entity, delete removes it, and
 * category queries go from entities back to files by their stored path. File lookups mostly go
 * through the virtual path provider named SiteDocuments, which GetVirtualPathProvider requires to
 * be versioning-capable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer;
using EPiServer.BaseLibrary.IO;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;
using EPiServer.Core;
using EPiServer.Web;
using EPiServer.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Documents
{
    public class DocumentManager
    {
        /// <summary>
        /// Created once when the type is first used; the class keeps no per-instance state, so all
        /// callers share this one object.
        /// </summary>
        static DocumentManager _instance = new DocumentManager();

        public static DocumentManager Instance { get { return _instance; } }

        public VersioningDirectory GetClubDocumentsRoot(Club club)
        {
            var documentsPage = ClubContextManager.Instance.GetDocumentsPage(club) as PageData;
            if (documentsPage != null)
            {
                // Null is returned both when the club has no documents page and when the page's
                // directory is not a VersioningDirectory.
                return documentsPage.GetPageDirectory(true) as VersioningDirectory;
            }

            return null;
        }

        public VersioningDirectory GetGlobalDocumentsRoot(bool assertNotMissingOrInvalid = true)
        {
            VirtualPathVersioningProvider vpp = GetVirtualPathProvider(true);
            string rootPath = GetGlobalDocumentsRootPath();

            // With the assertion off the directory is not checked, and the result is whatever the
            // provider returns for the path, cast to VersioningDirectory or null.
            if (assertNotMissingOrInvalid && (!vpp.DirectoryExists(rootPath)))
            {
                throw new Exception("Specified document path not found or is not a valid directory: " + rootPath);
            }

            return vpp.GetDirectory(rootPath) as VersioningDirectory;
        }

        public string GetGlobalDocumentsRootPath()
        {
            VirtualPathVersioningProvider vpp = HostingEnvironment.VirtualPathProvider as VirtualPathVersioningProvider;
            string rootPath = Settings.DocumentFilesRootPath;
            if (!String.IsNullOrWhiteSpace(rootPath))
            {
                // A configured path such as ~/Documents becomes ~/Documents/; IsGlobalFile
                // compares this result by plain string equality with a parent directory's
                // VirtualPath, so the form matters.
                rootPath = VirtualPathUtility.AppendTrailingSlash(rootPath);
            }
            else
            {
                rootPath = vpp.VirtualPathRoot;
            }

            return rootPath;
        }

        ISettings Settings
        {
            // Settings are fetched from the provider on every access rather than kept in a field.
            get { return SettingsProviderFactory.GetSettingsProvider().GetSettings(false); }
        }

        public VersioningFile UploadFile(Stream fileContent, string fileName,
            string documentTitle, VersioningDirectory destination, IUser uploader,
            IEnumerable<ICategory> categories = null, bool replaceIfExists = false)
        {
            // There are three cases. No file with this name: it is created. A clash without
            // replaceIfExists: a numbered sibling such as report(2).pdf is created. A clash with
            // replaceIfExists: the existing file is reused and its content is written over below.
            VersioningFile newFile = GetFileByName(fileName, destination);
            if (newFile == null)
            {
                newFile = destination.CreateFile(fileName) as VersioningFile;
            }
            else if (!replaceIfExists)
            {
                string vacantFileName = FindVacantFileName(destination, fileName);
                newFile = destination.CreateFile(vacantFileName) as VersioningFile;
            }

            // Opened with FileMode.Create, so a reused file gets the new content in place of the
            // old.
            Stream outputStream = newFile.Open(FileMode.Create);
            // Title and author go into the summary before the content is copied. A blank title
            // keeps any existing title, and a file without a readable summary skips this step. The
            // author recorded here is the fallback that GetUploader uses.
            VersioningSummary newFileSummary = TryGetSummary(newFile);
            if (newFileSummary != null)
            {
                if (!String.IsNullOrEmpty(documentTitle))
                {
                    newFileSummary.Title = documentTitle;
                }
                newFileSummary.Author = uploader.UserName;
                newFileSummary.SaveChanges();
            }

            try
            {
                StreamConsumer.CopyToEnd(fileContent, outputStream);
            }
            finally
            {
                // Both streams are closed here, also if the copy throws, so the caller must not
                // reuse fileContent.
                outputStream.Close();
                fileContent.Close();
            }

            // A replaced file keeps the entity it already has, which is updated below.
            VersioningFileCommunityEntity existingEntity = GetCommunityEntity(newFile);
            VersioningFileCommunityEntity fileEntity = existingEntity ?? new VersioningFileCommunityEntity(newFile);
            // Categories are cleared first so that the entity holds exactly the given set; empty
            // leaves it uncategorised, and null keeps the categories a replaced file has.
            if (categories != null)
            {
                fileEntity.Categories.Clear();
            }
            if (categories != null && categories.Any())
            {
                foreach (ICategory category in categories)
                {
                    fileEntity.Categories.Add(category);
                }
            }

            // Saving goes through update when the entity already existed and through add
            // otherwise, so a replaced upload does not get a second entity for the same Guid.
            if (existingEntity != null)
            {
                UpdateCommunityEntity(fileEntity);
            }
            else
            {
                AddCommunityEntity(fileEntity);
            }

            return newFile;
        }

        public VersioningFileCommunityEntity AddCommunityEntity(VersioningFileCommunityEntity entity)
        {
            return (VersioningFileCommunityEntity)DynamicCommunityEntitiesManager.Instance.AddDynamicCommunityEntity(entity);
        }

        public VersioningFileCommunityEntity UpdateCommunityEntity(VersioningFileCommunityEntity entity)
        {
            return (VersioningFileCommunityEntity)DynamicCommunityEntitiesManager.Instance.UpdateDynamicCommunityEntity(entity);
        }

        public VersioningFileCommunityEntity GetCommunityEntity(VersioningFile file, bool createIfNotExists = false)
        {
            // Entities are stored under the file's Guid, the same identity the
            // VersioningFileCommunityEntity constructor uses; with createIfNotExists a missing one
            // is created and stored at once.
            VersioningFileCommunityEntity fileCommunityEntity = DynamicCommunityEntitiesManager.Instance.GetDynamicCommunityEntity(file.Guid) as VersioningFileCommunityEntity;
            if (fileCommunityEntity == null && createIfNotExists)
            {
                fileCommunityEntity = new VersioningFileCommunityEntity(file);
                fileCommunityEntity = (VersioningFileCommunityEntity)DynamicCommunityEntitiesManager.Instance.AddDynamicCommunityEntity(fileCommunityEntity);
            }
            return fileCommunityEntity;
        }

        public VersioningFile GetFile(VersioningFileCommunityEntity fileEntity)
        {
            VirtualPathVersioningProvider vpp = GetVirtualPathProvider(true);

            VersioningFile file = null;
            // The entity only stores a virtual path, so the file is looked up by that path through
            // the SiteDocuments provider.
            string filePath = fileEntity.Path;
            if (vpp.FileExists(filePath))
            {
                try
                {
                    file = vpp.GetFile(filePath) as VersioningFile;
                    if (file != null)
                    {
                        return file;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // The file may have been added to the global file directory by an editor who
                    // did not have write access on the site level (and thus was able to bypass
                    // our site permission check). In such cases we need to ignore the file 
                    // since the current admin does not have any access to it.
                }
            }
            
            // Null covers a path that no longer exists, a file that is not a VersioningFile, and a
            // file the current user may not access.
            return null;
        }

        public VersioningFile GetFile(Guid guid)
        {
            PermanentFileLinkMap permanentLink = PermanentLinkMapStore.Find(guid) as PermanentFileLinkMap;
            if (permanentLink == null)
                return null;

            string filePath = permanentLink.MappedUrl.ToString();
            // The mapped URL may hold escaped characters, so a name like my%20doc.pdf is decoded
            // to my doc.pdf before the lookup.
            filePath = Uri.UnescapeDataString(filePath);

            // Unlike the entity-based overload, this uses the hosting environment's provider and
            // does not catch access errors.
            return HostingEnvironment.VirtualPathProvider.GetFile(filePath) as VersioningFile;
        }

        private string FindVacantFileName(VersioningDirectory directory, string fileName)
        {
            string newFileName = String.Empty;
            VersioningFile clashingFile = null;
            // Candidates are numbered from 2: with report.pdf and report(2).pdf taken,
            // report(3).pdf is returned.
            for (int counter = 2; counter < 100; counter++)
            {
                newFileName = String.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(fileName), counter, Path.GetExtension(fileName));
                clashingFile = GetFileByName(newFileName, directory);
                if (clashingFile == null)
                {
                    break;
                }
            }

            return newFileName;
        }

        private VersioningFile GetFileByName(String name, VersioningDirectory dir)
        {
            // Names are compared with ordinal, case-sensitive string equality, so report.PDF and
            // report.pdf count as different names.
            return dir.Files.Cast<VersioningFile>().FirstOrDefault(f => f.Name == name);
        }

        public IEnumerable<VersioningFile> GetCategorizedFileItems(ICategory category)
        {
            int total;
            IEnumerable<VersioningFileCommunityEntity> entities = CategoryHandler.Instance.GetCategorizedItems(typeof(VersioningFileCommunityEntity), category, 1, Int32.MaxValue, out total)
                .Cast<VersioningFileCommunityEntity>();
            
            GetVirtualPathProvider(true);   // Just checks if our VPP is properly configured
            List<VersioningFile> files = new List<VersioningFile>();
            foreach (VersioningFileCommunityEntity fileEntity in entities)
            {
                VersioningFile file = GetFile(fileEntity);
                // Entities whose file cannot be resolved are dropped, so the result can be shorter
                // than the entity count.
                if (file != null)
                {
                    files.Add(file);
                }
            }

            return files;
        }

        public void RenameDocument(VersioningFile file, string newTitle)
        {
            VersioningSummary summary = TryGetSummary(file);
            // Only the summary title changes; the file name stays the same, and GetDisplayName
            // will show the new title.
            summary.Title = newTitle;
            if (summary.CanPersist)
            {
                summary.SaveChanges();
            }
        }
        
        public void DeleteDocument(VersioningFile file)
        {
            // The file is removed first and its community entity afterwards, found by the same
            // Guid used when it was added.
            file.Delete();

            DynamicCommunityEntitiesManager dynamicCommunityEntitiesManager = new DynamicCommunityEntitiesManager();
            dynamicCommunityEntitiesManager.RemoveDynamicCommunityEntity(file.Guid);
        }

        public bool IsGlobalFile(VersioningFile file)
        {
            // True only for files directly in the global root; files in its subdirectories or in
            // club directories give false.
            return (file.Parent.VirtualPath == GetGlobalDocumentsRootPath());
        }

        public string GetDisplayName(VersioningFile file)
        {
            VersioningSummary summary = TryGetSummary(file);
            // Example: report.docx with no title is shown as report; this same value is the sort
            // key for filtered listings.
            if (summary != null && !String.IsNullOrWhiteSpace(summary.Title))
            {
                return summary.Title;
            }

            return Path.GetFileNameWithoutExtension(file.Name);
        }

        public IAuthor GetUploader(VersioningFile file)
        {
            string uploadedBy = String.Empty;

            // The last entry returned by GetVersions is used, and its CreatedBy wins over the
            // summary author.
            VersioningVersion defaultVersion = file.GetVersions().OfType<VersioningVersion>().LastOrDefault();
            if (defaultVersion != null && !String.IsNullOrWhiteSpace(defaultVersion.CreatedBy))
            {
                // Prefer CreatedBy value of default versions
                uploadedBy = defaultVersion.CreatedBy;
            }
            else
            {
                // Fallback to the Author property of file info
                VersioningSummary summary = TryGetSummary(file);
                if (summary != null && !String.IsNullOrEmpty(summary.Author))
                {
                    uploadedBy = summary.Author;
                }
            }

            if (!String.IsNullOrEmpty(uploadedBy))
            {
                IUser user = CommunitySystem.CurrentContext.DefaultSecurity.GetUserByUserName(uploadedBy);
                if (user != null)
                {
                    return new UserAuthor(user);
                }
            }

            // A name that matches no user, including an empty one, still yields an author: a
            // GuestAuthor carrying that raw name.
            return new GuestAuthor(uploadedBy);
        }

        public VersioningSummary TryGetSummary(UnifiedFile fileOrVersion)
        {
            try
            {
                // Any exception from reading the summary is swallowed and becomes null, as does a
                // summary of another type, so callers see null instead of an error.
                return fileOrVersion.Summary as VersioningSummary;
            }
            catch { }

            return null;
        }

        public VirtualPathVersioningProvider GetVirtualPathProvider(bool assertNotMissingOrInvalid = true)
        {
            // The provider is looked up by its registered name SiteDocuments; a missing provider
            // and one of another type both give null, and with the assertion on they raise the
            // exception.
            VirtualPathVersioningProvider vpp = VirtualPathHandler.GetProvider("SiteDocuments") as VirtualPathVersioningProvider;
            if (vpp == null && assertNotMissingOrInvalid)
            {
                throw new Exception("Invalid or missing virtual path provider - must be of type 'VirtualPathVersioningProvider'");
            }
            return vpp;
        }
    }
}
