using System.Collections.Generic;
using DorraLor.FPQuality.Components;

namespace DorraLor.FPQuality.Collections
{
    /// <summary>
    /// The tabs of a TabStrip found by a search, in strip order.
    /// </summary>
    public class TabStripItemCollection : List<TabStripItem>
    {
    }
}
