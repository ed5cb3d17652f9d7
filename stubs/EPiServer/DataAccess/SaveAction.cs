// Stand-in for the host platform: what saving a page does.
using System;

namespace EPiServer.DataAccess
{
    [Flags]
    public enum SaveAction
    {
        None = 0,
        Save = 1,
        CheckIn = 2,
        Publish = 4
    }
}
