namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    /// <summary>
    /// Abstract marker base for club page-tree content pages.
    /// </summary>
    public abstract class ClubPageTreeContentPageTypeBase : ClubPageBase
    {
    }
}
