/*
 * Stores a category root path as property settings, edited through its admin control. The default
 * is an empty path, which makes the single-category control skip the root lookup.
 */
using EPiServer.Core.PropertySettings;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    using EPiServer.Core.PropertySettings;

    [PropertySettingsUI(AdminControl = typeof(PropertyCategoryAssociationSettingsUI))]
    public class PropertyCategoryAssociationSettings : PropertySettingsBase
    {
        public override IPropertySettings GetDefaultValues()
        {
            return new PropertyCategoryAssociationSettings { CatagoryRootPath = string.Empty };
        }

        public string CatagoryRootPath { get; set; }
    }
}
