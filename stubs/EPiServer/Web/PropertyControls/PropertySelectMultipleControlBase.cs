// Stand-in for the host platform: edits a value by ticking items of a list; the value holds them comma-separated.
using System;
using System.Linq;
using System.Web.UI.WebControls;

namespace EPiServer.Web.PropertyControls
{
    public abstract class PropertySelectMultipleControlBase : PropertyDataControl
    {
        /// <summary>The list; SetupEditControls fills it and ticks the current values.</summary>
        public CheckBoxList EditControl { get; private set; }

        public override void ApplyEditChanges()
        {
            EnsureChildControls();
            if (PropertyData != null)
            {
                PropertyData.Value = string.Join(",", EditControl.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
            }
        }

        protected override void CreateChildControls()
        {
            EditControl = new CheckBoxList { ID = "select" };
            Controls.Add(EditControl);
            SetupEditControls();
        }

        protected abstract void SetupEditControls();

        /// <summary>True when the value is one of the comma-separated values of PropertyData.</summary>
        protected bool IsValueActive(string value)
        {
            string stored = PropertyData == null ? null : PropertyData.ToString();
            return !string.IsNullOrEmpty(stored) && stored.Split(',').Contains(value, StringComparer.Ordinal);
        }
    }
}
