namespace DorraLor.Core.Win32.Enumerations
{
    /// <summary>
    /// Why Kernel32.CopyFileEx calls its CopyProgressRoutine.
    /// </summary>
    public enum CopyProgressCallbackReason : uint
    {
        /// <summary>Another chunk has been written.</summary>
        CALLBACK_CHUNK_FINISHED = 0,
        /// <summary>A stream is about to be copied (the first call of every copy).</summary>
        CALLBACK_STREAM_SWITCH = 1
    }
}
