// Stand-in for the host platform: principals for access checks.
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Security;

namespace EPiServer.Security
{
    public class PrincipalInfo
    {
        public const string EveryoneRole = "Everyone";
        public const string AuthenticatedRole = "Authenticated";
        public const string AnonymousRole = "Anonymous";

        /// <summary>The request's user, or the thread's outside a request.</summary>
        public static IPrincipal CurrentPrincipal
        {
            get
            {
                var context = HttpContext.Current;
                return context != null && context.User != null ? context.User : Thread.CurrentPrincipal;
            }
        }

        /// <summary>A principal for the user name carrying the roles the configured role provider gives it.</summary>
        public static IPrincipal CreatePrincipal(string userName)
        {
            string[] roles = Roles.Enabled ? Roles.GetRolesForUser(userName) : new string[0];
            return new GenericPrincipal(new GenericIdentity(userName, "Forms"), roles);
        }
    }
}
