namespace DorraLor.Core.Net.Ftp
{
    /// <summary>
    /// Kind of an entry of an FTP directory listing.
    /// </summary>
    public enum FtpDirectoryEntryType
    {
        File,
        Directory
    }
}
