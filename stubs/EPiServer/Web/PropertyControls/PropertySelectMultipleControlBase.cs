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
                // The ticks are read from the posted form: the list is built in code on each request.
                var form = Page.Request.Form;
                PropertyData.Value = string.Join(",", EditControl.Items.Cast<ListItem>().Where((item, i) => form[EditControl.UniqueID + IdSeparator + i] != null).Select(item => item.Value));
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
