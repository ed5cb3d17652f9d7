// Stand-in for the host platform: one named value of a page.
using System;
using System.Web;

namespace EPiServer.Core
{
    public class PropertyData
    {
        private object _value;

        public string Name { get; set; }

        public virtual object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool IsNull
        {
            get { return Value == null || (Value is string && ((string)Value).Length == 0); }
        }

        /// <summary>
        /// This stub always gives null, unlike the platform's PropertyData, which makes an edit
        /// control for the value.
        /// </summary>
        public virtual IPropertyControl CreatePropertyControl()
        {
            return null;
        }

        /// <summary>The default settings saved for the settings type, else its default values.</summary>
        public PropertySettings.IPropertySettings GetSetting(Type settingsType)
        {
            return new PropertySettings.PropertySettingsRepository().GetDefault(settingsType);
        }

        public virtual string ToWebString()
        {
            return HttpUtility.HtmlEncode(ToString());
        }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }

        internal virtual PropertyData Copy()
        {
            return (PropertyData)MemberwiseClone();
        }
    }
}
