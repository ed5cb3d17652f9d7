// Stand-in for the host platform: the base of the admin controls that edit property settings.
using System.Web.UI;

namespace EPiServer.Core.PropertySettings
{
    public abstract class PropertySettingsControlBase : Control
    {
        public abstract void LoadSettingsUI(IPropertySettings propertySettings);

        public abstract void UpdateSettings(IPropertySettings propertySettings);
    }
}
