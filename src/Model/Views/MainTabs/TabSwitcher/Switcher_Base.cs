/*
 * Shared view model logic for a version switcher tab, binding a game folder and an archive file to
 * a SwitcherItem_Base that does the real work. Choosing the archive loads its contents, takes the
 * highest version as the original, and offers the rest as targets. Choosing a target then lists
 * the balance variants found for it. The restore and patch commands run the switch on a
 * BackgroundWorker, show progress on the loading screen, then post a notification and re-read the
 * installed version. Both commands are enabled only after the archive and game folder have passed
 * validation.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Switcher;
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Notification;
using System.ComponentModel;
using static SyriZa.Switcher.SwitcherItem_Base;
using System.Windows.Input;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace SyriZa.Model.Views.MainTabs.TabSwitcher
{
    public abstract class Switcher_Base : OnPropertyChange
    {
        /// <summary>
        /// Highest version found in the loaded archive. It is shown in the restore success message
        /// and is excluded from the targets list.
        /// </summary>
        protected string version_original;

        ObservableCollection<string> _versions;
        
        string _selectedTargetVersion;
        ObservableCollection<ComboBoxItem<VersionType>> _version_types;
        ComboBoxItem<VersionType> _selectedTargetVersionType;
        string _version_current;
        /// <summary>
        /// Archive contents keyed by version string, or null until a valid archive has been loaded.
        /// </summary>
        MPQData mpq_data;
        bool isValid_mpq;
        bool isValid_game;
        protected abstract string tab_type_name { get; }

        public ObservableCollection<string> versions
        {
            get => _versions;
            set
            {
                _versions = value;
                OnPropertyChanged("versions");
            }
        }
        /// <summary>
        /// Each new target rebuilds the variant list and clears the chosen variant, so a variant
        /// from a previous target can never stay selected.
        /// </summary>
        public string selectedTargetVersion
        {
            get => _selectedTargetVersion;
            set
            {
                _selectedTargetVersion = value;
                OnPropertyChanged("selectedTargetVersion");
                List<ComboBoxItem<VersionType>> rr = new List<ComboBoxItem<VersionType>>()
                {
                    new ComboBoxItem<VersionType>("", VersionType.None)
                };
                // A variant is offered when any file path under the target contains its marker,
                // compared case-insensitively. For example, a single path containing "Melee_V1"
                // yields the list [empty, Melee V1].
                if (mpq_data != null && mpq_data?.files?.ContainsKey(selectedTargetVersion) == true)
                {
                    if (mpq_data.files[selectedTargetVersion].Count(c => c.rpath.ToLower().Contains("custom_v0")) > 0) rr.Add(new ComboBoxItem<VersionType>("Custom Balance RoC (Custom V0)", VersionType.Custom_V0));
                    if (mpq_data.files[selectedTargetVersion].Count(c => c.rpath.ToLower().Contains("custom_v1")) > 0) rr.Add(new ComboBoxItem<VersionType>("Custom Balance TFT (Custom V1)", VersionType.Custom_V1));
                    if (mpq_data.files[selectedTargetVersion].Count(c => c.rpath.ToLower().Contains("melee_v0")) > 0) rr.Add(new ComboBoxItem<VersionType>("Melee Balance RoC (Melee V0)", VersionType.Melee_V0));
                    if (mpq_data.files[selectedTargetVersion].Count(c => c.rpath.ToLower().Contains("melee_v1")) > 0) rr.Add(new ComboBoxItem<VersionType>("Melee Balance TFT (Melee V1)", VersionType.Melee_V1));
                }
                version_types = new ObservableCollection<ComboBoxItem<VersionType>>(rr);
                selectedTargetVersionType = null;
            }
        }
        public ObservableCollection<ComboBoxItem<VersionType>> version_types
        {
            get => _version_types;
            set
            {
                _version_types = value;
                OnPropertyChanged("version_types");
            }
        }
        public ComboBoxItem<VersionType> selectedTargetVersionType
        {
            get => _selectedTargetVersionType;
            set
            {
                _selectedTargetVersionType = value;
                OnPropertyChanged("selectedTargetVersionType");
            }
        }
        WatcherBase<object> _gameFolder;
        /// <summary>
        /// Setting the watcher immediately stores and validates its path and reads the installed
        /// version, so subclasses only need to assign it once in their constructor.
        /// </summary>
        public WatcherBase<object> gameFolder
        {
            get => _gameFolder;
            set
            {
                _gameFolder = value;
                savedGameFolder = value?.path;
                SetCurrentVersion(value?.path);
            }
        }
        public FileWatcher mpqFile { get; set; }
        public string version_current
        {
            get => _version_current;
            protected set
            {
                _version_current = value;
                OnPropertyChanged("version_current");
            }
        }

        /// <summary>
        /// Reading and writing go straight to the switcher's settings, which keeps the view model
        /// and SwitcherItem_Base on the same path.
        /// </summary>
        protected string savedGameFolder
        {
            get => switcher.settings.gameFolderPath;
            set
            {
                bool c = switcher.settings.gameFolderPath != value;
                switcher.settings.gameFolderPath = value;
                if (c)
                {
                    GlobalSettings.Instance.local_Switcher.Save();
                }

                // Validation runs on every assignment, even when the path is unchanged, so
                // isValid_game always reflects the current folder.
                isValid_game = switcher.IsValid_game();

                if (isValid_game)
                {
                    // A notification of type none with no text is sent when the folder is valid,
                    // which clears any earlier error.
                    GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.none, null, NotificationItem.DisplayMode.both));
                }
                else
                {
                    // An error is shown only when the path actually changed, so reassigning the
                    // same invalid folder stays silent.
                    if (c) GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, tab_type_name + ": " + Properties.Resources.switcher_check_wrongGameFolder, NotificationItem.DisplayMode.both));
                }
            }
        }
        protected string savedMPQFile
        {
            get => switcher.settings.mpqPath;
            set
            {
                bool c = switcher.settings.mpqPath != value;
                switcher.settings.mpqPath = value;
                if (c) GlobalSettings.Instance.local_Switcher.Save();
            }
        }
        protected SwitcherItem_Base switcher { get; private set; }

        /// <summary>
        /// The archive watcher is created before any subclass sets gameFolder, so archive
        /// validation and version loading happen first.
        /// </summary>
        protected Switcher_Base(SwitcherItem_Base switcher)
        {
            this.switcher = switcher;

            mpqFile = new FileWatcher(Properties.Resources.SelectMPQFile, savedMPQFile, new List<CommonFileDialogFilter>() { new CommonFileDialogFilter("mpq", ".mpq") }, p =>
            {
                mpqChanged(p);
            }, WatcherMode.All, p => mpqChanged(p));
            // Reloads a previously saved archive at startup, as long as its path is not blank.
            if (!string.IsNullOrWhiteSpace(savedMPQFile)) mpqChanged(savedMPQFile);
        }

        protected void SetCurrentVersion(string path)
        {
            version_current = switcher.getVer(path);
        }

        /// <summary>
        /// Stores the path, revalidates it, and rebuilds the version lists from scratch, dropping
        /// any data from the previous archive.
        /// </summary>
        private void mpqChanged(string p)
        {
            savedMPQFile = p;

            isValid_mpq = switcher.IsValid_mpq();
            mpq_data = null;
            versions = new ObservableCollection<string>();

            if (isValid_mpq)
            {

                GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.none, null, NotificationItem.DisplayMode.both));

                if (!string.IsNullOrWhiteSpace(p))
                {
                    mpq_data = switcher.LoadMPQFiles(p);
                    // Keys are sorted as System.Version values, so every key must parse as one.
                    // For example, keys 1.26, 1.31 and 1.29 make 1.31 the original and offer 1.26
                    // and 1.29.
                    var o = mpq_data?.files?.Select(s => s.Key)?.OrderBy(v => new Version(v))?.ToList();
                    version_original = o?.LastOrDefault();

                    if (o != null)
                    {
                        versions = new ObservableCollection<string>(o?.Where(w => w != version_original)?.OrderBy(v => new Version(v)));
                        // This return is the only way to skip the error below.
                        return;
                    }
                }
            }
            {
                GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, tab_type_name + ": " + Properties.Resources.switcher_updateMPQ, NotificationItem.DisplayMode.both));
            }
        }

        public WizardCommand IRestore
        {
            // Each read of the property builds a new command.
            get => new WizardCommand(() =>
            {
                using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
                {
                    // Any exception text is captured here and read in the completion handler to
                    // decide between the error and success notifications.
                    var err = null as string;
                    bw.DoWork += (ss, e) =>
                    {
                        // A null version with type None tells the switcher to restore. Progress
                        // calls are passed through ReportProgress so they reach the UI handler
                        // below.
                        try { switcher.Switch(null, VersionType.None, (v, t) => bw.ReportProgress(v, t), true); }
                        catch (Exception er) { ExceptionFunctions.Catch(er, "IRestore"); err = er.ToString(); }
                    };
                    bw.ProgressChanged += (s, e) => { GlobalSettings.Instance.app.uiControl.setLoadingScreen?.Invoke(true, e.UserState.ToString()); };
                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        if (!string.IsNullOrWhiteSpace(err))
                            GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, err, NotificationItem.DisplayMode.both));
                        else
                            GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.ok, string.Format(Properties.Resources.patched_successfull, version_original), NotificationItem.DisplayMode.both));

                        // The installed version is re-read after success or failure, because a
                        // partial switch may still have changed files.
                        version_current = switcher.getVer(gameFolder.path);
                        GlobalSettings.Instance.app.uiControl.setLoadingScreen?.Invoke(false, null);
                    };
                    bw.RunWorkerAsync();
                }
            }, () => isValid_mpq && isValid_game);
        }

        public WizardCommand IPatchGame
        {
            get => new WizardCommand(() =>
            {
                using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
                {
                    var err = null as string;
                    bw.DoWork += (ss, e) =>
                    {
                        // The target string is parsed as a System.Version, which is why the
                        // can-execute check requires it to be non-blank. A missing variant falls
                        // back to None.
                        try { switcher.Switch(new Version(selectedTargetVersion), selectedTargetVersionType?.value ?? VersionType.None, (v, t) => bw.ReportProgress(v, t), true); }
                        catch (Exception er) { ExceptionFunctions.Catch(er, "IPatchGame"); err = er.ToString(); }
                    };
                    bw.ProgressChanged += (s, e) => { GlobalSettings.Instance.app.uiControl.setLoadingScreen?.Invoke(true, e.UserState.ToString()); };
                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        if (!string.IsNullOrWhiteSpace(err))
                            GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, err, NotificationItem.DisplayMode.both));
                        else
                            GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.ok, string.Format(Properties.Resources.patched_successfull, selectedTargetVersion), NotificationItem.DisplayMode.both));

                        // The installed version is re-read whatever the outcome, and then the
                        // loading screen is hidden.
                        version_current = switcher.getVer(gameFolder.path);
                        GlobalSettings.Instance.app.uiControl.setLoadingScreen?.Invoke(false, null);
                    };
                    bw.RunWorkerAsync();
                }
            }, () => isValid_mpq && isValid_game && !string.IsNullOrWhiteSpace(selectedTargetVersion));
        }
    }
}
