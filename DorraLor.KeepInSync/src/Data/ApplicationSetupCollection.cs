/*
 * Collects application setup entries loaded from XML files and narrows them into new collections.
 * One filter keeps one entry per application and upgrade path, another keeps the entries that
 * share a name, and a third keeps same-name entries older than a given one. Each filter builds and
 * returns a fresh collection and leaves the source list as it is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DorraLor.Core.Exceptions;

namespace DorraLor.KeepInSync.Data
{
    public class ApplicationSetupCollection : List<ApplicationSetupEntry>
    {
        /// <summary>
        /// Missing files are skipped and null results are dropped, but the first file that fails to
        /// load aborts the whole call with an exception naming that file.
        /// </summary>
        public static ApplicationSetupCollection LoadFromXmlFiles(IEnumerable<FileInfo> fileInfoCollection)
        {
            ApplicationSetupCollection collection = new ApplicationSetupCollection();

            ApplicationSetupEntry application;
            
            foreach (FileInfo fileInfo in fileInfoCollection)
            {
                if (fileInfo.Exists)
                {
                    try
                    {
                        application = ApplicationSetupEntry.LoadFromXml(fileInfo);

                        if (application != null)
                        {
                            collection.Add(application);
                        }
                    }
                    catch (Exception err)
                    {
                        throw new FENLERENException(Globalization.Translator.TranslateExceptionOnXmlFile(fileInfo.FullName), err);
                    }
                }
            }

            return collection;
        }

        /// <summary>
        /// Keeps one entry for each pair of name, compared case-insensitively, and upgradable
        /// version, choosing the highest Version; the kept entry stays at the position where the
        /// pair first appeared.
        /// </summary>
        public ApplicationSetupCollection FilterByVersion()
        {
            ApplicationSetupCollection filteredCollection = new ApplicationSetupCollection();

            int filteredIndex;
            bool newApplicationDetected;

            ApplicationSetupEntry application;
            ApplicationSetupEntry filteredApplication;

            foreach (ApplicationSetupEntry candidate in this)
            {
                filteredIndex = -1;
                newApplicationDetected = true;

                // Example with A 1.0, A 1.2 and A 1.1 sharing one upgradable version: 1.0 is
                // added, 1.2 matches and is greater so it replaces 1.0 at index 0, and 1.1 matches
                // but is not greater so it is dropped.
                for (int sourceIndex = 0; sourceIndex < filteredCollection.Count; sourceIndex++)
                {
                    filteredApplication = filteredCollection[sourceIndex];

                    if ((string.Compare(candidate.Name, filteredApplication.Name, true) == 0) &&
                        (ApplicationVersion.Compare(candidate.UpgradableVersion, filteredApplication.UpgradableVersion) == 0))
                    {
                        if (ApplicationVersion.Compare(candidate.Version, filteredApplication.Version) > 0)
                        {
                            filteredIndex = sourceIndex;
                        }

                        // A match that is not newer, including an equal version, still counts as
                        // known, so the candidate is discarded and the earlier entry wins ties.
                        newApplicationDetected = false;

                        break;
                    }
                }

                if (filteredIndex >= 0)
                {
                    filteredCollection[filteredIndex] = candidate;
                }
                else if (newApplicationDetected)
                {
                    filteredCollection.Add(candidate);
                }
            }

            return filteredCollection;
        }

        public ApplicationSetupCollection FilterByName(ApplicationSetupEntry application)
        {
            ApplicationSetupCollection filteredCollection = new ApplicationSetupCollection();

            foreach (ApplicationSetupEntry candidate in this)
            {
                // HasSameName on each candidate decides what counts as the same name.
                if (candidate.HasSameName(application))
                {
                    filteredCollection.Add(candidate);
                }
            }

            return filteredCollection;
        }

        public ApplicationSetupCollection FilterByOlderVersion(ApplicationSetupEntry application)
        {
            ApplicationSetupCollection filteredCollection = new ApplicationSetupCollection();

            foreach (ApplicationSetupEntry candidate in FilterByName(application))
            {
                // Only strictly lower versions qualify, so an entry whose version equals
                // application's is left out.
                if (ApplicationVersion.Compare(candidate.Version, application.Version) < 0)
                {
                    filteredCollection.Add(candidate);
                }
            }

            return filteredCollection;
        }
    }
}
