using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Web;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Utilities.Community
{
    public static class AccessUtility
    {
        /// <summary>
        /// Runs the action as the first member of the "CommunityAdmins" group, the admin that setup
        /// also signs in as, and restores the signed-in user afterwards, also when the action
        /// throws. The community's current user follows the request's principal, so the admin's
        /// principal is put on the request and the thread for the duration. Without an admin the
        /// action runs as the current user.
        /// </summary>
        public static void RunWithElevatedAccess(Action action)
        {
            IGroup adminGroup = SecurityHandler.Instance.GetGroupByName("CommunityAdmins");
            IUser admin = adminGroup != null ? adminGroup.Users.FirstOrDefault() : null;
            if (admin == null)
            {
                action();
                return;
            }

            HttpContext context = HttpContext.Current;
            IPrincipal previousRequestUser = context != null ? context.User : null;
            IPrincipal previousThreadUser = Thread.CurrentPrincipal;

            var adminPrincipal = new GenericPrincipal(new GenericIdentity(admin.UserName, "Forms"), admin.Groups.Select(group => group.Name).ToArray());
            try
            {
                if (context != null)
                {
                    context.User = adminPrincipal;
                }

                Thread.CurrentPrincipal = adminPrincipal;
                action();
            }
            finally
            {
                if (context != null)
                {
                    context.User = previousRequestUser;
                }

                Thread.CurrentPrincipal = previousThreadUser;
            }
        }
    }
}
