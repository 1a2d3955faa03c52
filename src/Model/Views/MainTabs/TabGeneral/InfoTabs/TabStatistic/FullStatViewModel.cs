/*
 * Shows a replay's per-player statistics as they stood at a chosen time. Generate builds a
 * FullStatViewModel_Logic from the replay. Show copies its maximum time and player list into
 * bindable properties and moves the slider to the end. Proceed then rebuilds ListObjectsData from
 * the full data, keeping only checked players and cutting each entry off at the slider time. The
 * slider value lives in GlobalSettings.Instance.app.selectedTiming, so a change made elsewhere is
 * picked up on the next read of slider_Value.
 */
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;
using EvmeRa.Data.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic
{
    public class FullStatViewModel : InfoTabContent_File
    {
        /// <summary>
        /// Upper slider bound in milliseconds. The setter also raises slider_MaxValueStr so the
        /// formatted label refreshes with it.
        /// </summary>
        private int _slider_MaxValue;
        public int slider_MaxValue
        {
            get { return _slider_MaxValue; }
            set
            {
                _slider_MaxValue = value;
                OnPropertyChanged("slider_MaxValue");
                OnPropertyChanged("slider_MaxValueStr");
            }
        }
        /// <summary>
        /// The int is read as milliseconds; for example, 90000 becomes a 1.5-minute TimeSpan before
        /// Converters formats it.
        /// </summary>
        public string slider_MaxValueStr { get { return Converters.TimeSpanToString(TimeSpan.FromMilliseconds(slider_MaxValue)); } }

        /// <summary>
        /// Cache of the last selectedTiming this view model saw, used only to detect outside
        /// changes.
        /// </summary>
        private int _slider_Value;
        public int slider_Value
        {
            get
            {
                // If the global timing differs from the cache, it changed elsewhere. The cache is
                // updated before Proceed runs, because Proceed reads slider_Value again and must
                // then see equal values rather than recurse.
                if (_slider_Value != GlobalSettings.Instance.app.selectedTiming)
                {
                    _slider_Value = GlobalSettings.Instance.app.selectedTiming;
                    Proceed();
                }
                return GlobalSettings.Instance.app.selectedTiming;
            }
            set
            {
                // The global is written first and the cache set to match, so later getter reads
                // find no difference and do not run Proceed a second time.
                GlobalSettings.Instance.app.selectedTiming = value;
                _slider_Value = value;
                OnPropertyChanged("slider_Value");
                OnPropertyChanged("slider_ValueStr");
                Proceed();
            }
        }
        public string slider_ValueStr { get { return Converters.TimeSpanToString(TimeSpan.FromMilliseconds(slider_Value)); } }


        /// <summary>
        /// Passed to each group's Copy during Proceed; changing it rebuilds the list.
        /// </summary>
        private bool _isLastKeyBindAssign;
        public bool isLastKeyBindAssign
        {
            get { return _isLastKeyBindAssign; }
            set
            {
                _isLastKeyBindAssign = value;
                OnPropertyChanged("isLastKeyBindAssign");
                Proceed();
            }
        }

        /// <summary>
        /// These category flags only raise change notifications; Proceed does not read them, so
        /// toggling one does not rebuild ListObjectsData.
        /// </summary>
        private bool _isChecked_heroes = true;
        public bool isChecked_heroes
        {
            get { return _isChecked_heroes; }
            set
            {
                _isChecked_heroes = value;
                OnPropertyChanged("isChecked_heroes");
            }
        }
        private bool _isChecked_groups = true;
        public bool isChecked_groups
        {
            get { return _isChecked_groups; }
            set
            {
                _isChecked_groups = value;
                OnPropertyChanged("isChecked_groups");
            }
        }
        private bool _isChecked_actions = true;
        public bool isChecked_actions
        {
            get { return _isChecked_actions; }
            set
            {
                _isChecked_actions = value;
                OnPropertyChanged("isChecked_actions");
            }
        }
        private bool _isChecked_units = true;
        public bool isChecked_units
        {
            get { return _isChecked_units; }
            set
            {
                _isChecked_units = value;
                OnPropertyChanged("isChecked_units");
            }
        }
        private bool _isChecked_builds = true;
        public bool isChecked_builds
        {
            get { return _isChecked_builds; }
            set
            {
                _isChecked_builds = value;
                OnPropertyChanged("isChecked_builds");
            }
        }
        private bool _isChecked_upgrades = true;
        public bool isChecked_upgrades
        {
            get { return _isChecked_upgrades; }
            set
            {
                _isChecked_upgrades = value;
                OnPropertyChanged("isChecked_upgrades");
            }
        }
        private bool _isChecked_items = true;
        public bool isChecked_items
        {
            get { return _isChecked_items; }
            set
            {
                _isChecked_items = value;
                OnPropertyChanged("isChecked_items");
            }
        }

        private ObservableCollection<CheckBoxData> _playersList;
        public ObservableCollection<CheckBoxData> playersList
        {
            get { return _playersList; }
            set
            {
                _playersList = value;
                OnPropertyChanged("playersList");
            }
        }

        private ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData> _ListObjectsData;
        public ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData> ListObjectsData
        {
            get { return _ListObjectsData; }
            set
            {
                _ListObjectsData = value;
                OnPropertyChanged("ListObjectsData");
            }
        }

        #region Content

        /// <summary>
        /// Stays null until Generate runs or after ClearBeforeGenerate; Show and Proceed do nothing
        /// while it is null.
        /// </summary>
        private FullStatViewModel_Logic data;

        protected override void ClearBeforeGenerate()
        {
            data = null;
        }
        protected override void Generate(EvmeRa.Model.Data.Replay replay, Replay replayView)
        {
            data = new FullStatViewModel_Logic(replayView, replay);
        }
        protected override void ClearBeforeShow()
        {
            // Resetting playersList to null also makes any Proceed call return early until Show
            // builds a new player list.
            slider_MaxValue = 0;
            playersList = null;
            ListObjectsData = null;
        }
        protected override void Show()
        {
            if (data == null) return;
            // The slider starts at the maximum so the whole replay is shown first. The Proceed
            // triggered by this setter returns early when playersList is still null, so the
            // explicit call at the end does the first full build.
            slider_MaxValue = data.slider_MaxValue;
            slider_Value = slider_MaxValue;
            // Each player becomes a checkbox keyed by its ID, with a callback that reruns Proceed.
            playersList = new ObservableCollection<CheckBoxData>(data.playersList.Select(s => new CheckBoxData(new DoSmth(() => { Proceed(); }), null)
            {
                userId = s.ID,
                content = s.Name,
                color = Converters.GetColorBrush(s.ColorCode,s.IsObs),
                isObs = s.IsObs,
            }));

            Proceed();
        }

        /// <summary>
        /// Rebuilds the displayed data from scratch on every call; nothing from the previous
        /// ListObjectsData is reused.
        /// </summary>
        private void Proceed()
        {
            // Nothing can be built without the generated data, its full list and the player
            // checkboxes.
            if (data == null || data.FULLListObjectsData == null || playersList == null) return;

            // The set of checked IDs is rebuilt for every player entry, and player_id is cast to
            // int to match userId. Each hero, group, unit, build, upgrade and item is copied at
            // the slider time, and entries whose Copy yields null are dropped. Actions keep only
            // timestamps at or before the slider and are ordered by name. With the slider at
            // 60000, times [30000, 60000, 90000] become [30000, 60000]. An action with no times
            // left stays with an empty list.
            ListObjectsData = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData>(data.FULLListObjectsData
                .Where(w => new List<int>(playersList.Where(wp => wp.isCheck).Select(sp => sp.userId)).Contains((int)w.player_id))
                .Select(s => new FullStatViewModel_Logic.PlayerObjectsData()
                {
                    player_id = s.player_id,
                    player_name = s.player_name,
                    player_color = s.player_color,
                    heroes = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData.ODhero>(s.heroes
                        .Select(ss => ss.Copy(slider_Value))
                        .Where(w => w != null)),
                    groups = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData.GroupItem>(s.groups
                        .Select(ss => ss.Copy((slider_Value), isLastKeyBindAssign))
                        .Where(w => w != null)),
                    units = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData.Item>(s.units
                        .Select(ss => ss.Copy(slider_Value))
                        .Where(w => w != null)),
                    builds = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData.Item>(s.builds
                        .Select(ss => ss.Copy(slider_Value))
                        .Where(w => w != null)),
                    upgrades = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData.Item>(s.upgrades
                        .Select(ss => ss.Copy(slider_Value))
                        .Where(w => w != null)),
                    items = new ObservableCollection<FullStatViewModel_Logic.PlayerObjectsData.Item>(s.items
                        .Select(ss => ss.Copy(slider_Value))
                        .Where(w => w != null)),
                    actions = new ObservableCollection<Tuple<string, List<int>>>(s.actions
                        .Select(ss => new Tuple<string, List<int>>(ss.Item1,
                            ss.Item2.Where(c => c <= slider_Value).ToList()))
                        .OrderBy(o => o.Item1))
                })
                .Where(w => w != null));
        }

        #endregion
    }
}
