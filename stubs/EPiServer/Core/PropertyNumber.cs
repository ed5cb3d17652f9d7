// Stand-in for the host platform: a whole-number value of a page.
using System;
using System.Globalization;

namespace EPiServer.Core
{
    public class PropertyNumber : PropertyData
    {
        public int Number
        {
            get { return Value == null ? 0 : (int)Value; }
            set { Value = value; }
        }

        public override object Value
        {
            get { return base.Value; }
            set { base.Value = value == null || (value is string && ((string)value).Length == 0) ? null : (object)Convert.ToInt32(value, CultureInfo.InvariantCulture); }
        }
    }
}
