// Stand-in for the host platform: edits a value as text.
using System.Web.UI.WebControls;

namespace EPiServer.Web.PropertyControls
{
    public class PropertyStringControl : PropertyDataControl
    {
        private TextBox _textBox;

        public virtual void CreateEditControls()
        {
            _textBox = new TextBox { ID = "text", Text = PropertyData == null ? string.Empty : PropertyData.ToString() };
            Controls.Add(_textBox);
        }

        public override void ApplyEditChanges()
        {
            if (PropertyData != null && _textBox != null)
            {
                PropertyData.Value = _textBox.Text;
            }
        }

        protected override void CreateChildControls()
        {
            CreateEditControls();
        }
    }
}
