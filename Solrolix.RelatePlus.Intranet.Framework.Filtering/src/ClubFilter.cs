using System.Linq;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A filter that filters based on a specific club, for example club posts or files.
    /// </summary>
    public class ClubFilter : IFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClubFilter"/> class.
        /// </summary>
        public ClubFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClubFilter"/> class.
        /// </summary>
        /// <param name="club">The club.</param>
        public ClubFilter(Club club)
        {
            // Header and ID are read on every DisplayName and UniqueName call, so a club is
            // required here. The parameterless constructor leaves Club null.
            if (club == null)
            {
                throw new System.ArgumentNullException("club");
            }

            Club = club;
        }

        /// <summary>
        /// Gets the club.
        /// </summary>
        /// <value>The club.</value>
        public virtual Club Club
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// User visible name (can be translated)
        /// </summary>
        public virtual string DisplayName
        {
            get { return Club.Header; }
        }

        /// <summary>
        /// An unique name used to construct unique filter identifiers in HTML
        /// </summary>
        public string UniqueName
        {
            // For example, header "Sales" with ID 42 gives "Sales__w42". TryParse relies on the
            // text after the last "__" being "w" plus the ID.
            get { return Club.Header + "__w" + Club.ID.ToString(); }
        }

        /// <summary>
        /// Specifies the parent filter
        /// </summary>
        public IFilter Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Only the segment after the last "__" matters, so a header containing "__" still parses.
        /// The club is reloaded by ID, so the header part is never checked. A null uniqueName
        /// throws.
        /// </summary>
        public static bool TryParse(string uniqueName, out IFilter filter)
        {
            var uniqueNameSplit = uniqueName.Split(new[] { "__" }, System.StringSplitOptions.None);
            var clubId = uniqueNameSplit.Last();
            // This removes every "w" in the segment, not just a leading one. The result must parse
            // as an int, and a club with that ID must exist, for this to return true.
            clubId = clubId.Replace("w", string.Empty);

            Club club = null;
            int clubIdAsInt;
            if (int.TryParse(clubId, out clubIdAsInt))
            {
                club = ClubHandler.Instance.GetClub(clubIdAsInt);
            }

            if (club != null)
            {
                filter = new ClubFilter(club);
                return true;
            }

            filter = null;
            return false;
        }
    }
}
