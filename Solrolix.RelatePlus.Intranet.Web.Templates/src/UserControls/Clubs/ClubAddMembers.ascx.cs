/*
 * Lets a user add members to the selected club. On load it sets up a jQuery fcbkcomplete widget on
 * the selectMembersToAdd element, fed by a user lookup service URL that carries the club ID as
 * excludeClubID. On postback, the add button reads the comma-separated user IDs posted from that
 * field and resolves them to active users. It creates a pending membership for each one and then
 * redirects back to the same URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Cache;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
    public partial class ClubAddMembers : RelatePlusUserControlBase<ClubMembersGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // If no club is selected, reading selectedClub.ID below throws.
            Club selectedClub = SelectedEntities.GetSelectedClub();

            literalMembersToAdd.Text = Translations.ChooseMemberToAddHeading;
            linkButtonAdd.Text = Translations.AddMemberHeading;

            string url = "/Services/UsersAutoCompletion.asmx/GetUsers?excludeClubID=" + selectedClub.ID;
            // JavaScriptSerializer turns these into a JSON object such as
            // {"json_url":"...","cache":false,...}, which is passed straight to the plugin call.
            var autocompleteProperties = new Dictionary<string, object>
                                             {
                                                 {"json_url", url},
                                                 {"cache", false},
                                                 {"filter_case", false},
                                                 {"filter_hide", false},
                                                 {"firstselected", false},
                                                 {"filter_selected", true},
                                                 {"maxitems", 10},
                                                 {"newel", false}
                                             };

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string serialized = serializer.Serialize(autocompleteProperties);
            string script = "$(document).ready(function() { $('#selectMembersToAdd').fcbkcomplete(" + serialized + "); });";
            // Registered under the key AddMembers for this control's type; ClientScriptManager
            // ignores a second registration with the same type and key in one request.
            Page.ClientScript.RegisterStartupScript(GetType(), "AddMembers", script, true);
        }

        protected void linkButtonAdd_Click(object sender, EventArgs e)
        {
            Club selectedClub = SelectedEntities.GetSelectedClub();
            IEnumerable<IUser> usersToAdd = GetSelectedUsers();
            // Null means nothing was posted, and an empty collection is skipped the same way.
            if (usersToAdd != null && usersToAdd.Count() > 0)
            {
                foreach (IUser user in usersToAdd)
                {
                    var membership = new Membership(user, selectedClub);
                    // New memberships start as Pending.
                    membership.MembershipType = MembershipType.Pending;
                    ClubHandler.Instance.AddMembership(membership);
                }
            }
            // Redirecting to the raw URL turns the postback into a GET, so a refresh does not post
            // the form again; this happens even when no one was added.
            Response.Redirect(Request.RawUrl);
        }

        private IEnumerable<IUser> GetSelectedUsers()
        {
            var selectedUsers = new UserCollection();

            // Reads the raw posted value of the selectMembersToAdd field from Request.Form, not
            // from a server control.
            string userIdString = Request.Form["selectMembersToAdd"];
            if (string.IsNullOrWhiteSpace(userIdString))
            {
                return null;
            }

            // "12,7,12,x" becomes 12, 7 and x after Distinct; x fails parsing and is skipped, so
            // only users 12 and 7 are looked up.
            IEnumerable<string> userIds = userIdString.Split(',').Distinct();
            int userId;
            foreach (string idString in userIds)
            {
                if (Int32.TryParse(idString, out userId))
                {
                    IUser user = CommunitySystem.CurrentContext.DefaultSecurity.GetUser(userId);
                    // Unknown IDs and users who are not active are dropped without notice.
                    if (user != null && user.Status == EPiServer.Common.EntityStatus.Active)
                    {
                        selectedUsers.Add(user);
                    }
                }
            }
            return selectedUsers;
        }
    }
}
