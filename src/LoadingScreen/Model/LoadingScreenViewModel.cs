/*
 * Runs the startup screen. Start reads a command verb and a file path, then on a BackgroundWorker
 * creates the working folders, uses a named mutex to detect another running instance, chooses
 * online or local mode and loads settings and databases. When that worker finishes, it opens the
 * main window or the single-replay window, or closes the screen. The replay verbs go through
 * RunReplay, which publishes a version and map choice in replayData. Its callback starts
 * _RunReplay, a second worker that copies the map, switches the game version, converts and runs
 * the replay, then switches back. Both workers report their status text through progress.
 */
using Delimon.Win32.IO;
using SyriZa.Model.DB;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views;
using SyriZa.Model.Views.MainTabs;
using SyriZa.Model.Views.MainTabs.TabSettings.Updater;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.Switcher;
using EvmeRa;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using static SyriZa.Model.Views.MapItem;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Replay = EvmeRa.Model.Data.Replay;

namespace SyriZa.LoadingScreen.Model
{
    public class LoadingScreenVM : OnPropertyChange
    {
        /// <summary>
        /// Named mutex shared across processes. The process that first acquires it counts as the
        /// first instance, and any later process finds it held. Changing the name would let two
        /// processes each believe they are first.
        /// </summary>
        private static readonly Mutex mutex = new Mutex(false, "F030B30B-1F75-4F70-9AFE-61D13D8A6519");

        /// <summary>
        /// Set inside DoWork and read in RunWorkerCompleted to decide which window opens and
        /// whether the screen closes.
        /// </summary>
        private enum StartMode
        {
            None,
            Full,
            Switcher_Full,
            Switcher_Watch,
            LoadFile,
            Tab
        }

        /// <summary>
        /// Delegate that dismisses the loading screen. It may be null, so every call to it goes
        /// through ?.Invoke.
        /// </summary>
        private DoSmth close;

        public string currVersion => "v" + GlobalSettings.currentVer;

        /// <summary>
        /// Under a ClickOnce network deployment this reports the deployment version, and otherwise
        /// the executing assembly's version.
        /// </summary>
        public string app_ver => !ApplicationDeployment.IsNetworkDeployed
                    ? Assembly.GetExecutingAssembly().GetName().Version.ToString()
                    : ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();

        private string _progress;
        /// <summary>
        /// Written by the ProgressChanged handlers of both workers from each report's UserState. It
        /// raises change notification so the bound status text updates.
        /// </summary>
        public string progress { get { return _progress; } set { _progress = value; OnPropertyChanged(nameof(progress)); } }

        public ReplayDataVM _replayData;
        /// <summary>
        /// Non-null only while a version and map choice can be shown. Its own dismiss callback sets
        /// it back to null, and Start's completion handler checks canShow to keep the screen open.
        /// </summary>
        public ReplayDataVM replayData { get { return _replayData; } set { _replayData = value; OnPropertyChanged(nameof(replayData)); } }

        public LoadingScreenVM(DoSmth close)
        {
            this.close = close;
        }

        public void Start(string command, string filePath)
        {
            Temp_Delete.Instance.Clear();

            if (!string.IsNullOrWhiteSpace(command))
            {
                // The verb is lowercased so the switch below matches regardless of case. A null or
                // blank command skips this and falls to the default case.
                command = command.ToLower();
                Logging.Write(Logging.LogType.Debug, $"{command} - {filePath}");
            }

            // These locals are captured by the worker delegates. DoWork writes them, and
            // RunWorkerCompleted reads them only after DoWork has ended.
            using (var bw = new BackgroundWorker() { WorkerReportsProgress = true })
            {
                bool canBeStarted = false;
                var mode = StartMode.None;
                var tab = MainTabItem.MainTabType.NONE;
                string error = string.Empty;

                bw.DoWork += delegate
                {
                    try
                    {
                        bw.ReportProgress(0, Resources.proc_prepare_params);

                        // The Temp and Partial folders under the user's Documents\SyriZa folder
                        // are created before any data is loaded.
                        var path = FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"SyriZa\Temp");
                        if (!FileDirectoryFunctions.DirectoryExists(path))
                            FileDirectoryFunctions.CreateDirectory(path);

                        path = FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"SyriZa\Partial");
                        if (!FileDirectoryFunctions.DirectoryExists(path))
                            FileDirectoryFunctions.CreateDirectory(path);

                        GlobalSettings.Instance.alreadyRun = false;
                        try
                        {
                            // A zero timeout makes WaitOne return at once. It returns true when
                            // this process now owns the mutex, so alreadyRun becomes false.
                            GlobalSettings.Instance.alreadyRun = !mutex.WaitOne(TimeSpan.Zero, true);
                        }
                        catch (Exception)
                        {
                            // Any failure of the wait is treated as if another instance were
                            // running.
                            GlobalSettings.Instance.alreadyRun = true;
                        }

                        // Local is the default. Only the non-replay verbs call SetMode, which may
                        // raise it to Full, so the replay verbs always stay Local.
                        GlobalSettings.Instance.app_mode = GlobalSettings.Mode.Local;

                        // Worked example: "-run" with an existing file loads watch-only data, then
                        // calls RunReplay with openSettings false and needSwitch true, and sets
                        // mode to Switcher_Full. "-proxy" differs only in openSettings true.
                        // "-runnoswitch" passes false for both and sets Switcher_Watch.
                        switch (command)
                        {
                            case "-proxy":
                                if (!FileDirectoryFunctions.FileExists(filePath))
                                    throw new Exception($"File is not found: {filePath}");

                                // openSettings true means that if switcher parameters are missing,
                                // _RunReplay restarts the app with "-tab" on this file.
                                LoadData((v, t) => bw.ReportProgress(v, t), true);
                                RunReplay((v, t) => bw.ReportProgress(v, t), filePath, true, true);
                                mode = StartMode.Switcher_Full;
                                break;

                            case "-run":
                                if (!FileDirectoryFunctions.FileExists(filePath))
                                    throw new Exception($"File is not found: {filePath}");

                                LoadData((v, t) => bw.ReportProgress(v, t), true);
                                RunReplay((v, t) => bw.ReportProgress(v, t), filePath, false, true);
                                mode = StartMode.Switcher_Full;
                                break;

                            case "-runnoswitch":
                                if (!FileDirectoryFunctions.FileExists(filePath))
                                    throw new Exception($"File is not found: {filePath}");

                                LoadData((v, t) => bw.ReportProgress(v, t), true);
                                RunReplay((v, t) => bw.ReportProgress(v, t), filePath, false, false);
                                mode = StartMode.Switcher_Watch;
                                break;

                            case "-tab":
                                if (!FileDirectoryFunctions.FileExists(filePath))
                                    throw new Exception($"File is not found: {filePath}");

                                // "-tab" checks the connection, loads full data, and opens
                                // MainWindow on the SWITCHER tab with this file.
                                SetMode();
                                LoadData((v, t) => bw.ReportProgress(v, t), false);
                                tab = MainTabItem.MainTabType.SWITCHER;
                                mode = StartMode.Full;
                                break;

                            case "-loadfile":
                                if (!FileDirectoryFunctions.FileExists(filePath))
                                    throw new Exception($"File is not found: {filePath}");

                                SetMode();
                                LoadData((v, t) => bw.ReportProgress(v, t), false);
                                mode = StartMode.LoadFile;
                                break;

                            default:
                                SetMode();
                                // Auto-update runs only on the default path, and only when the
                                // connection check gave Full mode and the setting is on. It runs
                                // before the data is loaded.
                                if (GlobalSettings.Instance.app_mode == GlobalSettings.Mode.Full && GlobalSettings.Instance.autoupdate)
                                    UpdateVM.Update((v, t) => bw.ReportProgress(v, t));

                                LoadData((v, t) => bw.ReportProgress(v, t), false);
                                mode = StartMode.Full;
                                break;
                        }

                        Thread.Sleep(1000);
                        canBeStarted = true;
                    }
                    catch (Exception ex)
                    {
                        // On any failure the message is shown as progress and kept in error, so
                        // the completion handler can append it to the message box.
                        ExceptionFunctions.Catch(ex, "Start");

                        bw.ReportProgress(0, ex.Message);
                        canBeStarted = false;
                        error = ex.Message;
                    }
                };

                bw.ProgressChanged += delegate (object _, ProgressChangedEventArgs _e) { progress = _e.UserState.ToString(); };

                bw.RunWorkerCompleted += delegate
                {
                    // The box shows the localized error text, followed by ": message" only when a
                    // non-blank message was captured.
                    if (!canBeStarted)
                        MessageBox.Show($@"{Resources.LoadingDataError}{(string.IsNullOrWhiteSpace(error) ? string.Empty : $@": {error}")}");
                    else
                    {
                        switch (mode)
                        {
                            case StartMode.Full:
                                new MainWindow(filePath, tab).Show();
                                break;

                            case StartMode.LoadFile:
                                new SimpleWindow(filePath, new SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.ReplayInfoTabsViewModel(filePath)).Show();
                                break;
                        }
                    }

                    // For the Switcher modes the screen stays open, because _RunReplay's
                    // completion closes it. For the other modes it closes unless a replay choice
                    // is on display. A failure before mode is assigned leaves it None, so the
                    // screen closes.
                    if (!(replayData?.canShow ?? false) && mode != StartMode.Switcher_Full && mode != StartMode.Switcher_Watch)
                        close?.Invoke();
                };

                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reads only the replay's base info, finds candidate maps, and builds the list of game
        /// versions the user may pick from.
        /// </summary>
        private void RunReplay(SetReportProgress report, string filePath, bool openSettings, bool needSwitch)
        {
            List<ReplayDataVM.VersionItem> vers = null;
            List<MapItem> maps = null;
            Replay baseInfo = null;

            if (report != null) report(0, Resources.switcher_proc_serach_version);

            baseInfo = new Replay(filePath, Replay.Mode.BaseInfo);

            var rep = new SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.Replay(baseInfo);
            maps = rep.FindMaps();

            // Map versions are intersected with the replay's versions. For example, maps at 1.26
            // and 1.27 against replay versions 1.27 and 1.28 give [1.27]. When nothing is in
            // common, the replay's own list is used.
            var repMaps = maps.Select(s => s.version).Distinct().ToList();
            var repVer = rep.versions?.Select(s => s.version_display).ToList();

            var f = repMaps?.Intersect(repVer).ToList();
            if (f == null || f.Count == 0)
                f = repVer;

            // The list is sorted ascending by System.Version, so each string must parse as a
            // version.
            vers = f?.OrderBy((oo) => new Version(oo)).Select((s) => new ReplayDataVM.VersionItem(s)).ToList();

            if (report != null) report(0, Resources.switcher_proc_choose_params);

            List<ReplayDataVM.VersionItem> versions = null;
            // Without switching, only the first entry of the sorted list is offered. That entry is
            // null when no version was found.
            if (!needSwitch)
            {
                versions = new List<ReplayDataVM.VersionItem>();
                versions.Add(vers?.FirstOrDefault());
            }
            else versions = vers;

            // The .nwg extension selects a different switcher kind. The map item is built from the
            // map path and hash recorded in the replay. Choosing a version runs _RunReplay, and
            // dismissing the choice clears replayData.
            var replayData = new ReplayDataVM(needSwitch, FileDirectoryFunctions.GetExtension(filePath).ToLower() == ".nwg", versions, maps, new MapItem() { paths = new List<string> { baseInfo.generalInfo.Map }, hash = baseInfo.generalInfo.mapSHA },
                (ReplayDataVM.VersionItem v, SwitcherItem_Base.VersionType t, MapItem m) => _RunReplay(v, t, m, filePath, openSettings, needSwitch),
                () => { this.replayData = null; }
                );

            // The choice model is published only when it can be shown. Otherwise replayData stays
            // null.
            if (replayData.canShow)
                this.replayData = replayData;

        }

        /// <summary>
        /// Runs the chosen replay on its own worker. Its completion handler always closes the
        /// screen, and it first restarts into settings when parameters were missing and
        /// openSettings is set.
        /// </summary>
        private void _RunReplay(ReplayDataVM.VersionItem selected_version, SwitcherItem_Base.VersionType selected_version_type, MapItem selected_map,  string filePath, bool openSettings, bool needSwitch)
        {
            using (var bw = new BackgroundWorker() { WorkerReportsProgress = true })
            {
                var startSwitcherSettings = false;

                bw.DoWork += delegate
                {
                    try
                    {
                        bw.ReportProgress(0, Resources.switcher_proc_check_path);
                        var map_in = selected_map?.paths?.FirstOrDefault();
                        // Fresh GUID names keep each run's files distinct. The map copy keeps its
                        // source extension, and the converted replay is always .w3g.
                        var in_mod = FileDirectoryFunctions.PathCombine(GlobalSettings.tempFolderPath, FileDirectoryFunctions.GetGuid() + FileDirectoryFunctions.GetExtension(map_in));
                        var outF = FileDirectoryFunctions.PathCombine(GlobalSettings.tempFolderPath, FileDirectoryFunctions.GetGuid() + ".w3g");

                        // The temp folder is emptied unless the replay itself sits in it, so the
                        // input is not deleted. The comparison is done on lowercased paths. Each
                        // failed deletion is logged and skipped.
                        if (GlobalSettings.tempFolderPath?.ToLower() != FileDirectoryFunctions.GetDirectoryName(filePath?.ToLower()))
                        {
                            foreach (var ff in FileDirectoryFunctions.GetDirectories(GlobalSettings.tempFolderPath, SearchOption.TopDirectoryOnly))
                                try
                                {
                                    FileDirectoryFunctions.DirectoryDelete(ff);
                                }
                                catch (Exception ex) { ExceptionFunctions.Catch(ex, "_RunReplay1"); }

                            foreach (var ff in FileDirectoryFunctions.GetFiles(GlobalSettings.tempFolderPath, SearchOption.TopDirectoryOnly))
                                try
                                {
                                    FileDirectoryFunctions.FileDelete(ff);
                                }
                                catch (Exception ex) { ExceptionFunctions.Catch(ex, "_RunReplay2"); }
                        }

                        // When there is no map, or the map file is missing, the original path is
                        // passed through unchanged. Otherwise a temp copy is used.
                        if (selected_map == null || !FileDirectoryFunctions.FileExists(map_in))
                            in_mod = map_in;
                        else if (FileDirectoryFunctions.FileExists(map_in))
                            FileDirectoryFunctions.FileCopy(map_in, in_mod);

                        var s = SwitcherItem_Base.Create(selected_version?.version, FileDirectoryFunctions.GetExtension(filePath).ToLower() == ".nwg");

                        try
                        {

                            Version version = null;
                            // With no selected version, Switch gets a null version and REPLAY
                            // type, the same call used later to switch back.
                            if (selected_version == null)
                                s.Switch(null, SwitcherItem_Base.VersionType.REPLAY, (int v, object t) => bw.ReportProgress(v, t), needSwitch);
                            else
                            {
                                version = new Version(selected_version.version);
                                // If the settings list marks the matching version as beta, the
                                // fixed version below is switched to instead of the selected one.
                                var version_n = GlobalSettings.Instance.replayVersions.Find((f) => f.version_display == selected_version.version?.ToString());
                                if (selected_version.version != null && version_n != null && version_n.beta)
                                {
                                    version = new Version("1.32.0.14481");
                                }
                                s.Switch(version, selected_version_type, (int v, object t) => bw.ReportProgress(v, t), needSwitch);
                            }

                            // The replay is converted into outF with the map path as adjusted by
                            // the switcher, then started with Run.
                            SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.Replay.Convert(filePath, outF, s.FixMapPath(in_mod));

                            bw.ReportProgress(0, Resources.switcher_proc_run);
                            s.Run(outF, true);

                            // After the game run returns, the version is switched back when a
                            // switch was made.
                            if (needSwitch)
                            {
                                bw.ReportProgress(0, Resources.Step_RestoreStart);
                                s.Switch(null, SwitcherItem_Base.VersionType.REPLAY, (int v, object t) => bw.ReportProgress(v, t), needSwitch);
                            }

                            bw.ReportProgress(0, Resources.restored_successfull);
                            Thread.Sleep(2000);
                        }
                        catch (SwitcherNoParamException ex)
                        {
                            // Missing switcher parameters: the message is shown and settings are
                            // flagged to open. No switch back is attempted on this path.
                            MessageBox.Show(ex.Message);
                            startSwitcherSettings = true;
                            ExceptionFunctions.Catch(ex, "_RunReplay3");
                        }
                        catch (Exception ex)
                        {
                            // On any other failure the code tries to switch back. If that
                            // succeeds, the original error is only logged. If switching back fails
                            // too, that second exception is rethrown to the outer catch, which
                            // shows its message.
                            try
                            {
                                if (needSwitch)
                                {
                                    bw.ReportProgress(0, Resources.Step_RestoreStart);
                                    s.Switch(null, SwitcherItem_Base.VersionType.REPLAY, (int v, object t) => bw.ReportProgress(v, t), needSwitch);
                                    bw.ReportProgress(0, Resources.restored_successfull);
                                    Thread.Sleep(2000);
                                }
                            }
                            catch (Exception ex2)
                            {
                                ExceptionFunctions.Catch(ex2, "_RunReplay4");
                                throw;
                            }

                            ExceptionFunctions.Catch(ex, "_RunReplay5");
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "_RunReplay6");

                        bw.ReportProgress(0, ex.Message);
                    }
                };

                bw.ProgressChanged += delegate (object _, ProgressChangedEventArgs _e) { progress = _e.UserState.ToString(); };

                bw.RunWorkerCompleted += delegate
                {

                    // Both flags must be true, which in the shown verbs happens only on the
                    // "-proxy" path.
                    if (startSwitcherSettings & openSettings)
                        Restart(filePath);

                    close?.Invoke();

                };

                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Full mode requires the provider's connection check to succeed. Otherwise the app runs
        /// Local.
        /// </summary>
        private void SetMode()
        {
            var provider = GlobalSettings.Instance.modules.provider;

            var connect = provider.CheckConnection(true);

            GlobalSettings.Instance.app_mode = connect ? GlobalSettings.Mode.Full : GlobalSettings.Mode.Local;
        }

        /// <summary>
        /// Loads in a fixed order: local settings, local DB, remote common data, remote map data,
        /// then icons, which are skipped in watch-only mode. The last report names the current
        /// mode.
        /// </summary>
        private void LoadData(SetReportProgress report, bool watchOnly)
        {
            if (report != null)
                report(0, Resources.Loading_proc_localData);
            GlobalSettings.Instance.LoadLocalSettings(watchOnly);
            GlobalSettings.Instance.LoadLocalDB(watchOnly);

            if (report != null) report(0, Resources.Loading_proc_remote_common);
            GlobalSettings.Instance.LoadRemoteDB_Common(report, watchOnly);

            if (report != null) report(0, Resources.Loading_proc_remoteMapDB);
            GlobalSettings.Instance.LoadRemoteDB_Maps(report, watchOnly);

            if (!watchOnly)
            {
                if (report != null) report(0, Resources.Loading_proc_localData_images);
                GlobalSettings.Instance.LoadIcons();
            }

            if (report != null) report(0, GlobalSettings.Instance.app_mode == GlobalSettings.Mode.Full
                    ? Resources.mode_full
                    : Resources.mode_local);
        }

        private void Restart(string filePath)
        {
            var startInfo = Process.GetCurrentProcess().StartInfo;
            startInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            // Relaunches the same executable with "-tab" and the quoted path, so a path with
            // spaces stays one argument and the new instance opens on the switcher tab.
            startInfo.Arguments = $"-tab \"{filePath}\"";
            Process.Start(startInfo);

            // The screen closes only after three seconds have passed since the new process was
            // started.
            System.Threading.Thread.Sleep(3000);
            close?.Invoke();
        }
    }
}
