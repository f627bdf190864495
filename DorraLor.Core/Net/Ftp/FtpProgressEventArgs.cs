using System;

namespace DorraLor.Core.Net.Ftp
{
    /// <summary>
    /// Progress of an FTP transfer: the file size (-1 when the server does not give it) and the
    /// bytes transferred so far.
    /// </summary>
    public class FtpProgressEventArgs : EventArgs
    {
        private readonly long _size;
        private readonly long _transferred;

        public FtpProgressEventArgs(long size, long transferred)
        {
            _size = size;
            _transferred = transferred;
        }

        public long Size
        {
            get { return _size; }
        }

        public long Transferred
        {
            get { return _transferred; }
        }
    }
}
