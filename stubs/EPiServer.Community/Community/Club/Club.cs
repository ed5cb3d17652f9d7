// Stand-in for the host platform: a club, with its own calendar, image gallery, forum room and news blog.
using System;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Content;
using EPiServer.Common.Security;

namespace EPiServer.Community.Club
{
    public class Club : FrameworkEntityBase, IContent, ICategorizableEntity
    {
        private ImageGallery.Image _logotype;

        public Club(string header, string body, IAuthor author)
        {
            Header = header;
            Body = body;
            Author = author;
            Created = DateTime.Now;
        }

        public string Header { get; set; }

        public string Body { get; set; }

        public IAuthor Author { get; private set; }

        public IUser Owner { get; set; }

        public bool IsHidden { get; set; }

        public SecurityStatus SecurityStatus { get; set; }

        public DateTime Created { get; internal set; }

        /// <summary>A new image set here is stored with the club by AddClub/UpdateClub.</summary>
        public ImageGallery.Image Logotype
        {
            get { return _logotype == null || _logotype.ID == 0 ? _logotype : EPiServer.Community.ImageGallery.ImageGalleryHandler.Instance.GetImage(_logotype.ID); }
            set { _logotype = value; }
        }

        /// <summary>Created by AddClub, like ImageGallery, ForumRoom and NewsBlog; each is owned by the club.</summary>
        public Calendar.Calendar Calendar { get; internal set; }

        public ImageGallery.ImageGallery ImageGallery { get; internal set; }

        public Forum.RoomBase ForumRoom { get; internal set; }

        public Blog.Blog NewsBlog { get; internal set; }

        public int NumberOfMembers
        {
            get { return ClubHandler.Instance.CountMembers(this); }
        }

        public EntityReference ToEntityReference()
        {
            return this;
        }
    }
}
