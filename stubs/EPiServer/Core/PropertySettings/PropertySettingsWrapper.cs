// Stand-in for the host platform: a named, saved set of property settings.
namespace EPiServer.Core.PropertySettings
{
    public class PropertySettingsWrapper
    {
        public PropertySettingsWrapper(string displayName, string description, bool isDefault, bool isGlobal, IPropertySettings propertySettings)
        {
            DisplayName = displayName;
            Description = description;
            IsDefault = isDefault;
            IsGlobal = isGlobal;
            PropertySettings = propertySettings;
        }

        public string DisplayName { get; private set; }

        public string Description { get; private set; }

        public bool IsDefault { get; private set; }

        public bool IsGlobal { get; private set; }

        public IPropertySettings PropertySettings { get; private set; }
    }
}
