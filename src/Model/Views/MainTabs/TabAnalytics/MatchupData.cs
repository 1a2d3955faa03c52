/*
 * Holds the replays of one matchup tab, turns them into per-map statistic rows, and keeps the
 * player, map and hero filter lists that decide which replays count. Add stores each replay, and
 * the first call also builds the header from the races of the first and last team. Calculate
 * filters the stored replays by unchecked players, unchecked maps and hero patterns, groups the
 * rest by map, and builds race, hero-versus-hero and efficiency cells for each map. When a kind of
 * filter is not active, Calculate rebuilds that filter's lists from the surviving replays. Plain
 * and alias or custom-name variants are kept side by side, so the toggles can swap them on a
 * background worker and carry the checked state across. Each filter change is reported through a
 * delegate that receives tabID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Statistic;
using SyriZa.Model.Helpers.Statistic.Model;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header;
using SyriZa.Settings.Global;
using EvmeRa.Model.Data;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class MatchupData : OnPropertyChange, ITabControlScroll
    {
        /// <summary>
        /// The new Guid identifies this tab in every callback, and original_replays starts empty so
        /// Add and Calculate can use it at once.
        /// </summary>
        public MatchupData(SetGuid selectTab, SetIsCheckedInTab dfilterByPlayer, SetIsCheckedInTab dfilterByMap, SetGuid dfilterByHeroes)
        {
            this.dfilterByPlayer = dfilterByPlayer;
            this.dfilterByMap = dfilterByMap;
            this.dfilterByHeroes = dfilterByHeroes;
            this.selectTab = selectTab;
            tabID = Guid.NewGuid();
            original_replays = new List<ReplayStatisticInfo>();
        }

        private SetIsCheckedInTab dfilterByPlayer;
        private SetIsCheckedInTab dfilterByMap;
        private SetGuid dfilterByHeroes;

        /// <summary>
        /// Assigned once in the constructor and passed as the first argument to selectTab,
        /// dfilterByPlayer, dfilterByMap and dfilterByHeroes.
        /// </summary>
        public Guid tabID { get; private set; }
        public int tab_number { get; set; } = 1;
        public Header_base header { get; set; }

        private ObservableCollection<MatchupData_Map> _maps;
        public ObservableCollection<MatchupData_Map> maps
        {
            get => _maps;
            set
            {
                _maps = value;
                OnPropertyChanged("maps");
            }
        }
        /// <summary>
        /// Returns this instance itself, not a copy or a title string.
        /// </summary>
        public object MenuHeader => this;
        private SetGuid selectTab;
        /// <summary>
        /// A new command object is created on every get, and running it reports tabID through
        /// selectTab; nothing happens if selectTab is null.
        /// </summary>
        public WizardCommand ITabSelect => new WizardCommand(() => selectTab?.Invoke(tabID));

        private bool _IsChecked;

        public bool IsChecked
        {
            get => _IsChecked;
            set
            {
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// left and right hold the sorted races of the first and last team of the first added
        /// replay; they stay null until Add runs, and CheckRaces compares against them.
        /// </summary>
        private List<Header_base.HeaderPreData> left;
        private List<Header_base.HeaderPreData> right;
        private List<ReplayStatisticInfo> original_replays;

        /// <summary>
        /// Only the first call builds the header, so the key and isCode of that call are the ones
        /// kept, and later calls just append the replay. The replay must have at least one team.
        /// Players are ordered by the numeric value of their race, so left and right are sorted
        /// race lists whatever the slot order was.
        /// </summary>
        public void Add(string key, ReplayStatisticInfo replay, bool isCode, bool isFact)
        {
            if (header == null)
            {
                left = replay.teams.FirstOrDefault().players.OrderBy(o => (int)o.GetRace(isFact)).Select(s => new Header_base.HeaderPreData { race = s.GetRace(isFact) }).ToList();
                right = replay.teams.LastOrDefault().players.OrderBy(o => (int)o.GetRace(isFact)).Select(s => new Header_base.HeaderPreData { race = s.GetRace(isFact) }).ToList();
                header = Header_base.Create(key, isCode, true, left, right);
            }
            original_replays.Add(replay);
        }

        private ObservableCollection<PlayerFilterData> _players;
        public ObservableCollection<PlayerFilterData> players
        {
            get => _players;
            set
            {
                _players = value;
                OnPropertyChanged("players");
            }
        }
        private ObservableCollection<MapFilterData> _fmaps;
        public ObservableCollection<MapFilterData> fmaps
        {
            get => _fmaps;
            set
            {
                _fmaps = value;
                OnPropertyChanged("fmaps");
            }
        }
        private ObservableCollection<TeamFilterData> _fteams;
        public ObservableCollection<TeamFilterData> fteams
        {
            get => _fteams;
            set
            {
                _fteams = value;
                OnPropertyChanged("fteams");
            }
        }
        public List<PlayerFilterData> selectedPlayers { get; set; }
        public List<MapFilterData> selectedMaps { get; set; }

        /// <summary>
        /// Starts true, so the first press of ICheckUncheckPlayers unchecks every player.
        /// </summary>
        private bool playerChecked = true;
        /// <summary>
        /// Each press flips the flag, applies it to every entry, then reports once with Guid.Empty
        /// in place of a single player id. When players is null the flag is left unchanged.
        /// </summary>
        public WizardCommand ICheckUncheckPlayers => new WizardCommand(
        () =>
        {
            if (players != null)
            {
                playerChecked = !playerChecked;
                foreach (var c in players)
                {
                    c.UpdateChecked(playerChecked);
                }
                dfilterByPlayer?.Invoke(tabID, Guid.Empty, playerChecked);
            }
        });

        /// <summary>
        /// Starts true, so the first press of ICheckUncheckMaps unchecks every map.
        /// </summary>
        private bool mapChecked = true;
        /// <summary>
        /// Same scheme as the player command: flip, apply to every map entry, then report once with
        /// Guid.Empty.
        /// </summary>
        public WizardCommand ICheckUncheckMaps => new WizardCommand(
        () =>
        {
            if (fmaps != null)
            {
                mapChecked = !mapChecked;
                foreach (var c in fmaps)
                {
                    c.UpdateChecked(mapChecked);
                }
                dfilterByMap?.Invoke(tabID, Guid.Empty, mapChecked);
            }
        });

        private bool _heroes_IsChecked = true;
        public bool heroes_IsChecked
        {
            get => _heroes_IsChecked;
            set
            {
                _heroes_IsChecked = value;
                OnPropertyChanged("heroes_IsChecked");
                // heroesVisibility is computed from this flag, so it needs its own change notice,
                // or bound visibility would not update.
                OnPropertyChanged("heroesVisibility");
            }
        }
        public Visibility heroesVisibility => !heroes_IsChecked ? Visibility.Collapsed : Visibility.Visible;

        private bool _heroesEff_IsChecked = true;
        public bool heroesEff_IsChecked
        {
            get => _heroesEff_IsChecked;
            set
            {
                _heroesEff_IsChecked = value;
                OnPropertyChanged("heroesEff_IsChecked");
                // Same reason as heroesVisibility: the computed heroesEffVisibility would not
                // refresh without this notice.
                OnPropertyChanged("heroesEffVisibility");
            }
        }
        public Visibility heroesEffVisibility => !heroesEff_IsChecked ? Visibility.Collapsed : Visibility.Visible;
        private bool _akaPlayers_IsChecked;
        public bool akaPlayers_IsChecked
        {
            get => _akaPlayers_IsChecked;
            set
            {
                _akaPlayers_IsChecked = value;
                OnPropertyChanged("akaPlayers_IsChecked");
                // Each change starts a background reload that swaps players between the
                // alias-grouped list and the per-name list.
                if (_akaPlayers_IsChecked)
                    LoadAccounts(true);
                else
                    LoadAccounts(false);
            }
        }
        /// <summary>
        /// DoWork writes the _players field directly, with no notification. The "players" change is
        /// raised only in RunWorkerCompleted, after the swap has finished.
        /// </summary>
        private void LoadAccounts(bool IsAkaPlayers)
        {
            using (var bw = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true })
            {
                bw.DoWork += (ss, e) =>
                {
                    if (IsAkaPlayers)
                        SetAkaPlayers();
                    else
                        SetOriginalPlayers();
                };
                bw.ProgressChanged += (s, e) =>
                {

                };
                bw.RunWorkerCompleted += (s, e) =>
                {
                    ShowPlayersFilter();
                };

                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// players_replay has one entry per race and name, players_aka merges entries that share a
        /// key, and IsAkaOn records which of the two Calculate should publish.
        /// </summary>
        private List<PlayerFilterData> players_replay;
        private List<PlayerFilterData> players_aka;
        private bool IsAkaOn;

        /// <summary>
        /// Needs players_aka from an earlier Calculate. An alias entry ends up checked if any of
        /// its replayNames belonged to a checked entry. Example: "Bob" checked and "Rob" unchecked
        /// under the same alias gives a checked alias entry.
        /// </summary>
        public void SetAkaPlayers()
        {
            IsAkaOn = true;
            var old_selected = players?.Where(w => w.isChecked).SelectMany(s => s.replayNames).ToList();
            foreach (var sp in players_aka)
            {
                sp.UpdateChecked(old_selected.Count(c => sp.replayNames.Contains(c)) > 0);
            }
            _players = new ObservableCollection<PlayerFilterData>(players_aka);
        }

        /// <summary>
        /// Raises the notice that SetAkaPlayers and SetOriginalPlayers skip when they replace
        /// _players.
        /// </summary>
        public void ShowPlayersFilter()
        {
            OnPropertyChanged("players");
        }

        /// <summary>
        /// Goes the other way: a per-name entry is checked when its playerName is among the replay
        /// names of checked entries, so unchecking an alias unchecks every name under it.
        /// </summary>
        public void SetOriginalPlayers()
        {
            IsAkaOn = false;
            var old_selected = players?.Where(w => w.isChecked).SelectMany(s => s.replayNames).ToList();
            foreach (var sp in players_replay)
            {
                sp.UpdateChecked(old_selected.Contains(sp.playerName));
            }
            _players = new ObservableCollection<PlayerFilterData>(players_replay);
        }

        private bool _customNames_IsChecked;
        public bool customNames_IsChecked
        {
            get => _customNames_IsChecked;
            set
            {
                _customNames_IsChecked = value;
                OnPropertyChanged("customNames_IsChecked");
                // Each change starts a background reload that swaps fmaps between the custom-named
                // and the parsed-name map lists.
                if (_customNames_IsChecked)
                    LoadCustomMapNames(true);
                else
                    LoadCustomMapNames(false);
            }
        }
        /// <summary>
        /// Same pattern as LoadAccounts: the worker replaces _fmaps, and the "fmaps" notice is
        /// raised only on completion.
        /// </summary>
        private void LoadCustomMapNames(bool IsCustomNames)
        {
            using (var bw = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true })
            {
                bw.DoWork += (ss, e) =>
                {
                    if (IsCustomNames)
                        SetMapCustomNames();
                    else
                        SetMapOriginalNames();
                };
                bw.ProgressChanged += (s, e) =>
                {

                };
                bw.RunWorkerCompleted += (s, e) =>
                {
                    ShowMapFilter();
                };

                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// map_replay groups replays by parsed map name, map_custom by alternative name where one
        /// exists, and IsMapCustomNamesOn records which one Calculate publishes.
        /// </summary>
        private List<MapFilterData> map_replay;
        private List<MapFilterData> map_custom;
        private bool IsMapCustomNamesOn;

        /// <summary>
        /// A custom entry stays checked if any of its raw map strings belonged to a checked entry
        /// of the current list.
        /// </summary>
        public void SetMapCustomNames()
        {
            IsMapCustomNamesOn = true;
            var old_selected = fmaps?.Where(w => w.isChecked).SelectMany(s => s.mapOriginalNames).ToList();
            foreach (var sp in map_custom)
            {
                sp.UpdateChecked(old_selected.Count(c => sp.mapOriginalNames.Contains(c)) > 0);
            }
            _fmaps = new ObservableCollection<MapFilterData>(map_custom);
        }

        public void ShowMapFilter()
        {
            OnPropertyChanged("fmaps");
        }

        /// <summary>
        /// Matches by overlap of the raw map strings, so checked state survives the swap in both
        /// directions.
        /// </summary>
        public void SetMapOriginalNames()
        {
            IsMapCustomNamesOn = false;
            var old_selected = fmaps?.Where(w => w.isChecked).SelectMany(s => s.mapOriginalNames).ToList();
            foreach (var sp in map_replay)
            {
                sp.UpdateChecked(old_selected.Count(c => sp.mapOriginalNames.Contains(c)) > 0);
            }
            _fmaps = new ObservableCollection<MapFilterData>(map_replay);
        }

        /// <summary>
        /// The filter flags say which filter the user is editing. That filter's list is used to
        /// exclude replays but is not rebuilt, while the other lists are rebuilt from the filtered
        /// replays.
        /// </summary>
        public void Calculate(List<List<string>> alterMaps, bool isCode, bool isFactRace, bool filterByPlayer, bool filterByMap, bool filterByHeroes)
        {
            List<MatchupData_Map> items = new List<MatchupData_Map>();
            if (original_replays != null)
            {
                var t = original_replays.AsEnumerable();
                // A replay is dropped if any of its players matches an unchecked entry by both
                // name and race. Example: with "[X] Bob" unchecked, a replay where Bob plays race
                // X goes, but one where Bob plays another race stays.
                if (filterByPlayer)
                    t = t.Where(w => w.GetPlayers().Count(c => players.Count(cc => !cc.isChecked && cc.replayNames.Contains(c.name) && c.GetRace(isFactRace) == cc.GetRace(isFactRace)) > 0) == 0);
                // A replay is dropped when its raw map string appears in the mapOriginalNames of
                // an unchecked map entry.
                if (filterByMap)
                    t = t.Where(w => fmaps.Count(c => !c.isChecked && c.mapOriginalNames.Contains(w.map)) == 0);

                #region filter by heroes
                if (filterByHeroes)
                {
                    List<ReplayStatisticInfo> xt = new List<ReplayStatisticInfo>();

                    // Each non-blank selectedHeroes string is a regex pattern, tagged with its own
                    // Guid so that identical patterns still count separately.
                    var ft = fteams.SelectMany(s => s.fheroes.Select(ss => new KeyValuePair<string, Guid>(ss.selectedHeroes, Guid.NewGuid()))).Where(w => !string.IsNullOrWhiteSpace(w.Key)).ToList();
                    // counter is the number of team filters that have at least one non-blank
                    // pattern.
                    var counter = fteams.Count(s => s.fheroes.Select(ss => ss.selectedHeroes).Where(w => !string.IsNullOrWhiteSpace(w)).Count() > 0);
                    foreach (var r in t)
                    {
                        // Pairs each player's h_key_codes with the id of that player's team, so
                        // matches can be counted per team.
                        var keys = r.teams.SelectMany(s => s.players.Select(s1 => new KeyValuePair<string, Guid>(s1.h_key_codes, s.teamId))).ToList();
                        List<KeyValuePair<Guid, Guid>> matched = new List<KeyValuePair<Guid, Guid>>();
                        foreach (var ou in ft)
                        {
                            foreach (var s1 in keys)
                            {
                                // A new Regex is built for every pattern and player pair; a
                                // malformed pattern makes the constructor throw, which ends
                                // Calculate.
                                if (new System.Text.RegularExpressions.Regex(ou.Key).IsMatch(s1.Key))
                                {
                                    matched.Add(new KeyValuePair<Guid, Guid>(ou.Value, s1.Value));
                                }
                            }
                        }
                        // The replay is kept only if every pattern matched some player and the
                        // matches cover at least counter distinct teams. Example: patterns p1 and
                        // p2 from two team filters give ft.Count 2 and counter 2; if both match
                        // only players of one team, the replay is rejected. Which side a team is
                        // on is not checked, so swapped sides still pass. With no patterns, 0
                        // equals 0 and every replay is kept.
                        if (matched.GroupBy(g => g.Key).Count() == ft.Count)
                        {
                            if (matched.GroupBy(g => g.Value).Count() >= counter)
                                xt.Add(r);
                        }
                    }
                    t = xt.AsEnumerable();
                }
                #endregion

                // SByMap.Calculate receives the filtered replays and alterMaps, and each result
                // supplies a map, its replays and isFixed.
                List<ReplayStatisticInfo> temp = new List<ReplayStatisticInfo>(t);
                var sbm_r = SByMap.Calculate(temp, alterMaps);
                items = sbm_r.Select(s =>
                {
                    // Race win rates become the left cells, and SByHero rows become the centre
                    // cell. Rows with isFixed get a WhiteSmoke background, others a null brush.
                    var r = SByRace.Calculate(s.replays, isFactRace).races;
                    var leftRaces = r.Select(s1 => new Cell_stat_race.Stat_Data_Rows(s1.winrate, s1.races.Select(s2 => new ImgData(GlobalSettings.Instance.races[s2]) { text = Converters.GetRaceShortName(s2), tooltip = Converters.GetRaceShortName(s2), isCode = isCode, code = Converters.GetRaceShortName(s2) }).ToList())).ToList();
                    var c = SByHero.Calculate(s.replays);
                    var centerStats = new Cell_stat_vs_hero(
                        isCode,
                        c.Select(sh => new Cell_stat_vs_hero.Cell_stat_vs_hero_row(sh.heroesRow.Select(h => new Cell_stat_vs_hero.Cell_stat_vs_hero_row.HeroesTeam(h.heroesPerTeam.Select(hs => new Cell_stat_vs_hero.Cell_stat_vs_hero_row.HeroesPlayer(hs.Select(ri => new ImgData(ImageHelper.GetIconImg(ri.code))
                        {
                            text = ri.name,
                            tooltip = ri.name,
                            isCode = isCode,
                            code = ri.code
                        }))), h.winrate)))),
                        s.isFixed ? System.Windows.Media.Brushes.WhiteSmoke : (System.Windows.Media.SolidColorBrush)null,
                        s.isFixed);


                    // The efficiency column keeps the first row for each h_key and orders the rows
                    // by efficiency_value, highest first.
                    var rightStats = new Cell_stat_vs_hero(
                        isCode,
                        c.SelectMany(g => g.heroesRow)
                        .GroupBy(g => g.h_key)
                        .Select(sg => sg.FirstOrDefault())
                        .OrderByDescending(o => o.efficiency_value)
                        .Select(sg => new Cell_stat_vs_hero.Cell_stat_vs_hero_row(
                        sg.heroesPerTeam.Select(si => si.Select(sii => new ImgData(ImageHelper.GetIconImg(sii.code)) { text = sii.name, tooltip = sii.name, isCode = isCode, code = sii.code }))
                        , sg.efficiency, sg.efficiency_value)),
                        null,
                        false);
                    return new MatchupData_Map(new Cell_text(s.map, s.isFixed ? System.Windows.Media.Brushes.WhiteSmoke : (System.Windows.Media.SolidColorBrush)null, s.isFixed), new Cell_stat_race(leftRaces, s.isFixed ? System.Windows.Media.Brushes.WhiteSmoke : (System.Windows.Media.SolidColorBrush)null, s.isFixed), centerStats, rightStats, s.replays);
                }
                ).ToList();
                // While the player filter is active, t already lacks the replays of unchecked
                // players, so rebuilding here would drop exactly those entries.
                if (!filterByPlayer)
                {
                    // The key "[race] name" gives a player who used two races two entries. count
                    // is the number of appearances, and the list is sorted by count, highest
                    // first, then by text.
                    players_replay = t.SelectMany(s => s.GetPlayers())
                        .GroupBy(g => "[" + Converters.GetRaceShortName(g.GetRace(isFactRace)) + "] " + g.name)
                        .ToDictionary(g => g.Key, g => g.ToList()).Select(s =>
                    {
                        var f = s.Value.FirstOrDefault();
                        return new PlayerFilterData(f.GetRace(true), f.GetRace(false), isFactRace, f.name, null, s.Value.Count, (id, bo) =>
                    {
                        dfilterByPlayer?.Invoke(tabID, id, bo);
                    })
                        { playerAka = GlobalSettings.Instance.GetAka(f.name) };
                    }).
                        OrderByDescending(o => o.count)
                        .ThenBy(o => o.text).ToList();

                    // Merges entries by key, taking races and playerAka from the first entry, the
                    // distinct union of replay names, and the sum of counts.
                    players_aka = players_replay.GroupBy(g => g.key).ToDictionary(g => g.Key, g => g.ToList()).Select(s =>
                    {
                        var f = s.Value.FirstOrDefault();
                        return new PlayerFilterData(f.GetRace(true), f.GetRace(false), isFactRace, f.playerAka, s.Value.SelectMany(sr => sr.replayNames).Distinct().ToList(), s.Value.Sum(m => m.count), (id, bo) =>
                        {
                            dfilterByPlayer?.Invoke(tabID, id, bo);
                        });
                    }).
                        OrderByDescending(o => o.count)
                        .ThenBy(o => o.text).ToList();
                    players = new ObservableCollection<PlayerFilterData>(IsAkaOn ? players_aka : players_replay);
                }
                if (!filterByMap)
                {
                    // Each entry keeps every raw map string of its group, because the map filter
                    // matches on those strings, not on the parsed name.
                    map_replay = t.GroupBy(s => SyriZa.Model.Helpers.Helper.parseMapPath(s.map)).ToDictionary(g => g.Key, g => g.ToList()).Select(s => new MapFilterData(s.Key, s.Value.Select(sv => sv.map).ToList(), s.Value.Count, (id, bo) =>
                    {
                        dfilterByMap?.Invoke(tabID, id, bo);
                    })).
                        OrderByDescending(o => o.count).
                        ThenBy(o => o.text).ToList();
                    map_custom = t.GroupBy(s =>
                    {
                        var k = SyriZa.Model.Helpers.Helper.parseMapPath(s.map);

                        // The first alterMaps group with a string ending in the parsed name
                        // supplies that group's first element as the name. Example: k "Plains"
                        // with group ["Plains Remix", "maps/Plains"] yields "Plains Remix";
                        // without such a group k itself is used.
                        var r = alterMaps.Where(w => w.Count(wc => wc.EndsWith(k)) > 0).Select(ss => ss.FirstOrDefault()).FirstOrDefault();
                        if (string.IsNullOrWhiteSpace(r))
                            return k;
                        return r;



                    }).ToDictionary(g => g.Key, g => g.ToList()).Select(s => new MapFilterData(s.Key, s.Value.Select(sv => sv.map).ToList(), s.Value.Count, (id, bo) =>
                    {
                        dfilterByMap?.Invoke(tabID, id, bo);
                    })).
                        OrderByDescending(o => o.count).
                        ThenBy(o => o.text).ToList();
                    fmaps = new ObservableCollection<MapFilterData>(IsMapCustomNamesOn ? map_custom : map_replay);
                }
                // Team filters follow the teams of the first surviving replay. Races are taken in
                // numeric order, and a race that has no players in t yields a null entry.
                if (!filterByHeroes)
                {
                    var data = t.SelectMany(s => s.GetPlayers()).GroupBy(g => g.GetRace(isFactRace)).ToDictionary(g => g.Key, g => g.ToList());
                    var firstReplay = t.FirstOrDefault();
                    fteams = new ObservableCollection<TeamFilterData>(firstReplay.teams.Select(st => new TeamFilterData(st.races(isFactRace).OrderBy(o => (int)o).Select(sr =>
                    {
                        if (!data.ContainsKey(sr))
                            return (HeroFilterData)null;
                        var t1 = new ImgData(GlobalSettings.Instance.races[sr])
                        {
                            text = Converters.GetRaceShortName(sr),
                            tooltip = Converters.GetRaceShortName(sr),
                            isCode = isCode,
                            code = Converters.GetRaceShortName(sr)
                        };

                        // t2l, t2m and t2r collect the distinct first, second and third heroes by
                        // code that were played by any player of that race.
                        var t2l = data[sr].SelectMany(sm => sm.heroes.Take(1)).GroupBy(g => g.code).Select(sd => sd.FirstOrDefault()).Select(d => new ImgData(ImageHelper.GetIconImg(d.code)) { text = d.name, tooltip = d.name, isCode = isCode, code = d.code });
                        var t2m = data[sr].SelectMany(sm => sm.heroes.Skip(1).Take(1)).GroupBy(g => g.code).Select(sd => sd.FirstOrDefault()).Select(d => new ImgData(ImageHelper.GetIconImg(d.code)) { text = d.name, tooltip = d.name, isCode = isCode, code = d.code });
                        var t2r = data[sr].SelectMany(sm => sm.heroes.Skip(2).Take(1)).GroupBy(g => g.code).Select(sd => sd.FirstOrDefault()).Select(d => new ImgData(ImageHelper.GetIconImg(d.code)) { text = d.name, tooltip = d.name, isCode = isCode, code = d.code });

                        return new HeroFilterData(t1, t2l, t2m, t2r, () => { dfilterByHeroes?.Invoke(tabID); });
                    }))).Where(w => w != null));
                }
            }
            // Runs whether or not replays exist, so maps is always replaced, with an empty
            // collection when original_replays is null.
            maps = new ObservableCollection<MatchupData_Map>(items);
        }

        /// <summary>
        /// Returns true when both lists are empty or null. Otherwise it accepts t1 within left and
        /// t2 within right, or the sides swapped, counting duplicates. Example: t1 [A,A] against
        /// left [A,B,C] leaves [A], so that pairing fails.
        /// </summary>
        public bool CheckRaces(List<Race> t1, List<Race> t2)
        {
            if ((t1 == null || t1.Count == 0) && (t2 == null || t2.Count == 0))
                return true;


            var to2 = left?.Select(s => s.race).ToList();
            var m2 = right?.Select(s => s.race).ToList();

            if (Except(t1, to2).Count() == 0 &&
                Except(t2, m2).Count() == 0)
                return true;
            if (Except(t1, m2).Count() == 0 &&
                Except(t2, to2).Count() == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Removes one occurrence from a copy of from for each element of by, and stops early once
        /// the copy is empty; an empty result means by holds every element of from at least as
        /// often.
        /// </summary>
        private List<T> Except<T>(List<T> from, List<T> by)
        {
            var rf = new List<T>(from);
            foreach (var s in by)
            {
                if (rf.Count == 0)
                    break;
                var sd = rf.IndexOf(s);
                if (sd > -1)
                    rf.RemoveAt(sd);
            }
            return rf;
        }
    }
}
