/*
 * Lists a club's members twenty to a page, built on the generic club list page base typed with the
 * member filtering manager, page type and translations. OnLoad sets the translated heading and
 * shows the add-members area only to users allowed to add members to the selected club. It then
 * hands on to the base load.
 */
using System;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Members;
using EPiServer;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using EPiServer.Community.UIHelpers.User;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
  public class ClubMembers : ClubListPageBase<MemberFilteringManager, ClubMembersPageType, ClubMembersGlobalization>
  {
    protected Literal literalHeading;
    protected PlaceHolder placeHolderAddMemberToClub;
    protected ClubAddMembers addMembers;
    protected MembersList membersList;
    protected Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;

    protected override void OnLoad(EventArgs e)
    {

      literalHeading.Text = Translations.HeadingText;

      // Security for adding members to club
      if (SecurityManager.Instance.CanAddMembers(CurrentUser, SelectedClub))
      {
        // Only switched on here; no branch in this page turns it off.
        placeHolderAddMemberToClub.Visible = true;
      }

      base.OnLoad(e);
    }

    /// <summary>
    /// Members list handed to the base page as the list control it works with.
    /// </summary>
    public override IListControl ListControl
    {
      get
      {
        return membersList;
      }
    }

    /// <summary>
    /// Fixed at 20 entries per page, half the 40 used by the events page.
    /// </summary>
    public override int PageSize
    {
      get
      {
        return 20;
      }
    }

    /// <summary>
    /// Paging control from the markup, exposed to the base page.
    /// </summary>
    public override Paging PagingControl
    {
      get
      {
        return paging;
      }
    }
  }
}
