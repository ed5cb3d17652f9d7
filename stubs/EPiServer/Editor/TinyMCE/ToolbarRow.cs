// Stand-in for the host platform: one row of editor toolbar buttons.
using System.Collections.Generic;

namespace EPiServer.Editor.TinyMCE
{
    public class ToolbarRow
    {
        public List<string> Buttons { get; set; } = new List<string>();
    }
}
