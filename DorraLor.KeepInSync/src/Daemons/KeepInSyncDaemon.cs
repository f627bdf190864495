/*
 * Runs a timer-driven background service that decides when to look for application updates, then
 * carries each found upgrade through download, optional copying to a distribution folder, and
 * installation, by reacting to events on EventManager.Manager. A timer tick runs DoWork, which
 * picks the application names due for a check and asks CreateSynchronizer for a synchronizer; only
 * one may exist at a time, guarded by _locked. The synchronizer's thread runs StartSynchronize,
 * which queries the repository and raises either a self-upgrade found event, an
 * application-upgrade found event, or CompleteUpgrade when there is nothing to do. The download,
 * install and complete handlers here react to the later events of those chains, and their failure
 * paths raise CompleteUpgrade, whose handler trims the cache and releases _locked so a later tick
 * can synchronize again. The daemon is a singleton made by Create and reached through Daemon.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using DorraLor.Core;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Diagnostics;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Repositories;
using DorraLor.KeepInSync.Events;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Interfaces;

namespace DorraLor.KeepInSync.Daemons
{
	/// <summary>
	/// Has a private constructor, so instances come only from Create, and the static Daemon
	/// property returns the last one created.
	/// </summary>
	public class KeepInSyncDaemon
	{
		#region Variabili

		/// <summary>
		/// Arguments given to a setup program when installation is configured to run silently;
		/// InstallKeepInSync and InstallApplication both use it.
		/// </summary>
		private const string SilentMode = "/SILENT /SP-";

		/// <summary>
		/// The instance set by Create and returned by Daemon; CreateSynchronizer also locks on it.
		/// </summary>
		private static KeepInSyncDaemon _daemon = null;

		/// <summary>
		/// Per application name, when DoWork last launched a synchronization for it; an application
		/// is checked again only once that timestamp falls on an earlier day. Keys ignore case
		/// under the current culture.
		/// </summary>
		private readonly Dictionary<string, DateTime> _applicationsVerificationTimeStamp = new Dictionary<string, DateTime>(StringComparer.CurrentCultureIgnoreCase);

		/// <summary>
		/// Whether Start has armed the timer, so Start and Stop act only on a change of state and
		/// IsRunning can report it.
		/// </summary>
		private bool _workerTimerRunning = false;
		/// <summary>
		/// Its callback DoWork runs on a thread-pool thread, so ticks can overlap; _workMutex
		/// serializes them.
		/// </summary>
		private readonly System.Threading.Timer _workerTimer = null;
		/// <summary>
		/// Delay before the first tick and interval between ticks, in milliseconds, fixed at
		/// construction from the configuration.
		/// </summary>
		private readonly int _workerTimerDueTime = 0;
		private readonly int _workerTimerPeriodTime = 0;
		/// <summary>
		/// Holds the last search time and the search settings it was built from;
		/// OnConfigurationChanged compares against it to decide whether to reset.
		/// </summary>
		private readonly UpdateSearchRegister _searchRegister = null;

		/// <summary>
		/// Starts signalled so the first DoWork passes; as an AutoResetEvent it lets one tick in
		/// and makes the rest wait until DoWork's finally signals it again.
		/// </summary>
		private readonly AutoResetEvent _workMutex = new AutoResetEvent(true);

		/// <summary>
		/// True from the moment CreateSynchronizer hands out a synchronizer until OnCompleteUpgrade
		/// clears it; while true, new synchronizations are refused.
		/// </summary>
		private bool _locked = false;

		#endregion

		#region Costruttori

		/// <summary>
		/// Reads the search settings and timer periods once from ConfigurationManager and
		/// subscribes to the upgrade events; the timer stays idle until Start. Each Create call
		/// builds a new instance with its own subscriptions.
		/// </summary>
		private KeepInSyncDaemon()
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				_searchRegister = new UpdateSearchRegister
				{
					SearchType = ConfigurationManager.SearchType,
					SearchDailyTime = ConfigurationManager.SearchDailyTime
				};

				// The settings are in seconds; for example a due time of 30 becomes 30000 ms.
				_workerTimerDueTime = ConfigurationManager.SearchDueTime * 1000;
				_workerTimerPeriodTime = ConfigurationManager.SearchPeriodTime * 1000;
				// Infinite due time and period keep the timer from firing until Start calls
				// Change.
				_workerTimer = new System.Threading.Timer(DoWork, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

				EventManager.Manager.ConfigurationChanged += OnConfigurationChanged;

				EventManager.Manager.DownloadKeepInSyncUpgrade += OnDownloadKeepInSyncUpgrade;
				EventManager.Manager.InstallKeepInSyncUpgrade += OnInstallKeepInSyncUpgrade;

				EventManager.Manager.DownloadApplicationUpgrade += OnDownloadApplicationUpgrade;
				EventManager.Manager.InstallApplicationUpgrade += OnInstallApplicationUpgrade;

				// CompleteUpgrade ends every upgrade chain, and its handler is what releases
				// _locked.
				EventManager.Manager.CompleteUpgrade += OnCompleteUpgrade;
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Replaces the singleton with a new instance on each call and, if start is true, arms the
		/// timer at once; otherwise a later configuration change with Enable set starts it.
		/// </summary>
		public static KeepInSyncDaemon Create(bool start)
		{
			_daemon = new KeepInSyncDaemon();
			if (start)
				_daemon.Start();

			return _daemon;
		}

		#endregion

		#region Gestori eventi

		/// <summary>
		/// Applies a new configuration: if the search type or daily time differs from what the
		/// register holds, it stores the new values and resets the register so the next tick counts
		/// as a first search. It then starts or stops the timer according to Enable; Start and Stop
		/// do nothing when already in that state, so timer periods are not changed here.
		/// </summary>
		private void OnConfigurationChanged(object sender, KeepInSyncEventArgs e)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				if (e.Configuration.Search.Type != _searchRegister.SearchType || e.Configuration.Search.Time != _searchRegister.SearchDailyTime)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "UpdateSearchType KeepInSyncDaemon changed from {0}({1}) to {2}({3})",
						_searchRegister.SearchType, _searchRegister.SearchDailyTime, e.Configuration.Search.Type, e.Configuration.Search.Time);

					_searchRegister.SearchType = e.Configuration.Search.Type;
					_searchRegister.SearchDailyTime = e.Configuration.Search.Time;
					// Deferred when a DoWork pass currently holds the register; see
					// UpdateSearchRegister.
					_searchRegister.Reset();
				}

				// Goes through the static Daemon, which is the latest instance created.
				if (e.Configuration.Enable)
					Daemon.Start();
				else
					Daemon.Stop();
			}
			catch (Exception exception)
			{
				// Errors are only traced; the event source does not see them.
				FENLERENTracer.TraceEvent(TraceEventType.Error, exception);
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Fetches a new version of this program: progress events announce a single file, the cache
		/// folder is checked first and the remote repository is used only when the version is not
		/// cached, then the setup is copied to the distribution folder if enabled and
		/// KeepInSyncUpgradeDownloaded is raised. Any failure marks e as cancelled with the error
		/// and raises CompleteUpgrade, which ends the chain and releases the daemon.
		/// </summary>
		private void OnDownloadKeepInSyncUpgrade(object sender, KeepInSyncUpgradeEventArgs e)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloading");
				EventManager.Manager.RaiseDownloading(this, null);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating repository");
				RepositoryClient repository = RepositoryClient.CreateRepository(e.Configuration.Repository);
				FENLERENTracer.TraceEvent(TraceEventType.Information, "Created repository");

				FolderRepositoryClient cacheRepository = null;
				bool existsUpdate = false;

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFilesStart");
				// Counts are 1 because a self-upgrade is one setup file; the matching End calls
				// follow whether it came from the cache or the remote repository.
				repository.RaiseDownloadingFilesStart(1);
				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFileStart");
				repository.RaiseDownloadingFileStart(1);

				// Cache lookup problems are not fatal: the catch below falls back to "not cached"
				// so the remote download still runs.
				if (e.Configuration.Update.Download.EnableCache)
				{
					try
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating cache repository: {0}", Program.ApplicationCacheFolder);
						cacheRepository = RepositoryClient.CreateFolderRepository(Program.ApplicationCacheFolder);
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Created cache repository: {0}", Program.ApplicationCacheFolder);

						FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test cache client");
						cacheRepository.Test();
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test cache client");

						existsUpdate = cacheRepository.ExistsKeepInSyncWithVersion(e.Version);
						if (existsUpdate)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSync {0} already exists in cache repository {1}",
								e.Version, Program.ApplicationCacheFolder);
						}
					}
					catch (Exception exception)
					{
						FENLERENTracer.TraceEvent(TraceEventType.Error, "Error verifying KeepInSync {0} in cache repository {1}",
							e.Version, Program.ApplicationCacheFolder);
						FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

						cacheRepository = null;
						existsUpdate = false;
					}
				}
				// The remote repository is tested only when it is actually needed, unlike the
				// application download path, which tests it first.
				if (!existsUpdate)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test client");
					repository.Test();
					FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test client");

					FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version ({0}) downloading", e.Version);
					repository.DownloadKeepInsync(e.Version);
					FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version ({0}) downloaded", e.Version);
				}
				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFileEnd");
				repository.RaiseDownloadingFileEnd();
				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFilesEnd");
				repository.RaiseDownloadingFilesEnd();

				// DistributeKeepInSync reads the setup from Program.ApplicationCacheFolder; if it
				// is not there the copy throws and the catch below cancels the upgrade.
				if (e.Configuration.Update.Distribution.Enable)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "Distribution enabled in {0}", e.Configuration.Update.Distribution.Repository);

					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDistributing");
					EventManager.Manager.RaiseDistributing(this, null);

					FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version ({0}) distributing", e.Version);
					DistributeKeepInSync(e.Version, e.Configuration.Update.Distribution.Repository);
					FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version ({0}) distributed", e.Version);
				}

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseKeepInSyncUpgradeDownloaded({0})", e.Version);
				// A fresh args object carrying the same configuration and version is raised rather
				// than e.
				EventManager.Manager.RaiseKeepInSyncUpgradeDownloaded(this, new KeepInSyncUpgradeEventArgs(e.Configuration, e.Version));
			}
			catch (Exception exception)
			{
				FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
				// Setting Error and Cancelled on e before raising lets OnCompleteUpgrade and other
				// listeners see why the chain stopped.
				e.Error = exception;
				e.Cancelled = true;
				EventManager.Manager.RaiseCompleteUpgrade(this, e);
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Starts the downloaded setup of this program, then raises CompleteUpgrade at once, since
		/// InstallKeepInSync does not wait for the setup to finish. If configured, Application.Exit
		/// then ends the Windows Forms message loops while the setup process keeps running.
		/// </summary>
		private void OnInstallKeepInSyncUpgrade(object sender, KeepInSyncUpgradeEventArgs e)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseInstalling");
				EventManager.Manager.RaiseInstalling(this, null);
				FENLERENTracer.TraceEvent(TraceEventType.Information, "Installation silent mode enabled: {0}", e.Version, e.Configuration.Update.Installation.Silently);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version ({0}) installing", e.Version);
				InstallKeepInSync(e.Version, e.Configuration.Update.Installation.Silently);
				FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version ({0}) installed", e.Version);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
				// Raised before the optional exit, so the cache cleanup and the _locked release in
				// OnCompleteUpgrade run first.
				EventManager.Manager.RaiseCompleteUpgrade(this, e);

				if (e.Configuration.Update.Installation.ExitApplicationAfterKeepInSyncUpgrade)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "Exit application");
					Application.Exit();
				}
			}
			catch (Exception exception)
			{
				FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
				e.Error = exception;
				e.Cancelled = true;
				EventManager.Manager.RaiseCompleteUpgrade(this, e);
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Downloads each upgrade marked for download, from the cache when already present there,
		/// otherwise from the remote repository, recording on each entry whether it downloaded or
		/// why it failed. A failing entry does not stop the others, while a failure creating or
		/// testing the remote repository marks every entry through SetDownloadError. Entries to
		/// distribute are then copied to the distribution folder and ApplicationUpgradeDownloaded
		/// is raised; with nothing to download the chain ends with a cancelled CompleteUpgrade.
		/// </summary>
		private void OnDownloadApplicationUpgrade(object sender, ApplicationUpgradeEventArgs e)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				ApplicationUpgradeCollection upgradesToDownload = e.Upgrades.FilterToDownload();
				if (upgradesToDownload.Count > 0)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} upgrades to download", upgradesToDownload.Count);

					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloading");
					EventManager.Manager.RaiseDownloading(this, null);

					try
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating repository");
						RepositoryClient repository = RepositoryClient.CreateRepository(e.Configuration.Repository);
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Created repository");

						FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test client");
						// Tested before the loop, so an unreachable repository fails all entries
						// at once in the outer catch.
						repository.Test();
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test client");

						FolderRepositoryClient cacheRepository = null;
						// A cache folder that cannot be created or tested is dropped, and every
						// entry is then fetched remotely.
						if (e.Configuration.Update.Download.EnableCache)
						{
							try
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating cache repository: {0}", Program.ApplicationCacheFolder);
								cacheRepository = RepositoryClient.CreateFolderRepository(Program.ApplicationCacheFolder);
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Created cache repository: {0}", Program.ApplicationCacheFolder);

								FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test cache client");
								cacheRepository.Test();
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test cache client");
							}
							catch (Exception exception)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Error, "Error creating cache repository: {0}", Program.ApplicationCacheFolder);
								FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

								cacheRepository = null;
							}
						}

						FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFilesStart");
						// Progress numbers are 1-based: with 3 entries, a start event carrying 3
						// is followed by file events carrying 1, 2 and 3.
						repository.RaiseDownloadingFilesStart(upgradesToDownload.Count);
						for (Int32 index = 0; index < upgradesToDownload.Count; index++)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFileStart");
							repository.RaiseDownloadingFileStart(index + 1);

							ApplicationUpgradeEntry entry = upgradesToDownload[index];
							Boolean existsUpdate = false;
							if (cacheRepository != null)
							{
								try
								{
									existsUpdate = cacheRepository.ExistsApplication(entry);
									if (existsUpdate)
									{
										FENLERENTracer.TraceEvent(TraceEventType.Warning, "{0} already exists in cache repository {1}",
											entry.ToString(), Program.ApplicationCacheFolder);
									}
								}
								catch (Exception exception)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Error, "Error verifying {0} in cache repository {1}",
										entry.ToString(), Program.ApplicationCacheFolder);
									FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

									existsUpdate = false;
								}
							}

							// Downloaded starts as whether the cache already holds the entry, so a
							// cached entry counts as downloaded without a transfer.
							entry.Downloaded = existsUpdate;
							if (!existsUpdate)
							{
								try
								{
									FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} downloading", entry.ToString());
									repository.DownloadApplication(entry);
									FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} downloaded", entry.ToString());
									entry.Downloaded = true;
								}
								catch (Exception exception)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Error, "Error downloading {0}", entry.ToString());
									FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

									// The error is kept on the entry and the loop moves on to the
									// next one; Downloaded stays false.
									entry.DownloadError = exception;
								}
							}
							FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFileEnd");
							repository.RaiseDownloadingFileEnd();
						}
						FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadingFilesEnd");
						repository.RaiseDownloadingFilesEnd();
					}
					catch (Exception exception)
					{
						FENLERENTracer.TraceEvent(TraceEventType.Error, "Error downloading upgrades");
						FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

						// Reached only when something outside the per-entry catches fails, such as
						// repository creation or its Test; every entry in the subset gets the same
						// error.
						upgradesToDownload.SetDownloadError(exception);
					}

					if (e.Configuration.Update.Distribution.Enable)
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Distribution enabled in {0}", e.Configuration.Update.Distribution.Repository);

						// Filters the entries as the download loop above left them.
						ApplicationUpgradeCollection upgradesToDistribute = upgradesToDownload.FilterToDistribute();
						if (upgradesToDistribute.Count > 0)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} upgrades to distribute", upgradesToDistribute.Count);

							FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDistributing");
							EventManager.Manager.RaiseDistributing(this, null);

							try
							{
								// Each entry has its own try, so one failed copy does not stop the
								// others; the outer catch covers failures of the enumeration
								// itself.
								foreach (ApplicationUpgradeEntry entry in upgradesToDistribute)
								{
									try
									{
										FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} distributing", entry.ToString());
										DistributeApplication(entry, e.Configuration.Update.Distribution.Repository);
										FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} distributed", entry.ToString());
										entry.Distributed = true;
									}
									catch (Exception exception)
									{
										FENLERENTracer.TraceEvent(TraceEventType.Error, "Error distributing {0}", entry.ToString());
										FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

										entry.DistributionError = exception;
									}
								}
							}
							catch (Exception exception)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Error, "Error distributing upgrades");
								FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

								upgradesToDistribute.SetDistributionError(exception);
							}
						}
						else
							FENLERENTracer.TraceEvent(TraceEventType.Information, "No upgrades to distribute");
					}

					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseApplicationUpgradeDownloaded");
					// Passes e.Upgrades, the whole collection from the event, not only the
					// download subset.
					EventManager.Manager.RaiseApplicationUpgradeDownloaded(this, new ApplicationUpgradeEventArgs(e.Configuration, e.Upgrades));
				}
				else
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "No upgrades to download");

					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
					// Marked cancelled so listeners see that the chain ended without work.
					e.Cancelled = true;
					EventManager.Manager.RaiseCompleteUpgrade(this, e);
				}
			}
			catch (Exception exception)
			{
				FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
				e.Error = exception;
				e.Cancelled = true;
				EventManager.Manager.RaiseCompleteUpgrade(this, e);
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Installs each upgrade marked for installation, one after another. Before running a setup
		/// it makes sure none of the entry's listed processes is running, asking listeners through
		/// CloseApplication whether to cancel or close them. After a successful setup it can
		/// restart the processes it found, and after the loop it can reboot. The chain ends with
		/// CompleteUpgrade, cancelled when no entry installed.
		/// </summary>
		private void OnInstallApplicationUpgrade(object sender, ApplicationUpgradeEventArgs e)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				// Counts successful setups; drives both the reboot decision and Cancelled.
				Int32 installed = 0;

				ApplicationUpgradeCollection upgradesToInstall = e.Upgrades.FilterToInstall();
				FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} upgrades to install", upgradesToInstall.Count);

				if (upgradesToInstall.Count > 0)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseInstalling");
					EventManager.Manager.RaiseInstalling(this, null);

					foreach (ApplicationUpgradeEntry entry in upgradesToInstall)
					{
						try
						{
							ApplicationProcessEntry runningProcessEntry;
							Process runninProcess;
							// Names of every process found running for this entry, each once,
							// whether this loop closed it or it ended otherwise; used later for
							// restarting.
							StringCollection processesKilled = new StringCollection();
							bool cancel = false;
							// Rescans the whole process list on each pass. If a listener neither
							// cancels nor asks to kill, the same process is found again and
							// CloseApplication is raised again, so the loop runs until the process
							// is gone or a listener cancels.
							while (ExistsRunningProcess(entry, out runningProcessEntry, out runninProcess))
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} process ({1}) running", entry.Name, runninProcess.ProcessName);
								if (!processesKilled.Contains(runninProcess.ProcessName))
									processesKilled.Add(runninProcess.ProcessName);
								// The configured KillRunningApplication flag is handed to
								// listeners along with the process found; the loop then acts on
								// ToCancel and ToKill as they leave them.
								ApplicationEventArgs ea = new ApplicationEventArgs(entry.Name, entry.Version, runningProcessEntry, e.Configuration.Update.Installation.KillRunningApplication);

								FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCloseApplication");
								EventManager.Manager.RaiseCloseApplication(this, ea);

								if (ea.ToCancel)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Warning, "Application {0} installation cancelled", entry.Name);
									cancel = true;
									// Cancel skips only this entry's setup; the foreach goes on
									// with the next entry.
									break;
								}

								if (ea.ToKill)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Warning, "Application {0} to kill", entry.Name);
									try
									{
										FENLERENTracer.TraceEvent(TraceEventType.Warning, "Closing application {0} process {1}",
											entry.Name, runninProcess.ProcessName);
										// Kill is used only when CloseMainWindow returns false.
										if (!runninProcess.CloseMainWindow())
										{
											FENLERENTracer.TraceEvent(TraceEventType.Warning, "Killing application {0} process {1}",
												entry.Name, runninProcess.ProcessName);
											runninProcess.Kill();
										}
										// Waits up to 10 seconds for the exit and then 2.5 seconds
										// more before the loop rescans; a process that has not
										// ended by then is found and handled again.
										runninProcess.WaitForExit(10000);
										Thread.Sleep(2500);
									}
									catch (Exception exception)
									{
										FENLERENTracer.TraceEvent(TraceEventType.Error, "Error closing application {0} process {1}",
											entry.Name, runningProcessEntry.Name);
										FENLERENTracer.TraceEvent(TraceEventType.Error, exception);
										// A process still running that could not be closed fails this installation;
										// else the loop would find it and ask again forever.
										if (!runninProcess.HasExited)
											throw;
									}
								}
							}
							
							// Reached with cancel false either after all listed processes are gone
							// or when none was running.
							if (!cancel)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} installing", entry.ToString());
								// InstallApplication waits for the setup and throws if the
								// installed version read afterwards does not match, which sends
								// the entry to the catch below with InstallationError set and
								// installed unchanged.
								InstallApplication(entry, e.Configuration.Update.Installation.Silently);
								entry.Installed = true;
								installed++;
								FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} installed", entry.ToString());

								// Restart happens only when the setting is on and at least one
								// process was found before the setup.
								if (e.Configuration.Update.Installation.RestartClosedApplication && processesKilled.Count > 0)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} processes killed to restart", processesKilled.Count);
									try
									{
										ApplicationInstallationEntry applicationInstalled = ApplicationInstallationEntry.LoadFromIniFolderWithName(entry.Name);
										// Processes are restarted only when the installation
										// record now shows exactly the upgraded version; paths
										// come from that record, looked up by the process names
										// seen earlier.
										if (applicationInstalled != null && ApplicationVersion.Compare(applicationInstalled.Version, entry.Version) == 0)
										{
											foreach (String processName in processesKilled)
											{
												ApplicationProcessEntry processEntry = applicationInstalled.Processes[processName];
												if (processEntry != null && processEntry.ExistsFilePath)
													Process.Start(processEntry.FilePath);
											}
										}
									}
									catch (Exception exception)
									{
										// A failed restart is only traced; the entry still counts
										// as installed.
										FENLERENTracer.TraceEvent(TraceEventType.Error, "Errore restarting application {0}", entry.Name);
										FENLERENTracer.TraceEvent(TraceEventType.Error, exception);
									}
								}
							}
						}
						catch (Exception exception)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Error, "Error installing {0}", entry.ToString());
							FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

							entry.InstallationError = exception;
						}
					}
					// A reboot is offered only when at least one setup succeeded, and a
					// RebootSystem listener can veto it through Cancel.
					if (e.Configuration.Update.Installation.RebootSystem && installed > 0)
					{
						RebootEventArgs re = new RebootEventArgs();

						FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseRebootSystem");
						EventManager.Manager.RaiseRebootSystem(this, re);

						if (!re.Cancel)
						{
							// Runs the system shutdown command: /r restarts after the /t delay of
							// 10 seconds, with a reason given by /d.
							ProcessStartInfo startInfo = new ProcessStartInfo("shutdown", "/r /t 10 /d p:4:5");
							startInfo.UseShellExecute = true;
							startInfo.CreateNoWindow = true;
							startInfo.WindowStyle = ProcessWindowStyle.Hidden;
							Process.Start(startInfo);
						}
					}
				}

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
				// For example, with three entries of which one installed, Cancelled is false; if
				// all failed or were cancelled it is true.
				e.Cancelled = installed == 0;
				EventManager.Manager.RaiseCompleteUpgrade(this, e);
			}
			catch (Exception exception)
			{
				FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
				e.Error = exception;
				e.Cancelled = true;
				EventManager.Manager.RaiseCompleteUpgrade(this, e);
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Ends an upgrade chain. For application upgrades it trims the cache, deleting older
		/// versions of the listed upgrades when caching is on and all of them when it is off; for a
		/// self-upgrade it deletes older versions of this program only when caching is on. Cache
		/// errors are traced and do not stop the rest. It then raises UpgradeCompleting, clears
		/// _locked and raises UpgradeCompleted, so listeners of the second event already see Locked
		/// false.
		/// </summary>
		private void OnCompleteUpgrade(object sender, KeepInSyncEventArgs e)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				// e can be null, as StartSynchronize raises it that way when it fails without a
				// configuration; cleanup is then skipped but the lock is still released.
				if (e != null)
				{
					// ApplicationUpgradeEventArgs is tested first; a plain KeepInSyncEventArgs, as
					// raised when there is nothing to do, matches neither branch.
					if (e is ApplicationUpgradeEventArgs)
					{
						ApplicationUpgradeEventArgs aue = e as ApplicationUpgradeEventArgs;
						if (aue != null)
						{
							try
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating cache repository: {0}", Program.ApplicationCacheFolder);
								// Created and tested even when caching is disabled, since the
								// cache is emptied in that case too.
								FolderRepositoryClient cacheRepository = RepositoryClient.CreateFolderRepository(Program.ApplicationCacheFolder);
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Created cache repository: {0}", Program.ApplicationCacheFolder);

								FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test cache client");
								cacheRepository.Test();
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test cache client");

								if (aue.Configuration.Update.Download.EnableCache)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Information, "Upgrades older version deleting");
									cacheRepository.DeleteApplicationsOlderVersion(aue.Upgrades);
									FENLERENTracer.TraceEvent(TraceEventType.Information, "Upgrades older version deleted");
								}
								else
								{
									FENLERENTracer.TraceEvent(TraceEventType.Information, "All upgrades in cache deleting");
									cacheRepository.DeleteApplications(aue.Upgrades);
									FENLERENTracer.TraceEvent(TraceEventType.Information, "All upgrades in cache deleted");
								}
							}
							catch (Exception exception)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Error, "Error deleting upgrades in cache repository {0}", Program.ApplicationCacheFolder);
								FENLERENTracer.TraceEvent(TraceEventType.Error, exception);
							}
						}
					}
					else if (e is KeepInSyncUpgradeEventArgs)
					{
						KeepInSyncUpgradeEventArgs kisue = e as KeepInSyncUpgradeEventArgs;
						if (kisue != null)
						{
							try
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating cache repository: {0}", Program.ApplicationCacheFolder);
								FolderRepositoryClient cacheRepository = RepositoryClient.CreateFolderRepository(Program.ApplicationCacheFolder);
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Created cache repository: {0}", Program.ApplicationCacheFolder);

								FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test cache client");
								cacheRepository.Test();
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test cache client");

								if (kisue.Configuration.Update.Download.EnableCache)
								{
									FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync older version {0} deleting", kisue.Version);
									cacheRepository.DeleteKeepInSyncOlderVersion(kisue.Version);
									FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync older version {0} deleted", kisue.Version);
								}
							}
							catch (Exception exception)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Error, "Error deleting KeepInSync version {0} in cache repository {1}", kisue.Version, Program.ApplicationCacheFolder);
								FENLERENTracer.TraceEvent(TraceEventType.Error, exception);
							}
						}
					}
				}

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseUpgradeCompleting");
				EventManager.Manager.RaiseUpgradeCompleting(this, e);

				// Runs after the UpgradeCompleting listeners, so they still see Locked true.
				_locked = false;

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseUpgradeCompleted");
				EventManager.Manager.RaiseUpgradeCompleted(this, e);
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		#endregion

		#region Metodi

		/// <summary>
		/// Timer callback that runs one search pass. It waits on _workMutex so ticks never overlap,
		/// holds off register resets for the duration, and works on the configuration from
		/// ConfigurationManager.Clone(). Depending on the search type it gathers application names,
		/// keeps those not yet verified today, and launches a synchronization for them through
		/// CreateSynchronizer; a busy daemon makes it return without recording anything. The
		/// finally releases the register and the mutex on every exit, including that early return.
		/// </summary>
		private void DoWork(Object state)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				// Blocks while a previous tick is still inside this method; a slow pass makes
				// later ticks wait here rather than run alongside.
				_workMutex.WaitOne();
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Mutex acquired");

				// From here until UnlockReset, a configuration change only flags a reset instead
				// of clearing LastSearch mid-pass.
				_searchRegister.LockReset();

				KeepInSyncConfigurationSection configuration = ConfigurationManager.Clone();
				// When disabled, nothing is searched and LastSearch is left unchanged.
				if (configuration.Enable)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync enabled with {0} search ({1}) - Download: {2}, Installation: {3}, Distribution: {4}",
						configuration.Search.Type, configuration.Search.Time, configuration.Update.Download.Type, configuration.Update.Installation.Type, configuration.Update.Distribution.Enable);

					// Verifico se è il momento giusto
					DateTime date = DateTime.Now;

					// The one timestamp taken above is used for the time test, the verification
					// stamps and LastSearch, so they all agree.
					if (_searchRegister.IsFirstSearch)
						FENLERENTracer.TraceEvent(TraceEventType.Information, "First search at {0}", date);
					else
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Last search at {0}", _searchRegister.LastSearch);

					StringCollection applications = new StringCollection();
					// SystemStartup: every configured application, but only on the first search
					// after startup or a reset.
					if (configuration.Search.Type == UpdateSearchType.SystemStartup)
					{
						if (_searchRegister.IsFirstSearch)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Information, "SystemStartup searching");
							applications.AddRange(configuration.Application.GetApplications());
						}
					}
					else if (configuration.Search.Type == UpdateSearchType.Daily)
					{
						// Daily: with a search time of 08:00 and a last search yesterday, a tick
						// at 07:30 finds nothing because the time has not passed, yet still stores
						// LastSearch = today 07:30; a tick at 08:05 then passes the third test
						// (07:30 <= 08:00) and searches, and once LastSearch becomes 08:05 no
						// further tick that day qualifies.
						if (_searchRegister.IsFirstSearch || _searchRegister.LastSearch.Date < date.Date || (_searchRegister.LastSearch.Date == date.Date && _searchRegister.LastSearch.TimeOfDay <= configuration.Search.Time))
						{
							if (date.TimeOfDay > configuration.Search.Time)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Daily searching");
								applications.AddRange(configuration.Application.GetApplications());
							}
						}
					}
					else if (configuration.Search.Type == UpdateSearchType.ApplicationStartup)
					{
						if (_searchRegister.IsFirstSearch)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Information, "ApplicationStartup first search");
							applications.AddRange(configuration.Application.GetApplicationsNotInstalled());
						}

						FENLERENTracer.TraceEvent(TraceEventType.Information, "ApplicationStartup processes search");
						ApplicationInstallationCollection installations = configuration.Application.GetApplicationsInstalled();
						foreach (ApplicationInstallationEntry installation in installations)
						{
							ApplicationProcessEntry processFound;
							Process processRunning;
							if (ExistsRunningProcess(installation, out processFound, out processRunning))
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} process ({1}) running", installation.Name, processRunning.ProcessName);

								applications.Add(installation.Name);
							}
						}
					}

					// Names may repeat here; the loop below keeps one of each.
					FENLERENTracer.TraceEvent(TraceEventType.Verbose, "{0} applications to verify", applications.Count);
					StringCollection applicationsToSynchronize = new StringCollection();
					foreach (String application in applications)
					{
						FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Application {0} to verify", application);

						DateTime applicationVerificationTimeStamp = DateTime.MinValue;
						Boolean existsApplicationVerificationTimeStamp = false;
						// Linear, case-insensitive search of the stamps; an application verified
						// on an earlier day, or never, is due.
						foreach (KeyValuePair<String, DateTime> verificationEntry in _applicationsVerificationTimeStamp)
						{
							if (String.Compare(application, verificationEntry.Key, true) == 0)
							{
								existsApplicationVerificationTimeStamp = true;
								applicationVerificationTimeStamp = verificationEntry.Value;
								break;
							}
						}

						Boolean toSynchronize = false;
						if (existsApplicationVerificationTimeStamp)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Application {0} already verified at {1}", application, applicationVerificationTimeStamp);
							// Compares dates only: a stamp from 23:59 yesterday makes the
							// application due at 00:00 today.
							if (applicationVerificationTimeStamp.Date < DateTime.Today)
								toSynchronize = true;
						}
						else
							toSynchronize = true;

						if (toSynchronize)
						{
							if (!applicationsToSynchronize.Contains(application))
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} to synchronize", application);
								applicationsToSynchronize.Add(application);
							}
							else
								FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Application {0} already to synchronize", application);
						}
						else
							FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Application {0} not to synchronize", application);
					}
					FENLERENTracer.TraceEvent(TraceEventType.Verbose, "{0} applications to synchronize", applicationsToSynchronize.Count);

					try
					{
						FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Synchronization starting");
						// These edits go to the section returned by Clone above, which is handed
						// to the synchronizer thread; with ContinueOnFailedTestConnection false, a
						// failed connection test in StartSynchronize stops the run.
						configuration.Application.SynchronizableApplications = applicationsToSynchronize;
						configuration.Repository.ContinueOnFailedTestConnection = false;
						configuration.NotifyError = false;
						IKeepInSyncDaemonSynchronization synchronization = CreateSynchronizer(configuration);
						// Null means another synchronization still holds the daemon; the return
						// skips the stamps and LastSearch, so the same applications are tried
						// again on the next tick.
						if (synchronization == null)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Warning, "Synchronization busy");
							return;
						}
						// Only starts the thread; the stamps below record the launch time, not the
						// outcome, so an application whose check failed is not checked again until
						// the next day.
						synchronization.Start();

						try
						{
							foreach (String application in applicationsToSynchronize)
							{
								Boolean applicationVerificationTimeStampToUpdate = false;
								foreach (String key in _applicationsVerificationTimeStamp.Keys)
								{
									if (String.Compare(application, key, true) == 0)
									{
										applicationVerificationTimeStampToUpdate = true;
										break;
									}
								}

								FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Application {0} synchronized at {1}", application, date);
								// The indexer replaces an entry stored under a different case too,
								// since the dictionary ignores case.
								if (applicationVerificationTimeStampToUpdate)
									_applicationsVerificationTimeStamp[application] = date;
								else
									_applicationsVerificationTimeStamp.Add(application, date);
							}
						}
						catch (Exception ie)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Error, ie);
						}
					}
					finally
					{
						FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Synchronization finished");
					}
					// Stored even when no application qualified, which is what lets the third
					// clause of the daily test work.
					_searchRegister.LastSearch = date;
				}
			}
			catch (Exception exception)
			{
				FENLERENTracer.TraceEvent(TraceEventType.Error, exception);
			}
			finally
			{
				_searchRegister.UnlockReset();
				_workMutex.Set();
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Mutex signaled");

				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Body of the synchronizer thread, given its configuration by
		/// KeepInSyncDaemonSynchronization.Start. It raises StartUpgrade, tests the repository and
		/// first looks for a newer version of this program; if one exists it raises the
		/// self-upgrade events and skips application upgrades. Otherwise it builds an upgrade list,
		/// marks entries to distribute and to install, drops entries needing neither, and raises
		/// the application-upgrade events or ends the chain with CompleteUpgrade. Errors are caught
		/// and reported through CompleteUpgrade.
		/// </summary>
		private void StartSynchronize(object data)
		{
			Boolean synchronize = false;
			// Null when data is not a configuration section; that case still raises StartUpgrade
			// and then CompleteUpgrade.
			KeepInSyncConfigurationSection configuration = data as KeepInSyncConfigurationSection;
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);

				FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseStartUpgrade");
				EventManager.Manager.RaiseStartUpgrade(this, null);

				if (configuration != null)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} applications to synchronize", configuration.Application.CountSynchronizableApplications);
					// With no names to synchronize, synchronize stays false, but the repository is
					// still created and its connection tested, so NotConnected can still be
					// raised.
					if (configuration.Application.CountSynchronizableApplications > 0)
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseConnecting");
						EventManager.Manager.RaiseConnecting(this, null);

						FENLERENTracer.TraceEvent(TraceEventType.Information, "Syncronization enabled");
						synchronize = true;
					}
					else
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Syncronization disabled");

					FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating Repository");
					RepositoryClient repository = RepositoryClient.CreateRepository(configuration.Repository);
					FENLERENTracer.TraceEvent(TraceEventType.Information, "Created Repository");

					FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test connection");
					if (!repository.TestConnection())
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Test connection failed");

						FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseNotConnected");
						EventManager.Manager.RaiseNotConnected(this, new KeepInSyncEventArgs(configuration));
						// Runs started by DoWork have this set to false, so from a timer tick a
						// failed test ends the run.
						if (!configuration.Repository.ContinueOnFailedTestConnection)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Information, "Test connestion failed -> Syncronization disabled");
							synchronize = false;
						}
						else
							FENLERENTracer.TraceEvent(TraceEventType.Information, "Test connestion failed -> Syncronization not disabled");
					}
					else
						FENLERENTracer.TraceEvent(TraceEventType.Warning, "Test connection succeeded");

					if (synchronize)
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test client");
						repository.Test();
						FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test client");

						ApplicationVersion currentVersion = ApplicationVersion.Create(Program.AssemblyVersion);
						ApplicationVersion keepInSyncUpgradeVersion = null;
						// A self-upgrade found here takes priority: the application search below
						// is skipped for this run.
						if (repository.ExistsKeepInSyncUpgrade(currentVersion, out keepInSyncUpgradeVersion))
						{
							FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSync version {0} upgrade version {1} found", currentVersion, keepInSyncUpgradeVersion);

							FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseKeepInSyncUpgradeFoundNotified");
							EventManager.Manager.RaiseKeepInSyncUpgradeFoundNotified(this, new KeepInSyncUpgradeEventArgs(configuration, keepInSyncUpgradeVersion));
							FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseKeepInSyncUpgradeFound");
							EventManager.Manager.RaiseKeepInSyncUpgradeFound(this, new KeepInSyncUpgradeEventArgs(configuration, keepInSyncUpgradeVersion));
						}
						else
						{
							ApplicationInstallationCollection installations = null;
							FolderRepositoryClient repositoryDistribution = null;
							// Installed applications are loaded only for Automatic or Manual
							// installation; for other types installations stays null and no entry
							// is marked to install.
							if (configuration.Update.Installation.Type == UpdateInstallationType.Automatic || configuration.Update.Installation.Type == UpdateInstallationType.Manual)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Installation {0} enabled", configuration.Update.Installation.Type);
								installations = ApplicationInstallationCollection.LoadFromIniFolder();
							}
							if (configuration.Update.Distribution.Enable)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Distribution enabled");

								FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating distribution repository: {0}", configuration.Update.Distribution.Repository);
								// A distribution folder that fails its test throws here and ends
								// the whole run through the catch.
								repositoryDistribution = RepositoryClient.CreateFolderRepository(configuration.Update.Distribution.Repository);
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Created distribution repository: {0}", configuration.Update.Distribution.Repository);

								FENLERENTracer.TraceEvent(TraceEventType.Information, "Start test distribution client");
								repositoryDistribution.Test();
								FENLERENTracer.TraceEvent(TraceEventType.Information, "Finish test distribution client");
							}

							ApplicationUpgradeCollection upgrades = new ApplicationUpgradeCollection();
							ApplicationSetupCollection setups = repository.GetAvailableApplications().FilterByVersion();
							foreach (ApplicationSetupEntry setup in setups)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Available application {0}", setup.ToString());
								if (configuration.Application.SynchronizableApplications != null)
								{
									foreach (String applicationToSynchronize in configuration.Application.SynchronizableApplications)
									{
										if (String.Compare(applicationToSynchronize, setup.Name, true) == 0)
										{
											FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} to download", setup.ToString());
											ApplicationUpgradeEntry upgrade = new ApplicationUpgradeEntry(setup);
											upgrade.ToDownload = true;
											upgrades.Add(upgrade);
										}
									}
								}
							}

							if (repositoryDistribution != null)
							{
								foreach (ApplicationUpgradeEntry upgrade in upgrades)
								{
									// Anything not already in the distribution folder is marked to
									// distribute.
									Boolean existsApplication = repositoryDistribution.ExistsApplication(upgrade);
									if (existsApplication)
									{
										FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} already distributed", upgrade.ToString());
									}
									else
									{
										FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} to distribute", upgrade.ToString());
										upgrade.ToDistribute = true;
									}
								}
							}

							if (installations != null)
							{
								foreach (ApplicationInstallationEntry installation in installations)
								{
									ApplicationUpgradeEntry currentEntry = null;
									foreach (ApplicationUpgradeEntry entry in upgrades)
									{
										// An entry qualifies when it is newer than the installed
										// version and its UpgradableVersion is not above it; among
										// those the newest wins. Installed 1.2 with entries 1.3
										// (upgradable from 1.0) and 2.0 (from 1.5): 2.0 is
										// rejected since 1.2 < 1.5, so 1.3 is installed.
										if (String.Compare(installation.Name, entry.Name, true) == 0
											&& ApplicationVersion.Compare(installation.Version, entry.Version) < 0
											&& ApplicationVersion.Compare(installation.Version, entry.UpgradableVersion) >= 0)
										{
											if (currentEntry == null || ApplicationVersion.Compare(currentEntry.Version, entry.Version) < 0)
												currentEntry = entry;
										}
									}
									if (currentEntry != null)
									{
										FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} to install", currentEntry.ToString());
										currentEntry.ToInstall = true;
										// The entry takes the installed application's process
										// list, which OnInstallApplicationUpgrade later uses to
										// find running processes.
										currentEntry.Processes = installation.Processes;
									}
								}
							}

							upgrades.RemoveAll(new Predicate<ApplicationUpgradeEntry>(IsApplicationUpgradeToRemove));

							FENLERENTracer.TraceEvent(TraceEventType.Verbose, "{0} applications to upgrade", upgrades.Count);
							if (upgrades.Count > 0)
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseApplicationUpgradeFoundNotified");
								EventManager.Manager.RaiseApplicationUpgradeFoundNotified(this, new ApplicationUpgradeEventArgs(configuration, upgrades));
								FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseApplicationUpgradeFound");
								EventManager.Manager.RaiseApplicationUpgradeFound(this, new ApplicationUpgradeEventArgs(configuration, upgrades));
							}
							else
							{
								FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
								EventManager.Manager.RaiseCompleteUpgrade(this, new KeepInSyncEventArgs(configuration, true));
							}
						}
					}
					else
					{
						FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
						EventManager.Manager.RaiseCompleteUpgrade(this, new KeepInSyncEventArgs(configuration, true));
					}
				}
				else
				{
					FENLERENTracer.TraceEvent(TraceEventType.Warning, "Configuration is null");

					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
					EventManager.Manager.RaiseCompleteUpgrade(this, new KeepInSyncEventArgs(true));
				}
			}
			catch (Exception exception)
			{
				// Reports the error through CompleteUpgrade so OnCompleteUpgrade can release the
				// daemon; the nested catch keeps a throwing listener from escaping the thread,
				// where an unhandled exception would end the process.
				try
				{
					FENLERENTracer.TraceEvent(TraceEventType.Error, exception);

					FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
					if (configuration != null)
						EventManager.Manager.RaiseCompleteUpgrade(this, new KeepInSyncEventArgs(configuration, exception, true));
					else
						EventManager.Manager.RaiseCompleteUpgrade(this, null);
				}
				catch (Exception nestedException)
				{
					FENLERENTracer.TraceEvent(TraceEventType.Error, nestedException);
				}
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		public Boolean Locked { get { return _locked; } }

		/// <summary>
		/// Throws FENLERENException until Create has run.
		/// </summary>
		public static KeepInSyncDaemon Daemon
		{
			get
			{
				if (_daemon == null)
				{
					throw new FENLERENException("KeepInSync Daemon not created");
				}
				return _daemon;
			}
		}

		public Boolean IsRunning { get { return _workerTimerRunning; } }

		#endregion

		#region Metodi internal

		/// <summary>
		/// Holds the last search time and lets DoWork defer resets: while locked, Reset only
		/// records that one is wanted, and UnlockReset carries it out. The lock flags and the reset
		/// itself go through _mutex; SearchType and SearchDailyTime are plain fields used for
		/// change detection.
		/// </summary>
		private class UpdateSearchRegister
		{
			private readonly Object _mutex = new Object();

			private Boolean _locked = false;
			private Boolean _toReset = false;
			private DateTime _lastSearch = DateTime.MinValue;
			private UpdateSearchType _searchType = UpdateSearchType.ApplicationStartup;
			/// <summary>
			/// These defaults are replaced by the daemon's constructor before any use.
			/// </summary>
			private TimeSpan _searchDailyTime = TimeSpan.MinValue;

			#region Proprietà

			public DateTime LastSearch
			{
				get { return _lastSearch; }
				set { _lastSearch = value; }
			}

			public Boolean IsFirstSearch
			{
				// DateTime.MinValue means no search yet; Reset restores it, which makes the next
				// DoWork pass a first search.
				get { return _lastSearch == DateTime.MinValue; }
			}

			public UpdateSearchType SearchType
			{
				get { return _searchType; }
				set { _searchType = value; }
			}

			public TimeSpan SearchDailyTime
			{
				get { return _searchDailyTime; }
				set { _searchDailyTime = value; }
			}

			#endregion

			#region Metodi

			/// <summary>
			/// Example: a configuration change arrives mid-pass, so _toReset is set; DoWork then
			/// stores LastSearch, and UnlockReset clears it, so that value is discarded and the
			/// next tick is a first search.
			/// </summary>
			public void Reset()
			{
				lock (_mutex)
				{
					if (_locked)
					{
						_toReset = true;
					}
					else
					{
						_toReset = false;
						_lastSearch = DateTime.MinValue;
					}
				}
			}

			public void LockReset()
			{
				lock (_mutex)
				{
					_locked = true;
				}
			}

			/// <summary>
			/// Calls Reset while _mutex is already held; C# locks are re-entrant on the same
			/// thread, so this does not deadlock, and with _locked now false the reset happens at
			/// once.
			/// </summary>
			public void UnlockReset()
			{
				lock (_mutex)
				{
					_locked = false;
					if (_toReset)
						Reset();
				}
			}

			#endregion
		}

		/// <summary>
		/// Pairs an unstarted thread with the configuration it will receive; Start passes that
		/// configuration as the thread's parameter to StartSynchronize. Start may be called only
		/// once, as a thread cannot be restarted.
		/// </summary>
		private class KeepInSyncDaemonSynchronization : IKeepInSyncDaemonSynchronization
		{
			private readonly Thread _synchronization = null;
			private readonly KeepInSyncConfigurationSection _configuration;

			public KeepInSyncDaemonSynchronization(Thread synchronization, KeepInSyncConfigurationSection configuration)
			{
				_synchronization = synchronization;
				_configuration = configuration;
			}

			public void Start()
			{
				_synchronization.Start(_configuration);
			}
		}

		/// <summary>
		/// Predicate for RemoveAll: keeps entries that are to install or distribute and traces each
		/// one dropped.
		/// </summary>
		private Boolean IsApplicationUpgradeToRemove(ApplicationUpgradeEntry entry)
		{
			if (entry.ToInstall || entry.ToDistribute)
				return false;

			FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} not to upgrade", entry.ToString());
			return true;
		}

		private bool ExistsRunningProcess(ApplicationUpgradeEntry upgrade, out ApplicationProcessEntry processEntry, out Process process)
		{
			return ExistsRunningProcess(upgrade.Processes, out processEntry, out process);
		}

		private bool ExistsRunningProcess(ApplicationInstallationEntry installation, out ApplicationProcessEntry processEntry, out Process process)
		{
			return ExistsRunningProcess(installation.Processes, out processEntry, out process);
		}

		/// <summary>
		/// Takes one snapshot of all processes and returns the first one whose name matches a
		/// listed entry, ignoring case, together with that entry. A null or empty list returns
		/// false with both outputs null; the outer loop runs over processes, so the order of the
		/// system list decides which match is reported.
		/// </summary>
		private bool ExistsRunningProcess(ApplicationProcessCollection processes, out ApplicationProcessEntry processEntry, out Process process)
		{
			processEntry = null;
			process = null;
			if (processes != null && processes.Count > 0)
			{
				Process[] runningProcesses = Process.GetProcesses();
				foreach (Process runningProcess in runningProcesses)
				{
					foreach (ApplicationProcessEntry processEntryFound in processes)
					{
						if (String.Compare(GetProcessName(runningProcess), processEntryFound.Name, true) == 0)
						{
							processEntry = processEntryFound;
							process = runningProcess;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Mono reads a process's name only when asked, so one that has ended since the list was
		/// taken has none (null) instead of the name Windows keeps in the list.
		/// </summary>
		private static String GetProcessName(Process process)
		{
			// String.Compare with a null name never equals a non-null entry name, so a process
			// that has ended is simply skipped.
			try { return process.ProcessName; }
			catch (InvalidOperationException) { return null; }
		}

		/// <summary>
		/// Copies the self-upgrade setup, and its checksum file when present, from the cache folder
		/// into the distribution folder under the same names, overwriting existing files; the
		/// distribution folder itself is not created here.
		/// </summary>
		private void DistributeKeepInSync(ApplicationVersion version, String repository)
		{
			FileInfo file = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, RepositoryClient.ConvertKeepInSyncVersionToFilename(version)));
			FileInfo checksum = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, RepositoryClient.ConvertKeepInSyncVersionToChecksumFilename(version)));
			String destFile = Path.Combine(repository, file.Name);
			String destChecksum = Path.Combine(repository, checksum.Name);
			
			file.CopyTo(destFile, true);
			if (checksum.Exists)
				checksum.CopyTo(destChecksum, true);
		}

		/// <summary>
		/// Copies an application setup from the cache into the distribution folder at the same
		/// relative path, creating subfolders as needed, then calls upgrade.Save with the
		/// distribution folder.
		/// </summary>
		private void DistributeApplication(ApplicationUpgradeEntry upgrade, String repository)
		{
			String pathSetup = upgrade.LocalRelativeSetupPath;
			FileInfo fileSource = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, pathSetup));
			FileInfo fileDest = new FileInfo(Path.Combine(repository, pathSetup));

			if (!Directory.Exists(fileDest.DirectoryName))
				Directory.CreateDirectory(fileDest.DirectoryName);

			fileSource.CopyTo(fileDest.FullName, true);

			upgrade.Save(repository);
		}

		/// <summary>
		/// Launches the cached setup of the given version without waiting for it. UseShellExecute
		/// is needed for the runas verb, which asks Windows to elevate when this process is not
		/// running as administrator.
		/// </summary>
		private void InstallKeepInSync(ApplicationVersion version, Boolean silently)
		{
			FileInfo file = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, RepositoryClient.ConvertKeepInSyncVersionToFilename(version)));

			ProcessStartInfo psi = new ProcessStartInfo(file.FullName);

			if (silently)
				psi.Arguments = SilentMode;

			psi.UseShellExecute = true;

			if (!Program.IsAdministrator)
				psi.Verb = "runas";

			Process.Start(psi);
		}

		/// <summary>
		/// Like InstallKeepInSync, but waits for the setup to exit and then reads the installation
		/// record back. A record with another version throws with a translated message; a missing
		/// record returns null without error.
		/// </summary>
		private ApplicationInstallationEntry InstallApplication(ApplicationUpgradeEntry upgrade, Boolean silently)
		{
			FileInfo file = new FileInfo(Path.Combine(Program.ApplicationCacheFolder, upgrade.LocalRelativeSetupPath));

			ProcessStartInfo psi = new ProcessStartInfo(file.FullName);

			if (silently)
				psi.Arguments = SilentMode;

			psi.UseShellExecute = true;

			if (!Program.IsAdministrator)
				psi.Verb = "runas";

			// Waiting here keeps installations one at a time and lets the version check below see
			// the setup's result.
			using (Process process = Process.Start(psi))
			{
				process.WaitForExit();
			}

			ApplicationInstallationEntry applicationInstalled = ApplicationInstallationEntry.LoadFromIniFolderWithName(upgrade.Name);
			if (applicationInstalled != null && ApplicationVersion.Compare(applicationInstalled.Version, upgrade.Version) != 0)
			{
				throw new FENLERENException(
					Translator.TranslateExceptionOnInstallationFailed(upgrade.Name, applicationInstalled.Version, upgrade.Version));
			}

			return applicationInstalled;
		}

		/// <summary>
		/// Hands out at most one synchronizer at a time: under a lock on the singleton it returns
		/// null while _locked is set, otherwise sets it and returns a wrapper around an unstarted
		/// thread. The caller must call Start; the flag is cleared only by OnCompleteUpgrade, so a
		/// wrapper never started leaves the daemon locked.
		/// </summary>
		public IKeepInSyncDaemonSynchronization CreateSynchronizer(KeepInSyncConfigurationSection configuration)
		{
			try
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose);
				lock (_daemon)
				{
					try
					{
						FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Daemon mutex acquired");
						if (_locked)
						{
							FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Daemon locked");
							return null;
						}

						_locked = true;

						Thread synchronization = new Thread(new ParameterizedThreadStart(StartSynchronize));
						return new KeepInSyncDaemonSynchronization(synchronization, configuration);
					}
					finally
					{
						FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Daemon mutex released");
					}
				}
			}
			finally
			{
				FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
			}
		}

		/// <summary>
		/// Start the timer.
		/// </summary>
		private void Start()
		{
			// Does nothing when already running; otherwise arms the timer with the due time and
			// period fixed at construction.
			if (!_workerTimerRunning)
			{
				_workerTimer.Change(_workerTimerDueTime, _workerTimerPeriodTime);
				_workerTimerRunning = true;
			}
		}

		/// <summary>
		/// Stop the timer.
		/// </summary>
		private void Stop()
		{
			if (_workerTimerRunning)
			{
				// Disarms the timer; a DoWork pass already running is not interrupted.
				_workerTimer.Change(Timeout.Infinite, Timeout.Infinite);
				_workerTimerRunning = false;
			}
		}

		#endregion
	}
}
