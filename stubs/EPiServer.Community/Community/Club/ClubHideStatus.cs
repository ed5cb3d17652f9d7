// Stand-in for the host platform: which clubs a club query returns, by their hidden flag.
using System;

namespace EPiServer.Community.Club
{
    /// <summary>
    /// Two flags: clubs shown in lists and hidden clubs. The other names are synonyms of one of
    /// them, so any union of a shown and a hidden name selects every club.
    /// </summary>
    [Flags]
    public enum ClubHideStatus
    {
        Visible = 1,
        NotHidden = Visible,
        Unhidden = Visible,
        List = Visible,
        View = Visible,
        Manual = Visible,
        Hidden = 2,
        Hide = Hidden,
        Archived = Hidden,
        System = Hidden,
        Both = Visible | Hidden,
        All = Both
    }
}
