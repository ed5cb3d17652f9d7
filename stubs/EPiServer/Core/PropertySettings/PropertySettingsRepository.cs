// Stand-in for the host platform: the saved global property settings, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Core.PropertySettings
{
    public class PropertySettingsRepository
    {
        private static readonly List<PropertySettingsWrapper> _globals = new List<PropertySettingsWrapper>();

        /// <summary>Saves the settings, replacing saved ones of the same settings type and name.</summary>
        public void SaveGlobal(PropertySettingsWrapper wrapper)
        {
            lock (_globals)
            {
                _globals.RemoveAll(w => w.DisplayName == wrapper.DisplayName && w.PropertySettings.GetType() == wrapper.PropertySettings.GetType());
                _globals.Add(wrapper);
            }
        }

        public IEnumerable<PropertySettingsWrapper> GetGlobals(Type settingsType)
        {
            lock (_globals)
            {
                return _globals.Where(w => w.PropertySettings.GetType() == settingsType).ToList();
            }
        }

        /// <summary>The saved default settings of the type, else the type's default values.</summary>
        internal IPropertySettings GetDefault(Type settingsType)
        {
            var saved = GetGlobals(settingsType).FirstOrDefault(w => w.IsDefault);
            if (saved != null)
            {
                return saved.PropertySettings;
            }
            return ((IPropertySettings)Activator.CreateInstance(settingsType)).GetDefaultValues();
        }
    }
}
