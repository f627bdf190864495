using System;

namespace DorraLor.Core.Win32.Enumerations
{
    /// <summary>
    /// Options of Kernel32.CopyFileEx.
    /// </summary>
    [Flags]
    public enum CopyFileFlags : uint
    {
        /// <summary>Plain copy, overwriting an existing destination.</summary>
        None = 0
    }
}
