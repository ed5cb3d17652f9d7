/*
 * Guards every page that uses this master. During init it resolves the selected club and rejects
 * it unless it exists and is Active. It then requires a signed-in user who may view that club, and
 * binds the club into the header control, all before base initialisation runs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.MasterPages
{
  public class ClubMasterPage : MasterPage
  {
    protected ClubEntityHeader clubEntityHeader;
    protected ContentPlaceHolder contentPlaceHolderEntityContent;
    protected ContentPlaceHolder contentPlaceHolderInlineJavascript;

    protected override void OnInit(EventArgs e)
    {
      // Validate club
      var club = new SelectedEntitiesHelper().GetSelectedClub();
      // A missing club and a club in any non-Active status both fail with a general exception, not
      // an access-denied one.
      if (club == null || club.Status != EntityStatus.Active)
      {
        throw new Exception("Missing or invalid club");
      }

      // Ensure the site user has permission to view this club
      var user = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
      // A null current user, such as an anonymous visitor, is denied the same way as a user
      // without view rights.
      if (user == null || !SecurityManager.Instance.CanViewClub(user, club))
      {
        throw new AccessDeniedException();
      }

      // Set header to club
      clubEntityHeader.Club = club;
      // Binding comes after Club is assigned, so the header renders this club.
      clubEntityHeader.DataBind();

      // Continue
      base.OnInit(e);
    }
  }
}
