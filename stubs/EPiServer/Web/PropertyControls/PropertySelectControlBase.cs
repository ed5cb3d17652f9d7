// Stand-in for the host platform: edits a value by choosing one item of a drop-down list.
using System.Web.UI.WebControls;

namespace EPiServer.Web.PropertyControls
{
    public abstract class PropertySelectControlBase : PropertyDataControl
    {
        /// <summary>The list; SetupEditControls fills it and selects the current value.</summary>
        public DropDownList EditControl { get; private set; }

        public override void ApplyEditChanges()
        {
            EnsureChildControls();
            if (PropertyData != null)
            {
                PropertyData.Value = EditControl.SelectedValue;
            }
        }

        protected override void CreateChildControls()
        {
            EditControl = new DropDownList { ID = "select" };
            Controls.Add(EditControl);
            SetupEditControls();
        }

        protected abstract void SetupEditControls();
    }
}
