/*
 * A repository client that reads versions, application descriptors and setup files from a folder
 * on an FTP server. The constructor turns the given address into an FTP URI, keeps its path as the
 * folder and opens an FtpClient on the scheme-and-server part, forwarding transfer progress to
 * RaiseDownloadingFileProgress. Version listing, existence checks and descriptor downloads each
 * fetch a fresh directory listing of that folder.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.IO;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Net.Ftp;
using DorraLor.Core.Diagnostics;
using KeepInSyncTranslator = DorraLor.KeepInSync.Globalization.Translator;
using DorraLor.Core.Net;
using DorraLor.KeepInSync.Data;

namespace DorraLor.KeepInSync.Repositories
{
    public class WebRepositoryClient : RepositoryClient
    {
        #region Members

        private readonly FtpClient _client = null;
        private String _path = null;

        #endregion

        #region Constructors

        public WebRepositoryClient(String uriString, String username, String password, IWebProxy proxy)
        {
            FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Information, "Creating WebRepositoryClient({0}, {1})", uriString, username);
            Uri uri = null;
            // The prefix used to retry addresses given without a scheme.
            String tmpUriString = Uri.UriSchemeFtp + Uri.SchemeDelimiter;
            if (Uri.IsWellFormedUriString(uriString, UriKind.Absolute))
            {
                uri = new Uri(uriString);
            }
            else
            {
                if (!uriString.StartsWith(tmpUriString))
                {
                    tmpUriString += uriString;
                    if (Uri.IsWellFormedUriString(tmpUriString, UriKind.Absolute))
                    {
                        uri = new Uri(tmpUriString);
                    }
                }
            }
            // Well-formed addresses with another scheme, such as http, are also rejected: the
            // translated FTP URI error is thrown, wrapping a UriFormatException.
            if (uri == null || uri.Scheme != Uri.UriSchemeFtp)
            {
                throw new FENLERENException(KeepInSyncTranslator.TranslateExceptionOnFtpUriFormat(), new UriFormatException(uriString));
            }
            // Only the path is kept for listings. Scheme, host and port go to the FtpClient, and
            // any user info in the address is dropped by GetComponents.
            _path = uri.AbsolutePath;
            _client = new FtpClient(uri.GetComponents(UriComponents.SchemeAndServer, UriFormat.UriEscaped), username, password, String.Empty);
            _client.Proxy = proxy;
            _client.TransferInProgress += OnTransferInProgress;
        }

        #endregion

        #region Event handlers

        void OnTransferInProgress(object sender, FtpProgressEventArgs e)
        {
            RaiseDownloadingFileProgress(e.Size, e.Transferred);
        }

        #endregion

        #region RepositoryClient members

        protected override ApplicationVersion[] ListKeepInSyncVersions()
        {
            List<ApplicationVersion> versions = new List<ApplicationVersion>();

            foreach (FtpFileInfo fileInfo in _client.ListDirectoryDetail(_path))
            {
                ApplicationVersion version = null;
                // Entries that IsKeepInSyncSetup rejects are skipped, so an empty folder, or one
                // without setup files, gives an empty array.
                if (IsKeepInSyncSetup(fileInfo.Name, out version))
                {
                    versions.Add(version);
                }
            }
            return versions.ToArray();
        }
        protected override Boolean ExistsFile(String filename)
        {
            foreach (FtpFileInfo fileInfo in _client.ListDirectoryDetail(_path))
            {
                // Directories are ignored, and the name is compared without case.
                if (fileInfo.Type == FtpDirectoryEntryType.File && String.Compare(fileInfo.Name, filename, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void DownloadFile(String sourceFile, String destinationFile)
        {
            String remoteFile = null;
            // Relative names are joined to the folder with exactly one slash: both /updates and
            // /updates/ give /updates/setup.exe for setup.exe. Names starting with a slash are
            // used as given.
            if (sourceFile.StartsWith("/"))
            {
                remoteFile = sourceFile;
            }
            else
            {
                if (_path.EndsWith("/"))
                {
                    remoteFile = String.Format("{0}{1}", _path, sourceFile);
                }
                else
                {
                    remoteFile = String.Format("{0}/{1}", _path, sourceFile);
                }
            }
            _client.Download(remoteFile, destinationFile);
        }

        protected override String BuildApplicationSetupPath(ApplicationSetupEntry setup)
        {
            return setup.RemoteAbsoluteSetupPath;
        }

        public override void Test()
        {
            // Returns nothing; it either completes or lets the client's listing error propagate.
            _client.ListDirectory(_path);
        }

        public override bool TestConnection()
        {
            try
            {
                // Checks only the local machine's internet state through WinInet, not this server.
                // Any exception is traced and counts as offline.
                return Core.Win32.WinInet.InternetGetConnectedState();
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Error, ex);
                return false;
            }
        }
        public override ApplicationSetupCollection GetAvailableApplications()
        {
            // Each call downloads descriptors into its own fresh, randomly named folder under the
            // temp path.
            String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                List<FileInfo> files = new List<FileInfo>();
                foreach (FtpFileInfo fileInfo in _client.ListDirectoryDetail(_path))
                {
                    if (fileInfo.Type == FtpDirectoryEntryType.File && IsApplicationDescriptor(fileInfo.Name))
                    {
                        String descriptor = Path.Combine(dir, fileInfo.Name);
                        _client.Download(fileInfo.FullName, descriptor);
                        files.Add(new FileInfo(descriptor));
                    }
                }
                // The return value is computed before the finally block runs and deletes the
                // folder.
                return ApplicationSetupCollection.LoadFromXmlFiles(files);
            }
            finally
            {
                try
                {
                    // Cleanup is best effort: a failure to delete the temporary folder is
                    // swallowed, so it cannot replace the result or an exception already in
                    // flight.
                    Directory.Delete(dir, true);
                }
                catch { }
            }
        }
        public override String ToString()
        {
            return _client.Host.OriginalString;
        }
        #endregion

    }
}
