// Stand-in for the host platform: attributes tying a property class to its settings and a settings class to its admin control.
using System;

namespace EPiServer.Core.PropertySettings
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertySettingsAttribute : Attribute
    {
        public PropertySettingsAttribute(Type settingsType, bool useDefaultSettings)
        {
            SettingsType = settingsType;
            UseDefaultSettings = useDefaultSettings;
        }

        public Type SettingsType { get; private set; }

        public bool UseDefaultSettings { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PropertySettingsUIAttribute : Attribute
    {
        public Type AdminControl { get; set; }
    }
}
