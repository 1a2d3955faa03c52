using EvmeRa.Model.Data;
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabProfile.Logic;
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabProfile
{
    // Вкладка профиля: реплеи папки профиля -> личная и общая таблицы, сводка игрока
    public class ProfileVM : OnPropertyChange, IMainTabContent
    {
        public Accounts accounts { get; private set; }
        public Filter filter { get; private set; } = new Filter();
        public FolderWatcher folder { get; private set; }
        public PersonalStat personalStat { get; private set; } = new PersonalStat(false);
        public SummaryStat summaryStat { get; private set; } = new SummaryStat(false);

        private PersonalInfo _info;
        public PersonalInfo info { get { return _info; } private set { _info = value; OnPropertyChanged("info"); } }

        private string _process;
        public string process { get { return _process; } private set { _process = value; OnPropertyChanged("process"); } }

        private bool InProcess;

        public ProfileVM()
        {
            var data = GlobalSettings.Instance.app.profileData;
            accounts = new Accounts { account = data.accounts, excludeFromPersStat = data.exclude_players_PS, excludeFromSumStat = data.exclude_players_SS };
            folder = new FolderWatcher(Properties.Resources.SelectReplaysFolder, data.folderPath ?? GlobalSettings.Instance.folders_replay?.FirstOrDefault(), null);
        }

        /// <summary>
        /// Names can be separated by commas, semicolons or line breaks, and are trimmed and
        /// lowercased. For example, "Ann; Bob\r\n" gives ["ann", "bob"]. Null or blank text gives
        /// an empty list.
        /// </summary>
        internal static List<string> Names(string text)
        {
            return (text ?? string.Empty).Split(new[] { ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().ToLower()).Where(w => w.Length > 0).ToList();
        }

        /// <summary>
        /// Settings are saved before the search starts, so the inputs persist even if the search
        /// fails. The command is enabled only while nothing is running and a folder is set.
        /// </summary>
        public WizardCommand ICalculate => new WizardCommand(() =>
        {
            var data = GlobalSettings.Instance.app.profileData;
            data.accounts = accounts.account;
            data.exclude_players_PS = accounts.excludeFromPersStat;
            data.exclude_players_SS = accounts.excludeFromSumStat;
            data.folderPath = folder.path;
            GlobalSettings.Instance.app.Save();

            var param = new SearchParams_Stat { folderPath = folder.path, isIncludeSubFolders = true, playerNames = Names(data.accounts) };
            var exPS = Names(data.exclude_players_PS);
            var exSS = Names(data.exclude_players_SS);
            // Each mapFilter entry lists comma-separated alternative names for one map.
            var alterMaps = (data.mapFilter ?? new List<MapData>()).Select(s => s.names.Split(',').Select(n => n.Trim()).Where(w => w.Length > 0).ToList()).ToList();
            var f = new LStatBase.LProfileView_params_filter
            {
                mapAlterNames = data.mapFilter,
                ignoreCase_IsChecked = true,
                fixMapPath_IsChecked = true,
                ignoreMapPath_IsChecked = true,
                selectedRace_IsChecked = filter.selectedRace_IsChecked,
                switch_to_text_IsChecked = filter.switch_to_text_IsChecked,
                hideHeroes_IsChecked = filter.hideHeroes_IsChecked,
            };
            List<StatReturnData> items = null;
            // Set before the worker starts, so the can-execute check refuses a second run until
            // RunWorkerCompleted clears it.
            InProcess = true;
            var bw = new BackgroundWorker { WorkerReportsProgress = true };
            bw.DoWork += (s, e) =>
            {
                var files = FolderFileFunctions.GetReplaysFromFolder(param.folderPath, param.isIncludeSubFolders);
                int count = 0;
                // Replays are parsed in parallel, so the counter is incremented atomically.
                // Progress messages such as "12/40" may arrive out of order.
                items = files.AsParallel().WithDegreeOfParallelism(Environment.ProcessorCount).Select(file =>
                {
                    bw.ReportProgress(0, $"{System.Threading.Interlocked.Increment(ref count)}/{files.Count}");
                    // A replay that fails to load is logged and dropped instead of aborting the
                    // whole run.
                    try { return SearchReplay.SearchStat(new Replay(file.filePath, Replay.Mode.None), param); }
                    catch (Exception ex) { ExceptionFunctions.Catch(ex, "ProfileVM.ICalculate"); return null; }
                }).Where(w => w != null).ToList();
                items.ForEach(i => i.FilterMapName(alterMaps, f.ignoreCase_IsChecked, f.fixMapPath_IsChecked, f.ignoreMapPath_IsChecked));
            };
            // ProgressChanged and RunWorkerCompleted run in the context that started the worker,
            // so UI-bound properties are set there.
            bw.ProgressChanged += (s, e) => process = (string)e.UserState;
            bw.RunWorkerCompleted += (s, e) =>
            {
                InProcess = false;
                // On failure the error message is shown and both tables keep their previous data.
                if (e.Error != null) { process = e.Error.Message; bw.Dispose(); return; }
                // A replay is excluded if any player on either side is named in the list. Names
                // are compared lowercased, matching the output of Names.
                Func<StatReturnData, List<string>, bool> excluded = (i, ex) => i.team_left.Concat(i.team_right).Any(p => ex.Contains(p.name?.ToLower()));
                var personal = items?.Where(w => w.personalStat && !excluded(w, exPS)).ToList() ?? new List<StatReturnData>();
                personalStat.UI_Update_DataView(personalStat.factory.CalculateStat(f, personal, true));
                summaryStat.UI_Update_DataView(summaryStat.factory.CalculateStat(f, items?.Where(w => w.summaryStat && !excluded(w, exSS)).ToList(), true));
                info = new PersonalInfo(f, personal);
                // Shows replays used for personal stats over all replays found, for example
                // "35/120".
                process = $"{personal.Count}/{items?.Count ?? 0}";
                bw.Dispose();
            };
            bw.RunWorkerAsync();
        }, () => !InProcess && !string.IsNullOrWhiteSpace(folder.path));
    }
}
