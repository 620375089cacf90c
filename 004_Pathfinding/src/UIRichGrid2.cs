using UnityEngine;

/// <summary>
/// The rich grid of the tip windows: its sections are ordered by name ("1Base", "2Attr",
/// "4Skills", ...) and hidden sections take no room, so a tip shrinks to what it shows.
/// </summary>
public class UIRichGrid2 : UIRichGrid
{
    protected override void Init()
    {
        sorting = Sorting.Alphabetic;
        hideInactive = true;
        base.Init();
    }
}
