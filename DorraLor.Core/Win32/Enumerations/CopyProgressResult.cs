namespace DorraLor.Core.Win32.Enumerations
{
    /// <summary>
    /// What a CopyProgressRoutine tells Kernel32.CopyFileEx to do next.
    /// </summary>
    public enum CopyProgressResult : uint
    {
        /// <summary>Go on copying.</summary>
        PROGRESS_CONTINUE = 0,
        /// <summary>Stop and delete the destination file.</summary>
        PROGRESS_CANCEL = 1,
        /// <summary>Stop and leave the part already copied.</summary>
        PROGRESS_STOP = 2,
        /// <summary>Go on copying without calling the routine again.</summary>
        PROGRESS_QUIET = 3
    }
}
