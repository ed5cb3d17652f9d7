// Stand-in for the host platform: imports pages into the page tree, raising PageImported for each.
using EPiServer.Core;
using EPiServer.DataAccess;
using EPiServer.Security;

namespace EPiServer.Enterprise
{
    public delegate void PageImportedEventHandler(DataImporter importer, PageImportedEventArgs e);

    public class DataImporter
    {
        public static event PageImportedEventHandler PageImported;

        /// <summary>A test run checks the pages without storing them.</summary>
        public bool IsTest { get; set; }

        /// <summary>Publishes the page (unless a test run) and raises PageImported; returns the stored reference, or null on a test run.</summary>
        public PageReference Import(PageData page)
        {
            PageData imported = page;
            if (!IsTest)
            {
                imported = DataFactory.Instance.GetPage(DataFactory.Instance.Save(page, SaveAction.Publish, AccessLevel.NoAccess));
            }
            var handler = PageImported;
            if (handler != null)
            {
                handler(this, new PageImportedEventArgs(imported));
            }
            return IsTest ? null : imported.PageLink;
        }
    }

    public class PageImportedEventArgs : System.EventArgs
    {
        public PageImportedEventArgs(PageData pageData)
        {
            PageData = pageData;
        }

        public PageData PageData { get; private set; }
    }
}
