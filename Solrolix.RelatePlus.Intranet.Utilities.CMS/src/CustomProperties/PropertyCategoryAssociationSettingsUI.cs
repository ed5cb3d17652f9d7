using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Core.PropertySettings;
using EPiServer.Web.PropertyControls;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    /// <summary>
    /// Editor UI for a <see cref="PropertyCategoryAssociationSettings"/>
    /// </summary>
    public class PropertyCategoryAssociationSettingsUI : PropertySettingsControlBase
    {
        private TextBox _textBoxRoot;

        /// <summary>
        /// Ensures that any controls required for displaying and managing the settings
        /// are added to the <see cref="T:System.Web.UI.Control.Controls"/> collection.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // The ID is set before the label is built so the label's AssociatedControlID can point
            // at this text box.
            _textBoxRoot = new TextBox { ID = "textBoxRoot" };
            
            var catLabel = new Label { Text = "Category Root path", AssociatedControlID = _textBoxRoot.ID };
            
            this.Controls.Add(catLabel);
            this.Controls.Add(_textBoxRoot);
        }

        /// <summary>
        /// Loads the UI with values from the settings object.
        /// </summary>
        /// <param name="settings">Property settings object</param>
        public override void LoadSettingsUI(IPropertySettings settings)
        {
            // Settings can be loaded before CreateChildControls has run, and without this call
            // _textBoxRoot would still be null.
            EnsureChildControls();
            _textBoxRoot.Text = ((PropertyCategoryAssociationSettings)settings).CatagoryRootPath;
        }

        /// <summary>
        /// Updates the settings object with values from the UI.
        /// </summary>
        /// <param name="settings">Property settings object</param>
        public override void UpdateSettings(IPropertySettings settings)
        {
            // Same reason as in LoadSettingsUI. The value is trimmed so stray spaces are not saved
            // into the path used for the category lookup.
            EnsureChildControls();
            ((PropertyCategoryAssociationSettings)settings).CatagoryRootPath = _textBoxRoot.Text.Trim();
        }

    }
}
