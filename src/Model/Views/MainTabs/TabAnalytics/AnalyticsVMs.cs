/*
 * View models for the analytics tab's filters and result rows: a race picker, a per-player check
 * item, and a per-map result row with commands to open or locate a replay. Callbacks are passed in
 * by the creator, and these classes only invoke them. The race picker calls back on every
 * selection, and the player item reports its id and new state when toggled through its setter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvmeRa.Model;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid;
using SyriZa.Settings.Global;
using SyriZa.Model.Helpers.Statistic.Model;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell;
using EvmeRa.Model.Data;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class RaceFilterData : OnPropertyChange
    {
        private ObservableCollection<ComboBoxItem<Race>> _races;
        private ComboBoxItem<Race> _selectedRace;
        private Helpers.DoSmth UpdateData;

        public ObservableCollection<ComboBoxItem<Race>> races
        {
            get
            {
                return _races;
            }

            set
            {
                _races = value;
                OnPropertyChanged("races");
            }
        }

        public ComboBoxItem<Race> selectedRace
        {
            get
            {
                return _selectedRace;
            }

            set
            {
                _selectedRace = value;
                OnPropertyChanged("selectedRace");
                // Runs after the change notice on every assignment, even one that sets the same
                // race again.
                UpdateData?.Invoke();
            }
        }

        public RaceFilterData(IEnumerable<ComboBoxItem<Race>> races, Helpers.DoSmth UpdateData)
        {
            this.UpdateData = UpdateData;
            // The incoming sequence is copied once into a new collection; nothing is selected
            // until selectedRace is set.
            this.races = new ObservableCollection<ComboBoxItem<Race>>(races);
        }
    }

    public class PlayerFilterData : OnPropertyChange
    {
        public Guid id { get; private set; }
        public string text {  get; set; }
        public int count {  get; set; }

        public bool isChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                _isChecked = value;
                OnPropertyChanged("isChecked");
                // Toggles made through this setter report the item's id and new state to the
                // owner.
                filterByPlayer?.Invoke(id, _isChecked);
            }
        }

        /// <summary>
        /// Changes the state and raises the notice without calling filterByPlayer.
        /// </summary>
        public void UpdateChecked(bool isChecked)
        {
            _isChecked = isChecked;
            OnPropertyChanged("isChecked");
        }

        private Model.Helpers.SetIsChecked filterByPlayer;
        public string playerName;
        public string playerAka;
        public List<string> replayNames;
        private Race race_fact;
        private Race race_selected;

        public Race GetRace(bool isFact)
        {
            if (isFact)
                return race_fact;
            else
                return race_selected;
        }

        /// <summary>
        /// Two items with the same fact race, selected race and alias share a key, whatever their
        /// id or display name.
        /// </summary>
        public string key
        {
            get
            {
                return string.Format("{0}_{1}_{2}", race_fact, race_selected, playerAka);
            }
        }

        /// <summary>
        /// Items start checked.
        /// </summary>
        private bool _isChecked = true;

        public PlayerFilterData(Race race_fact, Race race_selected, bool isFact, string playerName, List<string> replayNames, int count, Model.Helpers.SetIsChecked filterByPlayer)
        {
            id = Guid.NewGuid();
            this.filterByPlayer = filterByPlayer;
            this.count = count;
            this.playerName = playerName;
            // Without replay names, the player's own name stands as the only one.
            this.replayNames = replayNames ?? new List<string>() { playerName };
            this.race_fact = race_fact;
            this.race_selected = race_selected;

            // With playerName Ann and count 3 the text reads "[short race name] Ann (3)". isFact
            // only picks which race is shown and is not stored.
            text = string.Format("[{0}] {1} ({2})", Model.Helpers.Converters.GetRaceShortName(GetRace(isFact)), playerName, count);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class MatchupData_Map : OnPropertyChange
    {
        public Cell_text map_name { get; set; }
        public Cell_base winrate { get; set; }
        public Cell_stat_vs_hero heroes { get; set; }
        public Cell_stat_vs_hero heroesEff { get; set; }

        private ObservableCollection<Model.Helpers.Statistic.Model.ReplayStatisticInfo> _rowDetails;

        public ObservableCollection<Model.Helpers.Statistic.Model.ReplayStatisticInfo> rowDetails
        {
            get
            {
                return _rowDetails;
            }

            set
            {
                _rowDetails = value;
                OnPropertyChanged("rowDetails");
            }
        }

        public string winrate_copy { get; set; }
        public string heroes_copy { get; set; }
        public string heroes_eff_copy { get; set; }

        public MatchupData_Map(Cell_text map, Cell_base winrate, Cell_stat_vs_hero heroes, Cell_stat_vs_hero heroesEff, List<ReplayStatisticInfo> rowDetails)
        {
            this.map_name = map;
            this.winrate = winrate;
            this.heroes = heroes;
            this.heroesEff = heroesEff;
            // rowDetails must not be null, because the collection constructor copies it.
            this.rowDetails = new ObservableCollection<Model.Helpers.Statistic.Model.ReplayStatisticInfo>(rowDetails);

            // The *_copy strings are snapshots of each cell's ToString taken here, null for a null
            // cell; later cell changes do not update them.
            winrate_copy = winrate?.ToString();
            heroes_copy = heroes?.ToString();
            heroes_eff_copy = heroesEff?.ToString();
        }

        public WizardCommand<string> IShowReplayData
        {
            get
            {
                // First switches to the GENERAL_LOCAL main tab, then hands the string parameter to
                // that tab to parse and show; either step is skipped when its handler is not set.
                return new WizardCommand<string>(p =>
                {
                    GlobalSettings.Instance.app.uiControl.selectMainTab?.Invoke(MainTabItem.MainTabType.GENERAL_LOCAL);
                    GlobalSettings.Instance.app.uiControl.parseAndShowReplayDataInTab?.Invoke(p);
                });
            }
        }

        public WizardCommand<string> IOpenInFolder
        {
            get
            {
                return new WizardCommand<string>(p =>
                {
                    // Opens Explorer with the file at p selected; the quotes keep a path with
                    // spaces as one argument.
                    System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + p + "\"");
                });
            }
        }
    }
}
