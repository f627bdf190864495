/*
 * Turns the command-line arguments and the hardlock version into one application mode, then shows
 * the first form for that mode and chains further forms each time the main form closes. The
 * constructor fixes _appType and _params, and OnMainFormClosed reads them to pick the next form.
 * Two data sources are created once in the constructor, handed to every WorkerForm in the chain
 * and closed in the finalizer. When no next form is chosen, the base handler runs and the
 * application's message loop ends.
 */
using System;
using System.Windows.Forms;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Device;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.DLKDrv.Exceptions;

namespace DorraLor.DLKDrv.Forms
{
    public class ApplicationFormContext : ApplicationContext
    {
        /// <summary>
        /// Starts as None and stays None when no argument pattern matches, which the constructor
        /// rejects with DriverException.
        /// </summary>
        private readonly ApplicationType _appType;
        /// <summary>
        /// Built from the configuration selected by dataManagerSource; stays null in About mode.
        /// </summary>
        private DLKitDataSource _sourceProvider;
        /// <summary>
        /// Built from the default INI configuration; stays null in About mode.
        /// </summary>
        private DLKitDataSource _dataProvider;
        /// <summary>
        /// Job names or codes for the insert and delete modes, or the list name for the
        /// fitting-category mode; null for Installation, Upgrade and About.
        /// </summary>
        private readonly string[] _params;

        public ApplicationFormContext(JobDataManagerType dataManagerSource, bool fpproHardLock,
                                      AladdinHardLock.FPProVersion fpproHardLockVersion, string[] args)
        {
            // Without an FPPro lock the driver lock type applies; an FPPro lock maps SMFuel and
            // SMGas to FPProStart and any other version to FPPro.
            HardlockType hardLockSource = HardlockType.DLKDriver;

            if (fpproHardLock)
                switch (fpproHardLockVersion)
                {
                    case AladdinHardLock.FPProVersion.FPProSMFuel:
                    case AladdinHardLock.FPProVersion.FPProSMGas:
                        hardLockSource = HardlockType.FPProStart;
                        break;

                    default:
                        hardLockSource = HardlockType.FPPro;
                        break;
                }

            // No arguments gives Upgrade; "-i" gives Installation; "-?" gives About; "-f" alone
            // uses the list name FITTINGCATEGORY. Any other single argument, or more than two
            // arguments, leaves the mode as None.
            switch (args.Length)
            {
                case 0:
                    _appType = ApplicationType.Upgrade;
                    break;
                case 1:
                    switch (args[0])
                    {
                        case "-i":
                            _appType = ApplicationType.Installation;
                            break;
                        case "-?":
                            _appType = ApplicationType.About;
                            break;
                        case "-f":
                            _params = new[] {"FITTINGCATEGORY"};
                            _appType = ApplicationType.InsertJobFittingCategoryList;
                            break;
                    }
                    break;
                case 2:
                    switch (args[0])
                    {
                        case "-f":
                            // An empty list name leaves the mode as None, so the constructor
                            // throws.
                            if (string.IsNullOrEmpty(args[1])) break;

                            _params = new[] { args[1] };
                            _appType = ApplicationType.InsertJobFittingCategoryList;
                            break;
                        case "-a":
                            // Empty entries are dropped, so "J1,,J2" gives ["J1","J2"], while ","
                            // gives no entries and leaves the mode as None.
                            _params = args[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            if (_params.Length <= 0) break;

                            // FPProStart always imports for quality; the other lock types follow
                            // the configured import level, and a level other than Assembly or
                            // Quality leaves the mode as None.
                            switch (hardLockSource)
                            {
                                case HardlockType.DLKDriver:
                                case HardlockType.FPPro:
                                    switch (DLKitIni.Driver.ImportLevel)
                                    {
                                        case JobImportType.Assembly:
                                            _appType = ApplicationType.InsertJobAssembly;
                                            break;

                                        case JobImportType.Quality:
                                            _appType = ApplicationType.InsertJobQuality;
                                            break;
                                    }
                                    break;
                                case HardlockType.FPProStart:
                                    _appType = ApplicationType.InsertJobQuality;
                                    break;
                            }
                            break;
                        case "-d":
                        case "-dF":
                        case "-D":
                        case "-DF":
                            _params = args[1].Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);

                            if (_params.Length <= 0) break;

                            // The lowercase switches delete by name and the uppercase ones by
                            // code; an F suffix selects the full delete rather than the standard
                            // one.
                            switch (args[0])
                            {
                                case "-d":
                                    _appType = ApplicationType.DeleteJobByNameStandard;
                                    break;

                                case "-dF":
                                    _appType = ApplicationType.DeleteJobByNameFull;
                                    break;

                                case "-D":
                                    _appType = ApplicationType.DeleteJobByCodeStandard;
                                    break;

                                case "-DF":
                                    _appType = ApplicationType.DeleteJobByCodeFull;
                                    break;
                            }
                            break;
                    }
                    break;
            }

            if (_appType == ApplicationType.None)
                throw new DriverException();

            // The About box needs no data sources, so the method returns before they are created.
            if (_appType == ApplicationType.About)
            {
                MainForm = new AboutBoxForm(fpproHardLock, fpproHardLockVersion);
                return;
            }

            _sourceProvider = DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(dataManagerSource));
            _dataProvider = DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration());

            // Every job command starts with WaitingVersionForm; when it closes, OnMainFormClosed
            // opens the form that actually runs the command.
            WorkerForm form = null;
            switch (_appType)
            {
                case ApplicationType.Installation:
                case ApplicationType.Upgrade:
                    form = new UpgradeForm();
                    break;
                case ApplicationType.InsertJobFittingCategoryList:
                case ApplicationType.InsertJobQuality:
                case ApplicationType.InsertJobAssembly:
                case ApplicationType.DeleteJobByNameStandard:
                case ApplicationType.DeleteJobByCodeStandard:
                case ApplicationType.DeleteJobByNameFull:
                case ApplicationType.DeleteJobByCodeFull:
                    form = new WaitingVersionForm();
                    break;
            }

            if (form == null) throw new DriverException();

            // Providers are assigned before Show so the form can use them as soon as it starts
            // work.
            form.DataProvider = _dataProvider;
            form.SourceProvider = _sourceProvider;
            MainForm = form;
            MainForm.Show();
        }

        /// <summary>
        /// Closes both providers and swallows any error from Close. The null checks cover About
        /// mode, and they also cover a constructor that threw before creating the providers.
        /// </summary>
        ~ApplicationFormContext()
        {
            try
            {
                if (_sourceProvider != null)
                    _sourceProvider.Close();

                if (_dataProvider != null) 
                    _dataProvider.Close();
            }
            catch
            {
            }
            finally
            {
                _sourceProvider = null;
                _dataProvider = null;
            }
        }

        /// <summary>
        /// Decides which form follows the one that just closed. Making that form the new MainForm
        /// keeps the application running, and falling through to the base handler ends it.
        /// </summary>
        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            try
            {
                // Stays null unless a branch below chooses a successor.
                Form newForm = null;
                // After WaitingVersionForm, only the Installation, InsertJobQuality and
                // InsertJobAssembly modes go on through the chain; in Upgrade mode the application
                // ends when UpgradeForm closes.
                if (sender is WaitingVersionForm)
                {
                    WaitingVersionForm versionForm = sender as WaitingVersionForm;
                    // The command form opens only when the version check reported no error.
                    if (versionForm != null && versionForm.Error == null)
                        switch (_appType)
                        {
                            case ApplicationType.InsertJobFittingCategoryList:
                                // In this mode _params holds exactly one entry, either the list
                                // name from "-f" or the default.
                                newForm = new InsertJobFittingCategoryListForm(_params[0]);
                                break;
                            case ApplicationType.InsertJobQuality:
                                newForm = new InsertJobForm(_params, JobImportType.Quality);
                                break;
                            case ApplicationType.InsertJobAssembly:
                                newForm = new InsertJobForm(_params, JobImportType.Assembly);
                                break;
                            case ApplicationType.DeleteJobByNameStandard:
                                newForm = new DeleteJobForm(_params, DeleteJobForm.InputType.Name, false);
                                break;
                            case ApplicationType.DeleteJobByNameFull:
                                newForm = new DeleteJobForm(_params, DeleteJobForm.InputType.Name, true);
                                break;
                            case ApplicationType.DeleteJobByCodeStandard:
                                newForm = new DeleteJobForm(_params, DeleteJobForm.InputType.Code, false);
                                break;
                            case ApplicationType.DeleteJobByCodeFull:
                                newForm = new DeleteJobForm(_params, DeleteJobForm.InputType.Code, true);
                                break;
                        }
                }
                else if (_appType == ApplicationType.InsertJobQuality ||
                         _appType == ApplicationType.InsertJobAssembly ||
                         _appType == ApplicationType.Installation)
                    if (sender is UpgradeForm)
                    {
                        UpgradeForm upgradeForm = sender as UpgradeForm;
                        // A failed upgrade ends the application instead of importing the fitting
                        // categories.
                        if (upgradeForm != null && upgradeForm.UpgradeSuccess)
                            newForm = new InsertJobFittingCategoryListForm();
                    }
                    else if (sender is InsertJobFittingCategoryListForm)
                    {
                        // The production clean-up step runs only when automatic job deletion is
                        // configured.
                        if (DLKitIni.Driver.AutoJobDeleteEnabled)
                            newForm = new WaitingProductionForm();
                    }
                    else if (sender is InsertJobForm)
                    {
                        InsertJobForm insertForm = sender as InsertJobForm;
                        // The quality step comes first when it is enabled and at least one job was
                        // added; otherwise the chain moves on to the optional production clean-up.
                        if (insertForm != null)
                            if (DLKitIni.Driver.QualityEnabled && insertForm.JobsAdded.Length > 0)
                                newForm = new WaitingQualityForm(insertForm.JobsAdded);
                            else if (DLKitIni.Driver.AutoJobDeleteEnabled)
                                newForm = new WaitingProductionForm();
                    }
                    else if (sender is WaitingQualityForm)
                    {
                        WaitingQualityForm qualityForm = sender as WaitingQualityForm;
                        // The mapper opens only after a check that reported no error and does no
                        // automatic mapping; otherwise the chain moves on to the optional
                        // clean-up.
                        if (qualityForm != null && qualityForm.Error == null && !qualityForm.AutoMapping)
                            newForm = new JobQualityMapperForm(_dataProvider,
                                                               qualityForm.Jobs,
                                                               qualityForm.Plans,
                                                               qualityForm.Phases);
                        else if (DLKitIni.Driver.AutoJobDeleteEnabled)
                            newForm = new WaitingProductionForm();
                    }
                    else if (sender is JobQualityMapperForm)
                    {
                        if (DLKitIni.Driver.AutoJobDeleteEnabled)
                            newForm = new WaitingProductionForm();
                    }
                    else if (sender is WaitingProductionForm)
                    {
                        WaitingProductionForm waitingProductionForm = sender as WaitingProductionForm;
                        // With no overdue production jobs the application ends here.
                        if (waitingProductionForm != null && waitingProductionForm.JobsSelectedCount > 0)
                            newForm = new ProductionForm(waitingProductionForm.JobsSelected);
                    }
                    else if (sender is ProductionForm)
                    {
                        ProductionForm productionForm = sender as ProductionForm;
                        // Jobs are deleted only when the user confirmed with OK and kept at least
                        // one job selected.
                        if (productionForm != null && productionForm.DialogResult == DialogResult.OK)
                        {
                            string[] jobsSelected = productionForm.JobsSelected;
                            if (jobsSelected.Length > 0)
                                newForm = new DeleteJobForm(jobsSelected);
                        }
                    }

                if (newForm != null)
                {
                    // Only WorkerForm subclasses receive the shared providers; any other form
                    // builds its own data from its constructor arguments.
                    if (newForm is WorkerForm)
                    {
                        ((WorkerForm) newForm).SourceProvider = _sourceProvider;
                        ((WorkerForm) newForm).DataProvider = _dataProvider;
                    }

                    // Return skips the base handler, which would otherwise end the application.
                    MainForm = newForm;
                    MainForm.Show();
                    return;
                }
            }
            catch (Exception ex)
            {
                // After the error is shown, control falls through to the base handler, so any
                // exception ends the application.
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
            base.OnMainFormClosed(sender, e);
        }

        /// <summary>
        /// Application mode chosen from the command line; None marks arguments that select no mode.
        /// </summary>
        private enum ApplicationType
        {
            None,
            About,
            Installation,
            Upgrade,
            InsertJobFittingCategoryList,
            InsertJobQuality,
            InsertJobAssembly,
            DeleteJobByNameStandard,
            DeleteJobByCodeStandard,
            DeleteJobByNameFull,
            DeleteJobByCodeFull
        }

        /// <summary>
        /// Licence variant from the hardlock; it decides which import mode "-a" selects.
        /// </summary>
        private enum HardlockType
        {
            DLKDriver,
            FPProStart,
            FPPro
        }
    }
}
