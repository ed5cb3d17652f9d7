/*
 * Base for club page-tree content pages. It exposes the associated club property, which is stored
 * as a club ID and read back through the club handler.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties;
using EPiServer.Community.Club;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    public abstract class ClubPageTreeContentPageTypeBase : ClubPageBase
    {
        /// <summary>
        /// Stored as the club's ID, -1 when no club is associated.
        /// </summary>
        [PageTypeProperty(EditCaption = "Associated Club", Type = typeof(PropertyClubAssociation), DefaultValue = -1, Required = false, UniqueValuePerLanguage = false)]
        public Club AssociatedClub
        {
            get
            {
                var clubId = this["AssociatedClub"] as int?;
                // An ID of zero or less gives null instead of a club lookup. So does a missing
                // value, because a null int? compares false.
                return clubId > 0 ? ClubHandler.Instance.GetClub(clubId.Value) : null;
            }
            set { this["AssociatedClub"] = value != null ? value.ID : -1; }
        }
    }
}
