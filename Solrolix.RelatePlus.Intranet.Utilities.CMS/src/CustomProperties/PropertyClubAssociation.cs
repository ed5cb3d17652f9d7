/*
 * Defines a page property that stores a club's ID as a number and hands edit-mode editing to the
 * club association control.
 */
using EPiServer.Core;
using EPiServer.PlugIn;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    /// <summary>
    /// Identifies a Club ID
    /// </summary>
    [PageDefinitionTypePlugIn(DisplayName = "Club Association")]
    public class PropertyClubAssociation : PropertyNumber
    {
        public override IPropertyControl CreatePropertyControl()
{
return new PropertyClubAssociationControl();
}
    }
}
