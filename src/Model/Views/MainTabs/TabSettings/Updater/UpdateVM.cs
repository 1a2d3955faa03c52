using static SyriZa.Modules.Module_Provider.Providers.Provider_Update;
using SyriZa.Model.Views.MainTabs.TabSettings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SyriZa.Properties;
using System.Windows;
using SyriZa.Settings.Global;
using SyriZa.Model.Helpers;
using System.Windows.Threading;
using SyriZa.Model.Switcher;
using SyriZa.Model.Views.MainTabs.TabSettings.Updater;
using static SyriZa.Modules.Module_Provider.Providers.Provider_Version;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace SyriZa.Model.Views.MainTabs.TabSettings.Updater
{
    /// <summary>
    /// Settings page for updates. It checks for a newer version on creation, shows the changelog,
    /// and can fetch and apply the update and then restart the app.
    /// </summary>
    public class UpdateVM : OnPropertyChange, ISettingTab
    {
        private ObservableCollection<VersionData> _versions;
        public ObservableCollection<VersionData> versions { get { return _versions; } set { _versions = value; OnPropertyChanged("versions"); } }

        private string _checkResult;
        public string checkResult { get { return _checkResult; } set { _checkResult = value; OnPropertyChanged("checkResult"); } }

        private string _progress;
        public string progress { get { return _progress; } set { _progress = value; OnPropertyChanged("progress"); } }

        private bool _InScanProcess;
        public bool InScanProcess { get { return _InScanProcess; } set { _InScanProcess = value; OnPropertyChanged("InScanProcess"); } }

        /// <summary>
        /// Last version check result. It is null until a check returns one. IManuallyUpdate is
        /// enabled only while it is set.
        /// </summary>
        private UpdateResult res;

        /// <summary>
        /// A new command is built on every get. The InScanProcess test keeps a second check from
        /// starting while one runs.
        /// </summary>
        public WizardCommand ICheckUpdate
        {
            get
            {
                return new WizardCommand(() =>
                {
                    if (!InScanProcess)
                        CheckUpdate();
                });
            }
        }

        private bool _CanUpdate;
        public bool CanUpdate { get { return _CanUpdate; } set { _CanUpdate = value; OnPropertyChanged("CanUpdate"); ; } }
        public bool canAuto
        {
            get
            {
                return GlobalSettings.Instance.autoupdate;
            }
            set
            {
                // The value is written to the startup params, while the getter reads
                // GlobalSettings.Instance.autoupdate.
                RegistryOperations.SetToolStartUpParam(RegistryOperations.StartUpParamType.autoupdate, value == false ? 0 : 1);
                OnPropertyChanged(nameof(canAuto));
            }
        }
        public WizardCommand IUpdate
        {
            get
            {
                return new WizardCommand(() =>
                {
                    // Set before the worker starts so the busy state shows at once. Exceptions are
                    // caught inside DoWork, so the completion handler always clears it.
                    InScanProcess = true;
                    using (BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true })
                    {
                        bw.ProgressChanged += (s, e) =>
                        {
                            // UserState carries the text passed as t to the report callback. The
                            // number is not shown.
                            progress = (string)e.UserState;
                        };
                        bw.DoWork += (s, e) =>
                        {
                            try
                            {
                                Update((v, t) => bw.ReportProgress(v, t));
                            }
                            catch (Exception ex)
                            {
                                Model.Helpers.ExceptionFunctions.Catch(ex, "IUpdate");
                            }
                        };
                        bw.RunWorkerCompleted += (s, e) =>
                        {
                            InScanProcess = false;
                        };
                        bw.RunWorkerAsync();
                    }
                });
            }
        }
        /// <summary>
        /// Maps app files to their SHA-256, keyed by path relative to the app folder. The update
        /// provider then fetches changed files into the temp App folder. The callback copies them
        /// over the app folder, saves app state and restarts.
        /// </summary>
        public static void Update(SetReportProgress report)
        {
            Dictionary<string, string> app_files = new Dictionary<string, string>();
            var found_files = FileDirectoryFunctions.GetFiles(GlobalSettings.currFolder, "*", Delimon.Win32.IO.SearchOption.AllDirectories);
            // Only extensions in app_extentions count, compared lowercased. E.g.
            // currFolder\lib\x.dll gets the key lib\x.dll. If GetFiles returns null, the map stays
            // empty.
            if (found_files != null)
                app_files = found_files.Where(ff => GlobalParams.Instance.app_extentions.Contains(FileDirectoryFunctions.GetExtension(ff)?.ToLower()))
                    .ToDictionary(ff => ff.Replace(GlobalSettings.currFolder, string.Empty).TrimStart('\\'), ff => FileDirectoryFunctions.Get_SHA256(ff));
            // The temp folder is created up front so it can be listed. Files already in it go to
            // the provider as r_files.
            string temp_folder = FileDirectoryFunctions.PathCombine(GlobalSettings.tempDBFolderPath, "App");
            if (!FileDirectoryFunctions.DirectoryExists(temp_folder))
                FileDirectoryFunctions.CreateDirectory(temp_folder);
            var r_files = FileDirectoryFunctions.GetFiles(temp_folder, "*", Delimon.Win32.IO.SearchOption.AllDirectories);
            GlobalSettings.Instance.modules.provider.update.Update(FileType.App, "App", app_files, r_files, temp_folder, report,
                new DUpdateProcess((Dictionary<string, string> files) =>
                {
                    // A null or empty set copies nothing and does not restart.
                    if (files?.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> f in files)
                        {
                            string from_file = f.Key;
                            if (FileDirectoryFunctions.FileExists(from_file))
                            {
                                // Keeps the temp layout: temp_folder\sub\f.dll goes to
                                // currFolder\sub\f.dll. Only the key is used, and a key whose file
                                // is gone is skipped.
                                string file = f.Key.Replace(temp_folder, string.Empty).TrimStart('\\');
                                string to_file = FileDirectoryFunctions.PathCombine(GlobalSettings.currFolder, file);

                                string to_dir = FileDirectoryFunctions.GetDirectoryName(to_file);
                                if (!FileDirectoryFunctions.DirectoryExists(to_dir)) FileDirectoryFunctions.CreateDirectory(to_dir);
                                FileDirectoryFunctions.FileCopy(from_file, to_file);
                            }
                        }
                        // Saved first because the process ends right after. Restart starts a new
                        // instance, and Kill ends this one without the normal shutdown.
                        GlobalSettings.Instance.app?.Save();
                        System.Windows.Forms.Application.Restart();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }));
        }
        public WizardCommand IManuallyUpdate
        {
            get
            {
                return new WizardCommand(
                    () =>
                    {
                        // Passing a link to Process.Start hands it to the shell.
                        if (res != null)
                            System.Diagnostics.Process.Start(res?.link);
                    },
                    () =>
                    {
                        return res != null;
                    }
                );
            }
        }
        /// <summary>
        /// Calls Version_CheckNew on a worker thread. The result is applied in RunWorkerCompleted,
        /// which runs on the UI thread when the worker is started from it.
        /// </summary>
        private void CheckUpdate()
        {
            InScanProcess = true;
            using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
            {
                bw.DoWork += (s, e) =>
                {
                    res = GlobalSettings.Instance.modules.provider.version.Version_CheckNew();
                };
                bw.RunWorkerCompleted += (s, e) =>
                {
                    InScanProcess = false;
                    // Shows the success text only when there is no error and a result came back.
                    // Otherwise it shows the error message, or a generic error if there was none.
                    checkResult = (e.Error == null && res != null) ? Resources.settings_updater_lastVer : e.Error?.Message ?? Resources.error_checking;
                    // The changelog, the update flag and the warn icon are reset first, so a
                    // repeat check with no newer version clears the earlier state.
                    versions = null;
                    CanUpdate = false;
                    GlobalSettings.Instance.app.uiControl.setSettingsWarnIcon?.Invoke(Resources.settings1);
                    // Compared as System.Version, so 1.10 is newer than 1.9, unlike a string
                    // compare. Both strings must parse as versions, or the Version constructor
                    // throws.
                    if (res != null && new Version(res.version) > new Version(GlobalSettings.currentVer))
                    {
                        CanUpdate = true;
                        checkResult = string.Format(Resources.New_ver_warn, res?.version);
                        // Each changelog entry becomes one row, with the key as header and the
                        // value as text.
                        if (res?.changelog != null)
                            versions = new ObservableCollection<VersionData>(res?.changelog?.Select(ss => new VersionData() { header = ss.Key, desc = ss.Value }));

                        GlobalSettings.Instance.app.uiControl.setSettingsWarnIcon?.Invoke(Resources.settings_warn);
                    }
                };
                bw.RunWorkerAsync();
            }
        }
        public UpdateVM()
        {
            CheckUpdate();
        }
    }
    public class VersionData
    {
        public string header { get; set; }
        public string desc { get; set; }
    }
}
