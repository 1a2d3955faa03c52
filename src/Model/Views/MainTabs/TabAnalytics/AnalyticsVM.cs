/*
 * Holds the analytics tab list and the filter state for hero picks in three slots. AnalyticsVM
 * starts with one settings tab whose callback keeps only the settings tabs and appends whatever
 * tabs it is handed. HeroFilterData keeps a full list of choices per slot. Setting a slot's pick
 * reruns FilterHeroes, which hides that hero from the other two slots and rebuilds their lists. It
 * then restores their earlier picks where they are still present and calls the doFilter callback.
 * selectedHeroes turns the three picks into one regular expression.
 */
using SyriZa.Model.Helpers;
using static SyriZa.Model.Helpers.ImageHelper;
using SyriZa.Settings.Global;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class AnalyticsVM : OnPropertyChange, IMainTabContent
    {
        private int _selectedTabIndex;

        public int selectedTabIndex { get { return _selectedTabIndex; } set { _selectedTabIndex = value; OnPropertyChanged("selectedTabIndex"); } }

        private ObservableCollection<IATab> _tabs;
        /// <summary>
        /// The setter raises a change notice, so replacing the whole collection refreshes bound
        /// views; adds and removes inside the collection notify through ObservableCollection
        /// itself.
        /// </summary>
        public ObservableCollection<IATab> tabs
        {
            get
            {
                return _tabs;
            }
            set
            {
                _tabs = value;
                OnPropertyChanged("tabs");
            }
        }

        public AnalyticsVM()
        {
            tabs = new ObservableCollection<IATab>() {
                new ATabSettingsVM(t =>
                {
                    // Keeps every ATabSettingsVM already in the list, appends the received tabs
                    // after them and installs a new collection through the setter, so tabs from an
                    // earlier call are dropped rather than piled up. Example: with [settings, X,
                    // Y] and t = [Z], the result is [settings, Z].
                    var temp = tabs.Where(w => w is ATabSettingsVM).ToList();
                    temp.AddRange(t);
                    tabs = new ObservableCollection<IATab>(temp);
                })
            };
        }
    }

    /// <summary>
    /// Wraps a sequence of per-slot hero filters in an observable collection; the items are copied
    /// into it once, in the constructor.
    /// </summary>
    public class TeamFilterData : OnPropertyChange
    {
        private ObservableCollection<HeroFilterData> _fheroes;
        public ObservableCollection<HeroFilterData> fheroes
        {
            get { return _fheroes; }
            set { _fheroes = value; OnPropertyChanged("fheroes"); }
        }

        public TeamFilterData(IEnumerable<HeroFilterData> heroes)
        {
            fheroes = new ObservableCollection<HeroFilterData>(heroes);
        }
    }

    /// <summary>
    /// One row of three hero pickers tied to a race. The originalHeroes lists hold the full choices
    /// and are not changed after construction; heroes1 to heroes3 are the filtered lists rebuilt
    /// from them on each filter pass.
    /// </summary>
    public class HeroFilterData : OnPropertyChange
    {
        private List<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> originalHeroes1;
        private List<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> originalHeroes2;
        private List<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> originalHeroes3;

        public Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData race { get; set; }

        private ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> _heroes1;
        public ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> heroes1
        {
            get { return _heroes1; }
            set { _heroes1 = value; OnPropertyChanged("heroes1"); }
        }

        private ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> _heroes2;
        public ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> heroes2
        {
            get { return _heroes2; }
            set { _heroes2 = value; OnPropertyChanged("heroes2"); }
        }

        private ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> _heroes3;
        public ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> heroes3
        {
            get { return _heroes3; }
            set { _heroes3 = value; OnPropertyChanged("heroes3"); }
        }

        private Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData _selectedHero1;
        public Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData selectedHero1
        {
            get { return _selectedHero1; }
            set { _selectedHero1 = value; OnPropertyChanged("selectedHero1"); FilterHeroes(cbIndex.slectedHero1); }
        }
        private Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData _selectedHero2;
        public Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData selectedHero2
        {
            get { return _selectedHero2; }
            set { _selectedHero2 = value; OnPropertyChanged("selectedHero2"); FilterHeroes(cbIndex.slectedHero2); }
        }
        private Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData _selectedHero3;
        public Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData selectedHero3
        {
            get { return _selectedHero3; }
            set { _selectedHero3 = value; OnPropertyChanged("selectedHero3"); FilterHeroes(cbIndex.slectedHero3); }
        }

        /// <summary>
        /// The picks as they stood at the end of the previous FilterHeroes pass; a rebuilt list
        /// uses them to find the same hero again by code.
        /// </summary>
        private Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData __selectedHero1;
        private Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData __selectedHero2;
        private Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData __selectedHero3;

        /// <summary>
        /// Joins the three codes with underscores between ^ and $, using .* for any slot without a
        /// code so that slot matches anything. Example: only slot 1 set to code X gives ^X_.*_.*$;
        /// all three empty gives null instead of a pattern.
        /// </summary>
        public string selectedHeroes
        {
            get {
                if (string.IsNullOrWhiteSpace(selectedHero1?.code) && string.IsNullOrWhiteSpace(selectedHero2?.code) && string.IsNullOrWhiteSpace(selectedHero3?.code))
                    return null;
                string left = string.IsNullOrWhiteSpace(selectedHero1?.code) ? ".*" : selectedHero1?.code;
                string oleft = string.IsNullOrWhiteSpace(selectedHero2?.code) ? ".*" : selectedHero2?.code;
                string mleft = string.IsNullOrWhiteSpace(selectedHero3?.code) ? ".*" : selectedHero3?.code;

                return $"^{left}_{oleft}_{mleft}$";
            }
        }

        /// <summary>
        /// Names the slot whose setter started a filter pass; that slot's list and pick are left as
        /// they are.
        /// </summary>
        private enum cbIndex
        {
            slectedHero1,
            slectedHero2,
            slectedHero3
        }

        private void FilterHeroes(cbIndex ind)
        {
            // Each pass starts again from the full lists, so a hero hidden earlier comes back once
            // the pick that hid it is cleared.
            var _heroesLeft = originalHeroes1.AsEnumerable();
            var _heroesOleft = originalHeroes2.AsEnumerable();
            var _heroesMleft = originalHeroes3.AsEnumerable();

            // A pick with a non-null icon hides that hero, matched by code, from the other two
            // slots; a pick whose icon is null hides nothing. Example: slot 1 holds A and slot 3
            // holds B, so slot 1 loses B, slot 2 loses A and B, and slot 3 loses A.
            if (_selectedHero1?.icon != null)
            {
                _heroesOleft = _heroesOleft.Where(w => w?.code != _selectedHero1?.code);
                _heroesMleft = _heroesMleft.Where(w => w?.code != _selectedHero1?.code);
            }

            if (_selectedHero2?.icon != null)
            {
                _heroesLeft = _heroesLeft.Where(w => w?.code != _selectedHero2?.code);
                _heroesMleft = _heroesMleft.Where(w => w?.code != _selectedHero2?.code);
            }

            if (_selectedHero3?.icon != null)
            {
                _heroesLeft = _heroesLeft.Where(w => w?.code != _selectedHero3?.code);
                _heroesOleft = _heroesOleft.Where(w => w?.code != _selectedHero3?.code);
            }

            // Backing fields are written directly, because going through the setters would start
            // FilterHeroes again inside this pass. The pick is looked up by code in the new list:
            // a hidden earlier pick with a code gives null, and an earlier pick that is null or
            // has no code gives the first entry whose code is null, if any.
            if (ind != cbIndex.slectedHero1)
            {
                _heroes1 = new ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(_heroesLeft);
                OnPropertyChanged("heroes1");
                _selectedHero1 = _heroes1.FirstOrDefault(f => f?.code == __selectedHero1?.code);
                OnPropertyChanged("selectedHero1");
            }

            if (ind != cbIndex.slectedHero2)
            {
                _heroes2 = new ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(_heroesOleft);
                OnPropertyChanged("heroes2");
                _selectedHero2 = _heroes2.FirstOrDefault(f => f?.code == __selectedHero2?.code);
                OnPropertyChanged("selectedHero2");
            }

            if (ind != cbIndex.slectedHero3)
            {
                _heroes3 = new ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(_heroesMleft);
                OnPropertyChanged("heroes3");
                _selectedHero3 = _heroes3.FirstOrDefault(f => f?.code == __selectedHero3?.code);
                OnPropertyChanged("selectedHero3");
            }

            // Saved after the rebuilds, so the next pass restores these picks, including the one
            // just set through a setter.
            __selectedHero1 = selectedHero1;
            __selectedHero2 = selectedHero2;
            __selectedHero3 = selectedHero3;

            // doFilter may be null; when present it runs after every pass, once all three lists
            // and picks are settled.
            doFilter?.Invoke();
        }

        SyriZa.Model.Helpers.DoSmth doFilter;

        /// <summary>
        /// Copies each input sequence and puts an entry built from null at the front of every list,
        /// ahead of the real heroes. Only the list setters are used here, not the pick setters, so
        /// no filter pass runs during construction.
        /// </summary>
        public HeroFilterData(Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData race, IEnumerable<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> heroes1, IEnumerable<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> heroes2, IEnumerable<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData> heroes3, SyriZa.Model.Helpers.DoSmth doFilter)
        {
            this.race = race;
            this.doFilter = doFilter;
            originalHeroes1 = new List<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(heroes1);
            originalHeroes2 = new List<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(heroes2);
            originalHeroes3 = new List<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(heroes3);

            originalHeroes1.Insert(0, new Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData(null));
            originalHeroes2.Insert(0, new Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData(null));
            originalHeroes3.Insert(0, new Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData(null));

            this.heroes1 = new ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(originalHeroes1);
            this.heroes2 = new ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(originalHeroes2);
            this.heroes3 = new ObservableCollection<Model.Views.MainTabs.TabProfile.StatDataGrid.ImgData>(originalHeroes3);
        }
    }

    /// <summary>
    /// Plain carrier of three HeroData lists, one per slot; it does nothing with them itself.
    /// </summary>
    public class HeroFilterPreData
    {
        public List<Model.Helpers.Statistic.Model.HeroData> heroes1;
        public List<Model.Helpers.Statistic.Model.HeroData> heroes2;
        public List<Model.Helpers.Statistic.Model.HeroData> heroes3;
    }
}
