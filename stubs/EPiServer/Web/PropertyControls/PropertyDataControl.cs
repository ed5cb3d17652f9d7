// Stand-in for the host platform: the base of the controls that edit one value of a page.
using System;
using System.Web.UI;
using EPiServer.Core;

namespace EPiServer.Web.PropertyControls
{
    public abstract class PropertyDataControl : Control, IPropertyControl, INamingContainer
    {
        /// <summary>The value being edited.</summary>
        public PropertyData PropertyData { get; set; }

        /// <summary>The page being edited; null when there is none.</summary>
        public PageData CurrentPage { get; set; }

        /// <summary>Builds the edit controls as soon as the control is in a page, so posted values reach them.</summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        /// <summary>Writes what the edit controls hold back into PropertyData.</summary>
        public abstract void ApplyEditChanges();
    }
}
