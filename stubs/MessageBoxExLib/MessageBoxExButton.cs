// Stand-in for MessageBoxExButton of the third-party library Utils.MessageBoxExLib, written from
// KeepInSync's calls.
namespace Utils.MessageBoxExLib
{
    /// <summary>A button of a MessageBoxEx: its caption and the value Show returns when pressed.</summary>
    public class MessageBoxExButton
    {
        public string Text { get; set; }

        public string Value { get; set; }

        /// <summary>Pressed by Escape or by closing the box.</summary>
        public bool IsCancelButton { get; set; }

        /// <summary>Focused when the box opens and pressed by Enter.</summary>
        public bool IsDefaultButton { get; set; }
    }
}
