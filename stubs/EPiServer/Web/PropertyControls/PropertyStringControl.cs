// Stand-in for the host platform: edits a value as text.
using System;
using System.Web.UI.WebControls;
using EPiServer.Core;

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
                // A value of another type than text (a page link, a number, a flag) is read back in that type.
                object old = PropertyData.Value;
                PropertyData.Value = old is PageReference ? (_textBox.Text.Length == 0 ? PageReference.EmptyReference : new PageReference(int.Parse(_textBox.Text)))
                    : old is IConvertible && !(old is string) ? Convert.ChangeType(_textBox.Text, old.GetType()) : _textBox.Text;
            }
        }

        protected override void CreateChildControls()
        {
            CreateEditControls();
        }
    }
}
