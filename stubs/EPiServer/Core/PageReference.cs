// Stand-in for the host platform: a reference to a page by its ID.
namespace EPiServer.Core
{
    public class PageReference
    {
        private static PageReference _startPage = new PageReference();
        private static PageReference _rootPage = new PageReference();

        public PageReference()
        {
        }

        public PageReference(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }

        public static PageReference EmptyReference
        {
            get { return new PageReference(); }
        }

        /// <summary>Empty until the content loader sets it.</summary>
        public static PageReference StartPage
        {
            get { return _startPage; }
            set { _startPage = value ?? new PageReference(); }
        }

        public static PageReference RootPage
        {
            get { return _rootPage; }
            set { _rootPage = value ?? new PageReference(); }
        }

        public static bool IsNullOrEmpty(PageReference reference)
        {
            return reference == null || reference.ID == 0;
        }

        /// <summary>
        /// Equal when the IDs match. This stub has no version part, while the platform's
        /// PageReference also compares the WorkID.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PageReference;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID;
        }

        public override string ToString()
        {
            return ID.ToString();
        }
    }
}
