namespace DorraLor.KeepInSync.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// List of application or process names; Contains ignores case, like every name comparison.
    /// </summary>
    public class StringCollection : List<string>
    {
        public new bool Contains(string value)
        {
            return FindIndex(s => string.Compare(s, value, true) == 0) >= 0;
        }
    }
}
