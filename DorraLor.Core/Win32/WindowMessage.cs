namespace DorraLor.Core.Win32
{
    /// <summary>
    /// A window message with its two parameters, as User32.PostMessage sends it.
    /// </summary>
    public class WindowMessage
    {
        private readonly int _msg;
        private readonly uint _wParam;
        private readonly int _lParam;

        public WindowMessage(int msg, uint wParam, int lParam)
        {
            _msg = msg;
            _wParam = wParam;
            _lParam = lParam;
        }

        public int Msg
        {
            get { return _msg; }
        }

        public uint WParam
        {
            get { return _wParam; }
        }

        public int LParam
        {
            get { return _lParam; }
        }
    }
}
