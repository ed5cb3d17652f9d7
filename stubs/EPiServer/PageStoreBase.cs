// Stand-in for the host platform: the base of the page store, raising the page-created event.
namespace EPiServer
{
    public class PageStoreBase
    {
        public event PageEventHandler CreatedPage;

        protected void OnCreatedPage(PageEventArgs e)
        {
            var handler = CreatedPage;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
