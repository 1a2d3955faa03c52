using EvmeRa.Actions;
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

        internal static List<string> Names(string text)
        {
            return (text ?? string.Empty).Split(new[] { ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().ToLower()).Where(w => w.Length > 0).ToList();
        }

        public WizardCommand ICalculate => new WizardCommand(() =>
        {
            var data = GlobalSettings.Instance.app.profileData;
            data.accounts = accounts.account;
            data.exclude_players_PS = accounts.excludeFromPersStat;
            data.exclude_players_SS = accounts.excludeFromSumStat;
            data.folderPath = folder.path;
            GlobalSettings.Instance.app.Save();

            var own = Names(data.accounts);
            var exPS = Names(data.exclude_players_PS);
            var exSS = Names(data.exclude_players_SS);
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
            string path = folder.path;
            List<StatReturnData> items = null;
            InProcess = true;
            var bw = new BackgroundWorker { WorkerReportsProgress = true };
            bw.DoWork += (s, e) =>
            {
                var files = FolderFileFunctions.GetReplaysFromFolder(path, true);
                int count = 0;
                items = files.AsParallel().WithDegreeOfParallelism(Environment.ProcessorCount).Select(file =>
                {
                    bw.ReportProgress(0, $"{System.Threading.Interlocked.Increment(ref count)}/{files.Count}");
                    return Create(file.filePath, own, exPS, exSS);
                }).Where(w => w != null).ToList();
                items.ForEach(i => i.FilterMapName(alterMaps, f.ignoreCase_IsChecked, f.fixMapPath_IsChecked, f.ignoreMapPath_IsChecked));
            };
            bw.ProgressChanged += (s, e) => process = (string)e.UserState;
            bw.RunWorkerCompleted += (s, e) =>
            {
                InProcess = false;
                var personal = items?.Where(w => w.personalStat).ToList() ?? new List<StatReturnData>();
                personalStat.UI_Update_DataView(personalStat.factory.CalculateStat(f, personal, true));
                summaryStat.UI_Update_DataView(summaryStat.factory.CalculateStat(f, items?.Where(w => w.summaryStat).ToList(), true));
                info = new PersonalInfo(f, personal);
                process = $"{personal.Count}/{items?.Count ?? 0}";
                bw.Dispose();
            };
            bw.RunWorkerAsync();
        }, () => !InProcess && !string.IsNullOrWhiteSpace(folder.path));

        // Реплей -> строка статистики: левая команда - команда аккаунта профиля
        private static StatReturnData Create(string file, List<string> own, List<string> exPS, List<string> exSS)
        {
            try
            {
                var replay = new Replay(file, Replay.Mode.None);
                var teams = replay.teams?.Where(w => !w.IsObs).Select(t => t.players.Where(w => !w.IsObs && !w.IsPC).Select(p => new StatReturnData.PlayerData(p.race.GetValueOrDefault(), p.randomrace.GetValueOrDefault(), p.Name,
                    p.timeslots?.SelectMany(sl => sl.actions).Where(w => w.data != null && w.data.itemType == ActionData.ItemType.Hero && w.data.actType == ActionData.ActionType.OrderHero)
                        .GroupBy(g => g.data.code).Select(g => g.OrderBy(o => o.timeline).First()).OrderBy(o => o.timeline)
                        .Select(h => new StatReturnData.HeroData { code = h.data.code, name = h.data.itemName }).ToList() ?? new List<StatReturnData.HeroData>())
                {
                    win = t.gameResult == GameResult.Win,
                    team = t.team,
                    id = p.ID,
                    APM = p.APM,
                    owner = own.Contains(p.Name?.ToLower()),
                    color = p.ColorCode.GetColorBrush(false),
                }).ToList()).Where(w => w.Count > 0).ToList();
                if (teams == null || teams.Count != 2)
                    return null;

                var names = teams.SelectMany(s => s).Select(p => p.name?.ToLower()).ToList();
                var left = teams.FirstOrDefault(t => t.Any(p => p.owner)) ?? teams[0];
                var types = new List<StatReturnData.StatType>();
                if (left.Any(p => p.owner) && !names.Any(exPS.Contains))
                    types.Add(StatReturnData.StatType.Personal);
                if (!names.Any(exSS.Contains))
                    types.Add(StatReturnData.StatType.Summary);

                var item = new StatReturnData(file, replay.generalInfo.Map, teams.SelectMany(s => s).ToList());
                item.UpdateForView(types, left, teams.First(t => t != left));
                return item;
            }
            catch (Exception e)
            {
                ExceptionFunctions.Catch(e, "ProfileVM.Create");
            }
            return null;
        }
    }
}
