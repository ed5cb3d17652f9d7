// Stand-in for the host platform: the author of a piece of community content.
using System.ServiceModel.Syndication;
using EPiServer.Common.Security;

namespace EPiServer.Common
{
    public interface IAuthor
    {
        string Name { get; }

        SyndicationPerson ToSyndicationPerson();
    }

    internal static class AuthorComparison
    {
        /// <summary>User authors are the same when their users are; other authors when their names are.</summary>
        public static bool IsSameAuthor(this IAuthor first, IAuthor second)
        {
            UserAuthor firstUser = first as UserAuthor;
            UserAuthor secondUser = second as UserAuthor;
            if (firstUser != null || secondUser != null)
            {
                return firstUser != null && secondUser != null && new EntityEqualityComparer().Equals(firstUser.User, secondUser.User);
            }
            return first != null && second != null && first.Name == second.Name;
        }
    }
}
