using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace DorraLor.Core.Net.Ftp
{
    /// <summary>
    /// A client for one FTP server over the framework's FtpWebRequest: lists folders and
    /// downloads files in binary mode, raising TransferInProgress while a download runs. Paths are
    /// taken from the login folder of the server, e.g. "/pub" or "/pub/a.xml".
    /// </summary>
    public class FtpClient
    {
        private const int BufferSize = 32 * 1024;

        private readonly Uri _host;
        private readonly NetworkCredential _credentials;
        private IWebProxy _proxy = WebRequest.DefaultWebProxy;

        /// <summary>Raised after each block of a download, and once before the first one.</summary>
        public event EventHandler<FtpProgressEventArgs> TransferInProgress;

        /// <summary>
        /// Creates a client of the server schemeAndServer (e.g. "ftp://127.0.0.1:21"); an empty
        /// user logs in anonymously.
        /// </summary>
        public FtpClient(string schemeAndServer, string user, string password, string domain)
        {
            _host = new Uri(schemeAndServer);
            if (!String.IsNullOrEmpty(user))
            {
                _credentials = new NetworkCredential(user, password, domain);
            }
        }

        /// <summary>The server, as given to the constructor.</summary>
        public Uri Host
        {
            get { return _host; }
        }

        /// <summary>Proxy of every request; null connects directly.</summary>
        public IWebProxy Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        /// <summary>Names of the entries of a folder.</summary>
        public string[] ListDirectory(string path)
        {
            List<string> names = new List<string>();
            foreach (string line in ReadLines(FolderUri(path), WebRequestMethods.Ftp.ListDirectory))
            {
                names.Add(line);
            }
            return names.ToArray();
        }

        /// <summary>Entries of a folder with their kind, in the order the server lists them.</summary>
        public IEnumerable<FtpFileInfo> ListDirectoryDetail(string path)
        {
            List<FtpFileInfo> entries = new List<FtpFileInfo>();
            foreach (string line in ReadLines(FolderUri(path), WebRequestMethods.Ftp.ListDirectoryDetails))
            {
                FtpFileInfo entry = FtpFileInfo.Parse(path, line);
                if (entry != null) entries.Add(entry);
            }
            return entries;
        }

        /// <summary>
        /// Downloads the remote file into localFile, overwriting it. The size reported is the one
        /// the server announces, else the one its listing of the file gives.
        /// </summary>
        public void Download(string remotePath, string localFile)
        {
            Uri uri = new Uri(_host, remotePath);
            using (FtpWebResponse response = (FtpWebResponse)CreateRequest(uri, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream source = response.GetResponseStream())
            using (FileStream destination = new FileStream(localFile, FileMode.Create, FileAccess.Write))
            {
                long size = response.ContentLength >= 0 ? response.ContentLength : ListedSize(uri);
                long transferred = 0;
                byte[] buffer = new byte[BufferSize];
                int read;

                OnTransferInProgress(size, transferred);
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    destination.Write(buffer, 0, read);
                    transferred += read;
                    OnTransferInProgress(size, transferred);
                }
            }
        }

        private void OnTransferInProgress(long size, long transferred)
        {
            EventHandler<FtpProgressEventArgs> handler = TransferInProgress;
            if (handler != null) handler(this, new FtpProgressEventArgs(size, transferred));
        }

        private long ListedSize(Uri file)
        {
            foreach (string line in ReadLines(file, WebRequestMethods.Ftp.ListDirectoryDetails))
            {
                FtpFileInfo entry = FtpFileInfo.Parse(file.AbsolutePath, line);
                if (entry != null) return entry.Size;
            }
            return -1;
        }

        private Uri FolderUri(string path)
        {
            return new Uri(_host, path.EndsWith("/") ? path : path + "/");
        }

        private List<string> ReadLines(Uri uri, string method)
        {
            List<string> lines = new List<string>();
            using (WebResponse response = CreateRequest(uri, method).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0) lines.Add(line);
                }
            }
            return lines;
        }

        private FtpWebRequest CreateRequest(Uri uri, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.UseBinary = true;
            request.Proxy = _proxy;
            if (_credentials != null) request.Credentials = _credentials;
            return request;
        }
    }
}
