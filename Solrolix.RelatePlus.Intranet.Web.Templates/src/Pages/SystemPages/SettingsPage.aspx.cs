/*
 * Writes every property of the current page into a literal as "name: value" lines, each ended by a
 * <br /> break.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Settings;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.SystemPages
{
    public partial class SettingsPage : RelatePlusPageBase<SettingsPageType, GeneralGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (PropertyData property in CurrentPage.Property)
            {
                // Values come from ToString; a null property gives "Name: <br />", and each pass
                // appends to the literal's existing text.
                literalSettings.Text += String.Concat(property.Name, ": ", property.IsNull ? String.Empty : property.Value.ToString(), "<br />");
            }
        }
    }
}
