/*
 * A TinyMCE editor that, after base pre-render, turns off the path bar, forces the default skin
 * and clears the fixed width and height. Setting GlobalSettingsName swaps in the global TinyMCE
 * property settings whose display name matches.
 */
using System.ComponentModel;
using System.Linq;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EPiServer.Core.PropertySettings;
using EPiServer.Editor.TinyMCE;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.WebControls
{
  [DefaultProperty("Text"), ToolboxData("<{0}:RelatePlusEditor runat=server></{0}:RelatePlusEditor>")]
  public class RelatePlusEditor : EPiServer.Editor.TinyMCE.Editor
  {
    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);
      this.InitOptions["theme_advanced_path"] = false;
      this.InitOptions["skin"] = "default";
      // Empty units mean neither dimension is fixed by the control itself.
      this.Width = Unit.Empty;
      this.Height = Unit.Empty;
    }

    private TinyMCESettings GetPropertySettingsByDisplayName(string name)
    {
      var globals = new PropertySettingsRepository().GetGlobals(typeof(TinyMCESettings));
      // No match gives null; two globals with the same display name make SingleOrDefault throw.
      var wrapper = globals.SingleOrDefault(settings => settings.DisplayName == name);
      if(wrapper != null && wrapper.PropertySettings != null)
      {
        return wrapper.PropertySettings as TinyMCESettings;
      }
      else
      {
        return null;
      }
    }

    [ToolboxItem(typeof(string))]
    public string GlobalSettingsName
    {
      set
      {
        // A null or empty name leaves the current settings untouched, while an unmatched name sets
        // PropertySettings to null.
        if (!string.IsNullOrEmpty(value))
        {
          this.PropertySettings = GetPropertySettingsByDisplayName(value);
        }
      }
    }
  }
}
