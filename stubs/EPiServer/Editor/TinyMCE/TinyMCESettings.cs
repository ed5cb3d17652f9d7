// Stand-in for the host platform: the size and toolbar of the rich-text editor.
using System.Collections.Generic;
using EPiServer.Core.PropertySettings;

namespace EPiServer.Editor.TinyMCE
{
    public class TinyMCESettings : PropertySettingsBase
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public List<ToolbarRow> ToolbarRows { get; private set; } = new List<ToolbarRow>();

        public override IPropertySettings GetDefaultValues()
        {
            var settings = new TinyMCESettings { Width = 500, Height = 300 };
            settings.ToolbarRows.Add(new ToolbarRow { Buttons = new List<string> { "bold", "italic", "underline", "link" } });
            return settings;
        }
    }
}
