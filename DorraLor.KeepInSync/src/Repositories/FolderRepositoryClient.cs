/*
 * Serves KeepInSync setup files and application packages from a folder on the file system,
 * combining each repository-relative path with the root folder given at construction. Setup
 * executables are recognised by parsing their file names through the base class, and application
 * descriptors are the top-level "*.kis.xml" files, loaded through ApplicationSetupCollection.
 * DownloadFile copies through Win32 CopyFileEx, and its progress callback forwards byte counts to
 * the base class's RaiseDownloadingFileProgress. That call only updates and raises progress
 * between RaiseDownloadingFilesStart and RaiseDownloadingFilesEnd. The public delete methods prune
 * outdated or failed setups and descriptors directly from the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DorraLor.KeepInSync.Events;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Win32;
using DorraLor.Core.Win32.Enumerations;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Enumerations;

namespace DorraLor.KeepInSync.Repositories
{
    /// <summary>
    /// Client per repository di aggiornamenti di KeepInSync su una cartella di file del sistema file.
    /// </summary>        
    public class FolderRepositoryClient : RepositoryClient
    {
        /// <summary>
        /// Root folder exactly as passed in, and it is not checked here; a null, empty or missing
        /// folder is only reported by Test or TestConnection, while the listing methods let
        /// Directory.GetFiles throw.
        /// </summary>
        private readonly string _repository;


        #region [ Constructor ]

        /// <summary>
        /// Crea un nuovo oggetto FolderRepositoryClient per la gestione del Repository specificato.
        /// </summary>
        /// <param name="folderPath">Cartella di installazione.</param>
        public FolderRepositoryClient(string folderPath)
        {
            FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Information, "Creating FolderRepositoryClient({0})", folderPath);           
            this._repository = folderPath;
        }

        #endregion

        #region [ Procedure non pubbliche ]
        
        /// <summary>
        /// Called by CopyFileEx as the copy advances, with total as the file size and transferred
        /// as the bytes copied so far; the other arguments are ignored.
        /// </summary>
        private CopyProgressResult CopyProgressHandler(long total, long transferred, long streamSize, long StreamByteTrans, uint dwStreamNumber, CopyProgressCallbackReason reason, IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData)
        {
            this.RaiseDownloadingFileProgress(total, transferred);
            // Returning PROGRESS_CONTINUE tells CopyFileEx to go on copying, so this callback does
            // not stop a copy.
            return CopyProgressResult.PROGRESS_CONTINUE;
        }
        
        #endregion
       
        #region [ Protected override ]

        /// <summary>
        /// Restituisce l'elenco di tutte le versioni disponibili di KeepInSync nel repository di installazione.
        /// </summary>
        protected override DorraLor.KeepInSync.Data.ApplicationVersion[] ListKeepInSyncVersions()
        {
            List<ApplicationVersion> list = new List<ApplicationVersion>();
            // Only the top level is scanned, so setups in subfolders are not listed; an empty
            // folder gives an empty array, and the base ExistsKeepInSyncUpgrade then returns
            // false.
            foreach (string fileSetup in Directory.GetFiles(_repository, "*", SearchOption.TopDirectoryOnly))
            {
                FileInfo finfo = new FileInfo(fileSetup);
                ApplicationVersion version = null;
                // Files whose names do not parse as a KeepInSync setup give no version and are
                // skipped.
                if (IsKeepInSyncSetup(finfo.Name, out version))
                {
                    list.Add(version);
                }
            }
            return list.ToArray();
        }


        /// <summary>
        /// Verifica se esiste il file sorgente nel repository di installazione.
        /// </summary>
        /// <param name="filename">Path del file da verificare relativo al repository.</param>
        /// <returns>Indica l'esistenza del file nel repository.</returns>
        protected override bool ExistsFile(string filename)
        {
            // Path.Combine returns filename itself when it is a rooted path, so an absolute name
            // is checked outside the repository.
            return (File.Exists(Path.Combine(_repository, filename)));
        }

        /// <summary>
        /// Effettua il download del file sorgente e metterlo nel file di destinazione.
        /// </summary>
        /// <param name="sourceFile">Path di sorgente del file, relativo al repository.</param>
        /// <param name="destinationFile">Path di destinazione del file, assoluto.</param>
        protected override void DownloadFile(string sourceFile, string destinationFile)
        {
            bool cancel = false;
            // The source is resolved under the root folder and the destination is used as given;
            // each progress step goes through CopyProgressHandler.
            Kernel32.CopyFileEx(Path.Combine(_repository, sourceFile), destinationFile, new CopyProgressRoutine(CopyProgressHandler), IntPtr.Zero, ref cancel, CopyFileFlags.None);
        }

        /// <summary>
        /// Costruisce il percorso relativo al repository di un setup di un'applicazione.
        /// </summary>
        /// <param name="setup">Setup dell'applicazione.</param>
        protected override string BuildApplicationSetupPath(ApplicationSetupEntry setup)
        {
            // The descriptor's relative path is used unchanged, so the same relative path locates
            // the setup both here and under the cache folder in DownloadApplication.
            return setup.LocalRelativeSetupPath;
        }

        /// <summary>
        /// Testa il repository per verificarne le capacità di accesso.
        /// </summary>
        public override void Test()
        {
            // Unlike TestConnection, a null, empty or missing root is reported by throwing
            // DirectoryNotFoundException with a translated message.
            if (String.IsNullOrEmpty(_repository) || !Directory.Exists(_repository))
            {
                throw new System.IO.DirectoryNotFoundException(DorraLor.KeepInSync.Globalization.Translator.TranslateExceptionOnPathNotFound(_repository));
            }
        }

        /// <summary>
        /// Testa il repository per verificarne le capacità di accesso, in caso di errore viene restituito false.
        /// </summary>
        /// <returns>valore boooleano indicante il funzionamento del repository</returns>
        public override bool TestConnection()
        {
            try
            {

                // The same check as Test, but the result is a boolean, and any exception is traced
                // and turned into false.
                if (String.IsNullOrEmpty(_repository) || !Directory.Exists(_repository))
                {
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                DorraLor.Core.Diagnostics.FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Error, ex);
                return false;
            }
        }

        /// <summary>
        /// Restituisce la lista delle applicazioni presenti e disponibili in un repository.
        /// </summary>
        public override ApplicationSetupCollection GetAvailableApplications()
        {
            List<FileInfo> list = new List<FileInfo>();
            // With a three-character extension such as ".xml", Directory.GetFiles also matches
            // longer extensions that start with it, so IsApplicationDescriptor rechecks that each
            // name really ends in ".kis.xml".
            foreach (string descriptorFile in Directory.GetFiles(_repository, "*.kis.xml", SearchOption.TopDirectoryOnly))
            {
                FileInfo finfo = new FileInfo(descriptorFile);
                if (IsApplicationDescriptor(finfo.Name))
                {
                    list.Add(finfo);
                }
            }

            return ApplicationSetupCollection.LoadFromXmlFiles(list);
        }

        #endregion

        #region [ Public ]

        public bool ExistsKeepInSyncWithVersion(ApplicationVersion version)
        {
            FileInfo fileSetup = new FileInfo(Path.Combine(_repository, ConvertKeepInSyncVersionToFilename(version)));
            FileInfo fileChecksum = new FileInfo(Path.Combine(_repository, ConvertKeepInSyncVersionToChecksumFilename(version)));

            // A setup with no ".MD5" file counts as present. When the checksum file exists, its
            // whole text is compared, unchanged, with the Base64 MD5 of the setup file, so any
            // difference in that text makes the result false.
            return fileSetup.Exists && (!fileChecksum.Exists || (IsFileChecksumValid(fileSetup, File.ReadAllText(fileChecksum.FullName))));
        }

        public void DeleteKeepInSyncOlderVersion(ApplicationVersion versionToCheck)
        {
            foreach (string fileSetup in Directory.GetFiles(_repository, "*", SearchOption.TopDirectoryOnly))
            {
                FileInfo fileInfo = new FileInfo(fileSetup);
                ApplicationVersion version = null;
                // Compare below zero means strictly older, so the setup for versionToCheck itself
                // and any newer ones are kept; for example, with 2.1 given, 2.0 is deleted and 2.1
                // stays.
                if (IsKeepInSyncSetup(fileInfo.Name, out version) && ApplicationVersion.Compare(version, versionToCheck) < 0)
                {
                    fileInfo.Delete();
                    // The checksum name is rebuilt from the parsed version and looked up in the
                    // same folder as the deleted setup.
                    FileInfo md5FileInfo = new FileInfo(Path.Combine(fileInfo.DirectoryName, ConvertKeepInSyncVersionToChecksumFilename(version)));
                    if (md5FileInfo.Exists)
                    {
                        md5FileInfo.Delete();
                    }
                }
            }
        }

        public bool ExistsApplication(ApplicationSetupEntry setup)
        {
            // Every step must succeed to return true: the descriptor exists and loads, it
            // describes the same setup, the setup file exists, and its MD5 matches whenever the
            // entry carries a valid checksum.
            FileInfo fileDescriptorInfo = new FileInfo(Path.Combine(_repository, setup.DescriptorFile));
            if (fileDescriptorInfo.Exists)
            {
                ApplicationSetupEntry setupFound = ApplicationSetupEntry.LoadFromXml(fileDescriptorInfo);
                if (setupFound != null)
                {
                    if (setupFound.IsTheSame(setup))
                    {
                        FileInfo fileSetupInfo = new FileInfo(Path.Combine(_repository, setup.LocalRelativeSetupPath));
                        if (fileSetupInfo.Exists)
                        {
                            // An entry without a valid checksum is accepted on the file's
                            // existence alone.
                            if (!setup.IsChecksumValid || (setup.IsChecksumValid && IsFileChecksumValid(fileSetupInfo, setup.Checksum)))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public void DeleteApplicationsOlderVersion(ApplicationUpgradeCollection upgradesToCheck)
        {
            List<FileInfo> list = new List<FileInfo>();
            foreach (string descriptorFile in Directory.GetFiles(_repository, "*.kis.xml", SearchOption.TopDirectoryOnly))
            {
                FileInfo finfo = new FileInfo(descriptorFile);
                if (IsApplicationDescriptor(finfo.Name))
                {
                    list.Add(finfo);
                }
            }

            ApplicationSetupCollection setups = ApplicationSetupCollection.LoadFromXmlFiles(list);
            // Upgrades that are not downloaded are left alone; for downloaded ones, success prunes
            // older setups and failure removes the upgrade's own files.
            foreach (ApplicationUpgradeEntry upgrade in upgradesToCheck)
            {
                if (upgrade.Downloaded)
                {
                    if (!upgrade.IsFailed)
                    {
                        foreach (ApplicationSetupEntry setupOld in setups.FilterByOlderVersion(upgrade))
                        {
                            // Controllo se la versione è ancora necessaria
                            if (!upgradesToCheck.Contains(new ApplicationUpgradeEntry(setupOld)))
                            {
                                string filenameSetup = Path.Combine(_repository, setupOld.LocalRelativeSetupPath);
                                string filenameDescriptor = Path.Combine(_repository, setupOld.DescriptorFile);
                                // Each file is deleted only if present, so a partly removed pair
                                // does not throw.
                                if (File.Exists(filenameSetup))
                                {
                                    File.Delete(filenameSetup);
                                }
                                if (File.Exists(filenameDescriptor))
                                {
                                    File.Delete(filenameDescriptor);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a failed download, the upgrade's own setup and descriptor are
                        // deleted from the repository folder.
                        string filenameSetup = Path.Combine(_repository, upgrade.LocalRelativeSetupPath);
                        string filenameDescriptor = Path.Combine(_repository, upgrade.DescriptorFile);
                        if (File.Exists(filenameSetup))
                        {
                            File.Delete(filenameSetup);
                        }
                        if (File.Exists(filenameDescriptor))
                        {
                            File.Delete(filenameDescriptor);
                        }
                    }
                }
            }
        }

        public void DeleteApplications(ApplicationUpgradeCollection upgradesToDelete)
        {
            foreach (ApplicationUpgradeEntry upgradeEntry in upgradesToDelete)
            {
                FileInfo fileDescriptorInfo = new FileInfo(Path.Combine(_repository, upgradeEntry.DescriptorFile));
                FileInfo fileSetupInfo = new FileInfo(Path.Combine(_repository, upgradeEntry.LocalRelativeSetupPath));

                // The descriptor and the setup are checked separately, so an entry whose files are
                // already gone is skipped without error.
                if (fileDescriptorInfo.Exists)
                {
                    fileDescriptorInfo.Delete();
                }

                if (fileSetupInfo.Exists)
                {
                    fileSetupInfo.Delete();
                }
            }
        }

        public override string ToString()
        {
            // Returns the root folder as given to the constructor, which may be null.
            return _repository;
        } 

        #endregion
    }
}
