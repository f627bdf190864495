// Stand-in for the enumerations of the third-party library Utils.MessageBoxExLib, written from
// KeepInSync's calls.
namespace Utils.MessageBoxExLib
{
    /// <summary>Icon shown beside the text of a MessageBoxEx.</summary>
    public enum MessageBoxExIcon
    {
        None,
        Question,
        Warning
    }

    /// <summary>What MessageBoxEx.Show returns when its timeout runs out.</summary>
    public enum TimeoutResult
    {
        /// <summary>The string "Timeout".</summary>
        Timeout
    }
}
