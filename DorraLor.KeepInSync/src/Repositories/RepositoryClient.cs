using System;
using System.Text.RegularExpressions;
using System.IO;
using DorraLor.KeepInSync.Events;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Win32;
using DorraLor.Core.Win32.Enumerations;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.Core.Exceptions;
using DorraLor.KeepInSync.Globalization;
using System.Security.Cryptography;

namespace DorraLor.KeepInSync.Repositories
{
    /// <summary>
    /// Classe astratta base per la gestione di un repository di applicazioni KeepInSync
    /// </summary>
    public abstract class RepositoryClient
    {

        private class DownloadingStatus
        {
            private long _filesDownloading = 0;
            private long _fileDownloading = 0;
            private long _fileDownloadingSize = 0;
            private long _fileDownloadingTransferred = 0;

            public long FilesDownloading
            {
                get { return _filesDownloading; }
                set { _filesDownloading = value; }
            }

            public long FileDownloading
            {
                get { return _fileDownloading; }
                set { _fileDownloading = value; }
            }

            public long FileDownloadingSize
            {
                get { return _fileDownloadingSize; }
                set { _fileDownloadingSize = value; }
            }

            public long FileDownloadingTransferred
            {
                get { return _fileDownloadingTransferred; }
                set { _fileDownloadingTransferred = value; }
            }


            public double FileDownloadingProgress
            {
                get
                {
                    if (_fileDownloadingSize > 0 && _fileDownloadingTransferred >= 0)
                    {
                        if (_fileDownloadingTransferred <= _fileDownloadingSize)
                        {
                            return ((double)_fileDownloadingTransferred) / ((double)_fileDownloadingSize);
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public double FilesDownloadingProgress
            {
                get
                {
                    if (_filesDownloading > 0 && _fileDownloading > 0 && _fileDownloading <= _filesDownloading)
                    {
                        return (((double)_fileDownloading-1) + FileDownloadingProgress) / (double)_filesDownloading;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        private const string ApplicationRepositoryPattern = @"^.*\.kis\.xml$";

        private DownloadingStatus  _downloadingStatus = null;        


        #region [ Abstract methods ]

        /// <summary>
        /// Restituisce l'elenco delle risorse utilizzabili per la replica di KeepInSync.
        /// </summary>
        /// <returns>Collezione di rappresentazioni dei dati della risorsa KeepInSync.</returns>
        protected abstract ApplicationVersion[] ListKeepInSyncVersions();        

        /// <summary>
        /// Effettua il download del file sorgente e metterlo nel file di destinazione.
        /// </summary>
        /// <param name="sourceFile">Path di sorgente del file, relativo al repository.</param>
        /// <param name="destinationFile">Path di destinazione del file, assoluto.</param>
        protected abstract void DownloadFile(string sourceFile, string destinationFile);


        /// <summary>
        /// Verifica se esiste il file sorgente nel repository di installazione.
        /// </summary>
        /// <param name="filename">Path del file da verificare relativo al repository.</param>
        /// <returns>Indica l'esistenza del file nel repository.</returns>
        protected abstract bool ExistsFile(string filename);

        /// <summary>
        /// Costruisce il percorso relativo al repository di un setup di un'applicazione.
        /// </summary>
        /// <param name="setup">Setup dell'applicazione.</param>
        protected abstract string BuildApplicationSetupPath(ApplicationSetupEntry setup);

        /// <summary>
        /// Testa il repository per verificarne le capacità di accesso.
        /// </summary>
        public abstract void Test();

        /// <summary>
        /// Testa il repository per verificarne le capacità di accesso, in caso di errore viene restituito false.
        /// </summary>
        /// <returns>valore boooleano indicante il funzionamento del repository</returns>
        public abstract bool TestConnection();

        /// <summary>
        /// Restituisce la lista delle applicazioni presenti e disponibili in un repository.
        /// </summary>
        public abstract ApplicationSetupCollection GetAvailableApplications();

        #endregion

        #region [ Constructor ]

        /// <summary>
        /// Crea un nuovo oggetto RepositoryClient per la gestione del Repository specificato.
        /// </summary>
        protected internal RepositoryClient()
        {           
        }
        
        #endregion

        #region [ Static ]

        /// <summary>
        /// Crea un nuovo istanza di un client di repository di aggiornamenti di KeepInSync
        /// </summary>
        /// <param name="configuration">Configurazione del repository.</param>
        public static RepositoryClient CreateRepository(RepositoryConfigurationElement configuration)
        {
            switch (configuration.Type)
            {
                case UpdateRepositoryType.Folder:
                    return CreateFolderRepository(configuration.Folder.Path);
                case UpdateRepositoryType.Web:
                    return CreateWebRepository(configuration.Web.Host, configuration.Web.Username, configuration.Web.ClearPassword, configuration.Web.Proxy.CreateProxy());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Crea un nuovo istanza di un client di repository gestito con un percorso di file
        /// </summary>
        /// <param name="folderPath">Cartella di installazione.</param>
        public static FolderRepositoryClient CreateFolderRepository(string folderPath)
        {            
            return new FolderRepositoryClient(folderPath);
        }

        /// <summary>
        /// Crea un nuovo istanza di un client di repository di aggiornamenti di KeepInSync
        /// </summary>
        /// <param name="uri">Path radice del repository WebDAV.</param>        
        /// <param name="username">utente di connessione.</param>        
        /// <param name="password">password dell'utente di connessione.</param>        
        /// <param name="proxy">proxy utilizzato per la connessione, può essere null.</param>        
        public static WebRepositoryClient CreateWebRepository(string uri, string username, string password, System.Net.IWebProxy proxy)
        {
            return new WebRepositoryClient(uri, username, password, proxy);
        }

        /// <summary>
        /// Converte la versione data in nome del file relativa all'eseguibile del setup di KeepInSync
        /// </summary>
        /// <param name="version">Versione di KeepInSync.</param>
        public static string ConvertKeepInSyncVersionToFilename(ApplicationVersion version)
        {
            return String.Format("SP KIS V{0}.EXE", version.ToFilename());
        }

        /// <summary>
        /// Converte la versione data in nome del file relativa alla firma del file di setup di KeepInSync
        /// </summary>
        /// <param name="version">Versione di KeepInSync.</param>
        public static string ConvertKeepInSyncVersionToChecksumFilename(ApplicationVersion version)
        {
            return String.Format("SP KIS V{0}.EXE.MD5", version.ToFilename());
        }

        #endregion

        #region [ Eventi ]

        private void RaiseDownloadingFileProgress(double progress)
        {
            FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Information, "RaiseDownloadingProgress");
            EventManager.Manager.RaiseDownloadingProgress(this, new DownloadingProgressEventArgs(progress), false);
        }
        
        #endregion

        #region [ Procedure comuni di utilita' ]

        /// <summary>
        /// Indica se il nome del file indicato indica un pacchetto di setup di KeepInSync.
        /// </summary>
        /// <param name="version">Versione relativa al nome del file indicato.</param>
        protected bool IsKeepInSyncSetup(string filename, out ApplicationVersion version)
        {
            version = ApplicationVersion.CreateFromKeepInSyncFilename(filename);
            if (version == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Indica se il nome del file indicato indica un descrittore di applicazione del repository.
        /// </summary>
        /// <param name="filename">Nome del file da verificare.</param>
        protected bool IsApplicationDescriptor(string filename)
        {
            Regex r = new Regex(ApplicationRepositoryPattern);
            return r.Match(filename).Success;
        }

        /// <summary>
        /// Controlla se il file del repository indicato ha la firma indicata.
        /// </summary>
        /// <param name="fileInfo">File del repository di cui verificare la firma MD5.</param>
        /// <param name="checksum">Firma MD5.</param>
        protected bool IsFileChecksumValid(FileInfo fileInfo, string checksum)
        {
            using (Stream stream = File.OpenRead(fileInfo.FullName))
            {
                try
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        return Convert.ToBase64String(md5.ComputeHash(stream)) == checksum;
                    }
                }
                finally
                {
                    stream.Close();
                }
            }
        }

        #endregion

        #region [ Public ]

        /// <summary>
        /// Ricerca l'ultima versione disponibile di aggiornamento per KeepInSync
        /// </summary>
        /// <param name="currentVersion">Versione attuale di KeepInSync.</param>        
        /// <param name="lastVersion">Rappresentazione dell'ultima versione disponibile per l'aggiornamento di KeepInSync.</param>
        public bool ExistsKeepInSyncUpgrade(ApplicationVersion currentVersion, out ApplicationVersion lastVersion)
        {
            lastVersion = null;
            foreach (ApplicationVersion available in this.ListKeepInSyncVersions())
            {
                if (lastVersion == null || ApplicationVersion.Compare(lastVersion, available) < 0)
                {
                    lastVersion = available;
                }
            }

            if (lastVersion == null
                || ApplicationVersion.Compare(lastVersion, currentVersion) <= 0)
            {
                lastVersion = null;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Esegue l'download di KeepInSync della versione specificata
        /// </summary>
        /// <param name="version">Rappresentazione della versione di KeepInSync da scaricare..</param>        
        public FileInfo DownloadKeepInsync(ApplicationVersion version)
        {            
            string destinationFile = Path.Combine(Program.ApplicationCacheFolder, ConvertKeepInSyncVersionToFilename(version));
            string destinationChecksumFile = Path.Combine(Program.ApplicationCacheFolder, ConvertKeepInSyncVersionToChecksumFilename(version));
            try
            {                    
                DownloadFile(ConvertKeepInSyncVersionToFilename(version), destinationFile);
                FileInfo fileInfo = new FileInfo(destinationFile);

                if (ExistsFile(ConvertKeepInSyncVersionToChecksumFilename(version)))
                {
                    DownloadFile(ConvertKeepInSyncVersionToChecksumFilename(version), destinationChecksumFile);
                    if (!IsFileChecksumValid(fileInfo, File.ReadAllText(destinationChecksumFile)))
                    {
                        throw new FENLERENException(Translator.TranslateExceptionOnChecksum(ConvertKeepInSyncVersionToFilename(version)));
                    }
                }

                return fileInfo;
            }
            catch (Exception ex)
            {
                try
                {
                    if (File.Exists(destinationFile))
                    {
                        File.Delete(destinationFile);
                    }
                }
                catch { }

                try
                {
                    if (File.Exists(destinationChecksumFile))
                    {
                        File.Delete(destinationChecksumFile);
                    }                    
                }
                catch { }

                throw ex;
            }
        }
        
        /// <summary>
        /// Esegue il download di un aggiorneamnto di un'applicazione,
        /// </summary>
        /// <param name="upgrade">Aggiornamento da scaricare.</param>        
        public FileInfo DownloadApplication(ApplicationUpgradeEntry upgrade)
        {
            FileInfo fileInfo = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, upgrade.LocalRelativeSetupPath));
            FileInfo descriptorFile = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, upgrade.DescriptorFile));
            string sourceFile = BuildApplicationSetupPath(upgrade);

            try
            {
                if (!fileInfo.Directory.Exists)
                {
                    fileInfo.Directory.Create();
                }
                DownloadFile(sourceFile, fileInfo.FullName);

                if (upgrade.IsChecksumValid && !IsFileChecksumValid(fileInfo, upgrade.Checksum))
                {
                    throw new FENLERENException(Translator.TranslateExceptionOnChecksum(sourceFile));
                }

                upgrade.Save(Program.ApplicationCacheFolder);
                return fileInfo;
            }
            catch (Exception ex)
            {
                try
                {
                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete();
                    }
                }
                catch { }

                try
                {
                    if (descriptorFile.Exists)
                    {
                        descriptorFile.Delete();
                    }
                }
                catch { }

                throw ex;
            }            
        }

        public void RaiseDownloadingFilesStart(long count)
        {
            _downloadingStatus = new DownloadingStatus();
            _downloadingStatus.FilesDownloading = count;
            _downloadingStatus.FileDownloading = 0;
            _downloadingStatus.FileDownloadingSize = 0;
            _downloadingStatus.FileDownloadingTransferred = 0;
            RaiseDownloadingFileProgress(0);
        }

        public void RaiseDownloadingFileStart(long current)
        {
            if (_downloadingStatus != null)
            {
                _downloadingStatus.FileDownloading = current;
                _downloadingStatus.FileDownloadingSize = 0;
                _downloadingStatus.FileDownloadingTransferred = 0;

                RaiseDownloadingFileProgress(_downloadingStatus.FilesDownloadingProgress);
            }
        }

        public void RaiseDownloadingFileProgress(long size, long transferred)
        {
            if (_downloadingStatus != null)
            {
                _downloadingStatus.FileDownloadingSize = size;
                _downloadingStatus.FileDownloadingTransferred = transferred;

                RaiseDownloadingFileProgress(_downloadingStatus.FilesDownloadingProgress);
            }
        }

        public void RaiseDownloadingFileEnd()
        {
            if (_downloadingStatus != null)
            {
                if (_downloadingStatus.FileDownloadingSize <= 0)
                {
                    _downloadingStatus.FileDownloadingSize = long.MaxValue;
                }
                _downloadingStatus.FileDownloadingTransferred = _downloadingStatus.FileDownloadingSize;
                RaiseDownloadingFileProgress(_downloadingStatus.FilesDownloadingProgress);
            }
        }

        public void RaiseDownloadingFilesEnd()
        {
            if (_downloadingStatus != null)
            {
                this.RaiseDownloadingFileProgress(1);
                _downloadingStatus = null;
            }
        }

        #endregion
    }
}
