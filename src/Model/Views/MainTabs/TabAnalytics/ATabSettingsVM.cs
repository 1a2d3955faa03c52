/*
 * Holds the settings for an analytics run and runs it. The constructor fills the replay folder
 * list from the saved analytics folders, or from the global replay folders when none are saved,
 * and builds the race and game-type choices. Adding or removing a folder, and the callback each
 * folder item is given, write the non-empty folder paths back to the app settings. The calculate
 * command's can-execute check rebuilds the template list whenever the set of enabled templates
 * changes. Running the command starts a background worker that gathers and filters replays from
 * every folder, runs each template over the data, and on success passes the new statistic and
 * matchup tabs to the CreateTab delegate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using EvmeRa.Model.Data;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class ATabSettingsVM : OnPropertyChange, IATab

    {
        /// <summary>
        /// Starts at 60 and is copied into the Filter as its gameLength when a calculation runs.
        /// </summary>
        private int _gameLength = 60;
        public string id => "settings";

        public string header => Properties.Resources.Settings;
        /// <summary>
        /// Supplied by the owner and invoked only after a calculation finishes with no error and no
        /// cancellation; a null delegate is skipped.
        /// </summary>
        CreateTab createTab = null;
        private ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>> _folders;

        public ATabSettingsVM(CreateTab createTab)
        {

            this.createTab = createTab;
            // Starts as an empty collection, so folders is not null even when neither settings
            // source has entries.
            folders = new ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>>();
            // Saved analytics folders win only when at least one exists; a null or empty list
            // falls through to the global replay folders.
            if ((GlobalSettings.Instance.app.analtyicsData.folders?.Count ?? 0) > 0)
            {
                if (GlobalSettings.Instance.app.analtyicsData.folders != null)
                    folders = new ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>>(
                        GlobalSettings.Instance.app.analtyicsData.folders.Select(
                            s => CreateFolderWatcherItem(s.path)));
            }
            else if (GlobalSettings.Instance.folders_replay != null)
                folders = new ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>>(
                    GlobalSettings.Instance.folders_replay.Select(s => CreateFolderWatcherItem(s)));


            // Race choices, with the Unknown entry shown as an empty caption and listed first.
            listRaces = new List<ComboBoxItem<Race>> {
                new ComboBoxItem<Race>("", Race.Unknown),
                new ComboBoxItem<Race>(Race.Human.ToString(), Race.Human),
                new ComboBoxItem<Race>(Race.Orc.ToString(), Race.Orc),
                new ComboBoxItem<Race>(Race.Nightelf.ToString(), Race.Nightelf),
                new ComboBoxItem<Race>(Race.Undead.ToString(), Race.Undead),
                new ComboBoxItem<Race>(Race.Random.ToString(), Race.Random)
            };

            gameTypes = new ObservableCollection<ComboBoxItem<ReplayGameType>>
            {
                new ComboBoxItem<ReplayGameType>("Solo", ReplayGameType.Solo),
                new ComboBoxItem<ReplayGameType>("2v2", ReplayGameType.v2),
                new ComboBoxItem<ReplayGameType>("3v3", ReplayGameType.v3),
                new ComboBoxItem<ReplayGameType>("4v4", ReplayGameType.v4)
            };
            // Calculate reads selectedGameType.value, so Solo, the first entry, is preselected.
            selectedGameType = gameTypes.FirstOrDefault();
        }

        public ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>> folders
        {
            get
            {
                return _folders;
            }
            set
            {
                _folders = value;
                OnPropertyChanged(nameof(folders));
            }
        }

        public WizardCommand IAddFolder
        {
            get
            {
                return new WizardCommand(() =>
                {
                    // The new entry has no path yet. SaveFolders skips blank paths, so the entry
                    // is not persisted until a folder is chosen.
                    if (folders == null)
                        folders = new ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>>();

                    folders.Add(CreateFolderWatcherItem(null));

                    SaveFolders();

                });
            }
        }


        private FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention> CreateFolderWatcherItem(string path)
        {

            // The path-list delegate is re-evaluated on every call and returns the current
            // non-empty paths of all items. SaveFolders is passed as the item's callback, so
            // changes made inside an item are also persisted.
            var vm = new FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>(Properties.Resources.SelectReplaysFolder, path, null,() => folders?.Select(s => s.folderWatcher?.path).Where(w => !string.IsNullOrEmpty(w)).ToList(), SaveFolders, new FolderWatcherItem<object>.FolderWatcherItem_Extention());
            vm.folderWatcher.UpdateSubfolders(true);
            return vm;
        }

        public WizardCommand<Guid> IRemoveFolder
        {
            get
            {
                return new WizardCommand<Guid>((guid) =>
                {
                    // Builds a new collection without the matching item instead of removing in
                    // place; the setter then raises PropertyChanged. An unknown guid leaves the
                    // contents as they were, but they are still saved.
                    folders = new ObservableCollection<FolderWatcherItem<FolderWatcherItem<object>.FolderWatcherItem_Extention>>(folders.Where(w => w.guid != guid));

                    SaveFolders();
                });
            }

        }



        /// <summary>
        /// Does nothing while _folders is null. Otherwise it keeps only items whose path is not
        /// blank and then saves the app settings. For example, items with paths "A", "" and null
        /// save a list holding only "A".
        /// </summary>
        private void SaveFolders()
        {
            if (_folders != null)
            {
                var data = GlobalSettings.Instance.app.analtyicsData;
                data.folders = _folders?.Where(w => !string.IsNullOrWhiteSpace(w?.folderWatcher?.path)).Select(s => new ToolSettings_FolderInfo()
                {
                    path = s.folderWatcher?.path
                })?.ToList() ?? new List<ToolSettings_FolderInfo>();
                GlobalSettings.Instance.app.Save();
            }
        }


        public int gameLength { get { return _gameLength; } set { _gameLength = value;  OnPropertyChanged(nameof(gameLength)); } }
        public ObservableCollection<ComboBoxItem<ReplayGameType>> gameTypes
        {
            get
            {
                return _gameTypes;
            }
            set
            {
                _gameTypes = value;
                OnPropertyChanged(nameof(gameTypes));
            }
        }

        public ComboBoxItem<ReplayGameType> selectedGameType
        {
            get
            {
                return _selectedGameType;
            }
            set
            {
                _selectedGameType = value;
                OnPropertyChanged(nameof(selectedGameType));
            }
        }

        /// <summary>
        /// The enabled template ids joined with "_". The can-execute check compares against it to
        /// detect when the enabled set has changed.
        /// </summary>
        public string guidcompare { get; private set; }

        public ObservableCollection<ATemplateItemView> templates
        {
            get
            {
                return _templates;
            }
            set
            {
                _templates = value;
                OnPropertyChanged(nameof(templates));
            }
        }

        private string _process;

        public string process
        {
            get
            {
                return _process;
            }
            set
            {
                _process = value;
                OnPropertyChanged(nameof(process));
            }
        }

        private CancellationTokenSource cancel;

        private bool _InProcess;

        private List<ComboBoxItem<Race>> listRaces;
        private ObservableCollection<ComboBoxItem<ReplayGameType>> _gameTypes;
        private ComboBoxItem<ReplayGameType> _selectedGameType;
        private ObservableCollection<ATemplateItemView> _templates;

        public bool InProcess
        {
            get
            {
                return _InProcess;
            }
            private set
            {
                _InProcess = value;
                OnPropertyChanged(nameof(InProcess));
            }
        }

        /// <summary>
        /// Toggles: when idle it starts a calculation; when running it cancels the current token
        /// and clears InProcess at once, without waiting for the worker.
        /// </summary>
        public WizardCommand ICalculate
        {
            get
            {
                return new WizardCommand(() =>
                {

                    if (!InProcess)
                        Calculate();
                    else
                    {
                        cancel?.Cancel();
                        InProcess = false;

                    }


                }, () =>
                {
                    // For example, enabled templates with ids 3 and 7 give "3_7"; disabling 7
                    // gives "3", which differs, so templates is rebuilt. templates is assigned
                    // only here, so Calculate depends on this check having run. The command is
                    // enabled only while at least one template is on.
                    var list = GlobalSettings.Instance.app.aTemplate.Where(w => w.template_on).ToList();

                    if (string.Join("_", (list.Select(s => s.id))) != guidcompare)
                    {
                        templates = new ObservableCollection<ATemplateItemView>(GlobalSettings.Instance.app.aTemplate.Where(w => w.template_on).Select(s => new ATemplateItemView(s)));
                        guidcompare = string.Join("_", (list.Select(s => s.id)));
                    }

                    return GlobalSettings.Instance.app.aTemplate.Count(c => c.template_on) > 0;

                });
            }
        }





        private void Calculate()
        {
            BackgroundWorker bwProceedStat = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
            };

                try
                {
                    InProcess = true;

                    // Each run gets a fresh token source. cts keeps this run's source, so the
                    // completion handler checks the cancellation of its own run even after the
                    // field has been replaced.
                    cancel?.Dispose();
                    cancel = new CancellationTokenSource();
                    var cts = cancel;

                    List<Helpers.Statistic.Model.ReplayStatisticInfo> matchups = null;
                    bwProceedStat.DoWork += (ss, e) =>
                    {

                        bwProceedStat.ReportProgress(10, "Поиск реплеев");

                        // Lists replays from all folders in parallel, following each folder's
                        // IncludeSubFolders setting, and drops null entries.
                        var files = folders.AsParallel().WithDegreeOfParallelism(Environment.ProcessorCount).SelectMany(f => FolderFileFunctions.GetReplaysFromFolder(f.folderWatcher.path, f.folderWatcher.customContentVM.IncludeSubFolders)).Where(w => w != null).ToList();

                        // Built once per run from the current settings and the profile's account
                        // names. The same filter is used both to pre-read the replays and by every
                        // template.
                        var filter = new Filter()
                        {
                            gameLength = this.gameLength,
                            game_type = selectedGameType.value,
                            player_accounts = TabProfile.ProfileVM.Names(GlobalSettings.Instance.app.profileData.accounts),
                            race_fact = true,
                        };

                        bwProceedStat.ReportProgress(30, "Сбор данных");

                        int count = 0;
                        int fcount = files.Count;


                        // Replays for which Create returns null are left out. Interlocked keeps
                        // the shared counter correct across the parallel workers. The reported
                        // percentage stays at 30 while only the "count/total" text changes. PLINQ
                        // without AsOrdered does not keep the file order.
                        var data = files.AsParallel().WithDegreeOfParallelism(Environment.ProcessorCount).Select(s =>
                          {
                              Interlocked.Increment(ref count);
                              bwProceedStat.ReportProgress(30, $"Сбор данных: {count}/{fcount}");

                              return Replay_PreData.Create(s.filePath, filter);
                          }).Where(w => w != null).ToList();
                        // Matchup info is built from all collected replays, whether or not any
                        // template produces results.
                        matchups = data.Select(d => new Helpers.Statistic.Model.ReplayStatisticInfo(d.replayPath, d.map, d.teams)).ToList();


                        // Templates are calculated one after another, and only when at least one
                        // replay file was found. Each receives the same filter, cancellation token
                        // and data list.
                        if (files.Count > 0)
                        {


                            bwProceedStat.ReportProgress(50, "Расчет статистики");

                            templates.ToList().ForEach((f) =>
                                 {
                                     f.Calculate(filter, cancel.Token, data);
                                 });

                        }
                    };

                    // Only the message in UserState is shown; the percentage is not used.
                    bwProceedStat.ProgressChanged += (s, e) =>
                    {
                        process = (string)e.UserState;
                    };

                    // Clears InProcess first. An error replaces the progress text with its message
                    // and creates no tabs, and a cancelled run also creates none. Otherwise it
                    // creates one statistic tab per template that has results, plus one matchup
                    // tab when any matchups exist.
                    bwProceedStat.RunWorkerCompleted += (s, e) =>
                    {
                        InProcess = false;
                        if (e.Error != null)
                        {
                            process = e.Error.Message;
                            return;
                        }
                        if (e.Cancelled || cts.IsCancellationRequested)
                            return;
                        createTab?.Invoke(templates?.Where(w => w.result_items?.Count > 0).Select(f => (IATab)new ATabStatisticVM(f.title, f.result_items, f.isTab))
                            .Concat(matchups?.Count > 0 ? new IATab[] { new ATabMatchupVM(matchups, true) } : new IATab[0]));
                    };
                    bwProceedStat?.RunWorkerAsync();
                }
                finally
                {
                    bwProceedStat?.Dispose();
                }

        }

        /// <summary>
        /// Receives all tabs produced by one completed calculation at once.
        /// </summary>
        public delegate void CreateTab(IEnumerable<IATab> tab);
    }
}
