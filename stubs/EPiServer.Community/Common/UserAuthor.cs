// Stand-in for the host platform: an author who is a community user.
using System.ServiceModel.Syndication;
using EPiServer.Common.Security;
using EPiServer.Community;

namespace EPiServer.Common
{
    public class UserAuthor : IAuthor
    {
        private readonly IUser _user;

        public UserAuthor(IUser user)
        {
            _user = user;
        }

        /// <summary>The user as the user store holds it now.</summary>
        public IUser User
        {
            get { return _user == null ? null : CommunitySystem.CurrentContext.DefaultSecurity.GetUser(_user.ID) ?? _user; }
        }

        public string Name
        {
            get
            {
                IUser user = User;
                if (user == null)
                {
                    return string.Empty;
                }
                string name = ((user.GivenName ?? string.Empty) + " " + (user.SurName ?? string.Empty)).Trim();
                return name.Length > 0 ? name : user.Alias ?? user.UserName;
            }
        }

        public SyndicationPerson ToSyndicationPerson()
        {
            IUser user = User;
            return new SyndicationPerson(user == null ? null : user.EMail, Name, null);
        }
    }
}
