/*
 * Page for editing a club. It takes the selected club, validates it and refuses the request with
 * AccessDeniedException unless the current user may edit that club. It then sets the heading with
 * the club's type name and binds the shared club form. The form gets the club and the root clubs
 * page from the club context.
 */
using System;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public class ClubEdit : RelatePlusPageBase<ClubEditPageType, ClubsGlobalization>
    {
        protected Literal literalHeading;
        protected ClubForm clubForm;

        protected override void OnLoad(EventArgs e)
        {
            var clubToEdit = SelectedEntities.GetSelectedClub();

            ValidateEntity(clubToEdit, "entity");

            // The permission check comes before any control is filled, so a refused request
            // renders no club data.
            if (!SecurityManager.Instance.CanEditClub(CurrentUser, clubToEdit))
                throw new EPiServer.Common.Security.AccessDeniedException("Can not edit club");
            
            literalHeading.Text = string.Format(Translations.EditClubHeading, ClubContextManager.Instance.GetClubContext(clubToEdit).ClubTypeName);

            clubForm.EntityToEdit = clubToEdit;
            // The root is cast directly. If the club's root is not a ClubsPageType, this throws
            // InvalidCastException rather than yielding null.
            clubForm.ParentEntity = (ClubsPageType)ClubContextManager.Instance.GetRoot(clubToEdit);
            clubForm.DataBind();

            base.OnLoad(e);
        }
    }
}
