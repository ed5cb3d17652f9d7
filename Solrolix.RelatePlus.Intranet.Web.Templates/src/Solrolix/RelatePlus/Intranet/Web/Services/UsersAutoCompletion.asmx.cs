/*
 * Answers user autocomplete requests as a JSON service called over GET. GetUsers finds users
 * matching the query text and keeps only the active ones. When a club ID is given, it also drops
 * that club's members. Each match is returned with its display name, formatted for a tooltip, and
 * its ID.
 */
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using Solrolix.RelatePlus.Intranet.Clubs;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Services.Data;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Web.Services
{
    /// <summary>
    /// Summary description for UsersAutoCompletion
    /// </summary>
    [WebService(Namespace = "http://intranet-services.example")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [ScriptService]
    public class UsersAutoCompletion : System.Web.Services.WebService
    {
        /// <summary>
        /// Responses are cached for 300 seconds for each set of parameter values.
        /// </summary>
        [WebMethod(CacheDuration = 300)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = true)]
        public UserData[] GetUsers(string query, int excludeClubID)
        {
            Club excludeClub = null;
            // An ID of zero or less excludes no club, so excludeClubID=0 returns every active
            // match.
            if (excludeClubID > 0)
            {
                excludeClub = ClubHandler.Instance.GetClub(excludeClubID);
            }

            return CommunitySystem.CurrentContext.DefaultSecurity.FindUsers(query)
                .Where(
                    user =>
                    (user.Status == EntityStatus.Active) && (excludeClub == null || !excludeClub.IsMember(user))
                ).Select(
                    user => new UserData
                    {
                        DisplayName = user.GetDisplayName(true).ToFormattedToolTip(),
                        ID = user.ID
                    }
                ).ToArray();
        }
    }
}
