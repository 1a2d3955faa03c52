/*
 * Builds a player's profile statistics from a list of replay results. It counts games and wins per
 * map, map against opponent races, own race, own race against opponent races, hero set, hero set
 * against opponent races, teammate, and teammate against opponent races. The constructor does all
 * the work. Each breakdown groups every replay and the winning subset by the same key, then fills
 * one PI row per key with counts and ratios. Fix then turns each row's ratios into a percentage
 * score, and the rows are sorted by it. The "best" properties take the top row, and any exception
 * goes to ExceptionFunctions.Catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows;
using EvmeRa.Model.Data;
using SyriZa.Model.Views.MainTabs.TabProfile.Logic;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid;
using SyriZa.Model.Helpers;

namespace SyriZa.Model.Views.MainTabs.TabProfile
{
    public class PersonalInfo : OnPropertyChange
    {
        /// <summary>
        /// Image of the own race whose row ranks first in races; stays null when there are no
        /// replays.
        /// </summary>
        public ImgData race_best { get; set; }

        /// <summary>
        /// Rows for the tracked player's own race, sorted by score, highest first; each data value
        /// is an ImgData.
        /// </summary>
        public ObservableCollection<PI> races { get; set; }

        /// <summary>
        /// At most 20 rows keyed by own race plus the sorted set of opponent races; data2 holds the
        /// opponent race images.
        /// </summary>
        public ObservableCollection<PI> races_vs { get; set; }

        /// <summary>
        /// Copy of the hero image list from the top row of heroes.
        /// </summary>
        public ObservableCollection<ImgData> heroes_best { get; set; }

        public ObservableCollection<PI> heroes { get; set; }

        public ObservableCollection<PI> heroes_vs { get; set; }

        /// <summary>
        /// Map key, as given by map_work(true), of the top row in maps.
        /// </summary>
        public string map_best { get; set; }

        public ObservableCollection<PI> maps { get; set; }

        public ObservableCollection<PI> maps_vs { get; set; }
        /// <summary>
        /// Mean APM over every owner entry in every replay, not only over wins.
        /// </summary>
        public double APM { get; set; } 
        /// <summary>
        /// Colour used most often by owner entries; on a tie in count, the stable OrderBy leaves
        /// the tied colour enumerated last at the end, and that one is chosen.
        /// </summary>
        public SolidColorBrush color { get; set; }

        public ImageSource mapPreview
        {
            get; private set;
        }

        public string teammate_best { get; set; }

        public ObservableCollection<PI> teammates { get; set; }

        public ObservableCollection<PI> teammates_vs { get; set; }

        /// <summary>
        /// filter is only read for switch_to_text_IsChecked, which is copied into isCode on every
        /// ImgData built here. With a null or empty replay list every property stays null.
        /// </summary>
        public PersonalInfo(LStatBase.LProfileView_params_filter filter, List<Helpers.Search.StatReturnData> replays)
        {
            try
            {
                if ((replays?.Count ?? 0) > 0)
                {
                    // A replay counts as a win when at least one owner entry on team_left has win
                    // set, so wins is always a subset of replays.
                    List<Helpers.Search.StatReturnData> wins = replays.Where(w => w.team_left.Count(c => c.owner && c.win) > 0).ToList();
                    // One element per owner entry, so a replay with two owner entries adds two;
                    // players_w does the same for wins only.
                    List<Helpers.Search.StatReturnData.PlayerData> players = replays.SelectMany(s => s.team_left).Where(w => w.owner).ToList();
                    List<Helpers.Search.StatReturnData.PlayerData> players_w = wins.SelectMany(s => s.team_left).Where(w => w.owner).ToList();

                    // Average throws on an empty sequence, so replays with no owner entry at all
                    // end in the catch block with the remaining properties null.
                    APM = players.Average(a => a.APM);

                    color = players.GroupBy(g => g.color).ToDictionary(d => d.Key, d => d.Count()).OrderBy(o => o.Value).Select(s => s.Key).LastOrDefault();

                    // Totals are held as doubles so the ratios below divide as fractions; with no
                    // wins COUNT_W is 0, and pw / COUNT_W becomes 0/0 = NaN, which Fix counts as a
                    // factor of 1.
                    double COUNT_G = replays.Count;
                    double COUNT_W = wins.Count;
                    double COUNT_L = COUNT_G - COUNT_W;

                    maps = new ObservableCollection<PI>();


                    // Both dictionaries share the map_work(true) key, so a map with no wins is
                    // simply absent from maps_W_str and gets pw = 0 below.
                    Dictionary<string, int> maps_G_str = replays.GroupBy(g => g.map_work(true)).ToDictionary(d => d.Key, d => d.Count());
                    Dictionary<string, int> maps_W_str = wins.GroupBy(g => g.map_work(true)).ToDictionary(d => d.Key, d => d.Count());


                    List<PI> maps_temp = new List<PI>();

                    foreach (var map in maps_G_str)
                    {
                        // The same steps repeat in every loop below: pl is the number of games for
                        // the key, pw the number of wins, and pl2 the number of losses. pl_ keeps
                        // the real loss count for display, while pl2 is raised to 0.5 when it is
                        // zero so pw / pl2 stays finite. For example, 4 games and 4 wins gives
                        // k_w_l = 4 / 0.5 = 8.
                        double pl = maps_G_str[map.Key];
                        double pw = maps_W_str.ContainsKey(map.Key) ? maps_W_str[map.Key] : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        // Worked example with 10 games, 6 wins and 4 losses overall, and a map
                        // with 4 games and 3 wins: stat_g "4/10", stat_l "1/4", stat_w "3/6",
                        // k_w_G 0.3, k_l_G 0.1, k_g_G 0.4, k_w_W 0.5, k_w_l 3.
                        maps_temp.Add(new PI()
                        {
                            data = map.Key,
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }

                    // Fix must run before sorting, because it is what sets sort_value.
                    maps = new ObservableCollection<PI>(Fix(maps_temp).OrderByDescending(o => o.sort_value));

                    // data holds a string here, so ToString returns the map key itself.
                    map_best = maps.Select(s => s.data.ToString()).FirstOrDefault();



                    maps_vs = new ObservableCollection<PI>();

                    // The key joins the map with the opponent races ordered by their numeric enum
                    // value, so the same opponents in a different team_right order still share one
                    // group. Race images and the map name come from the first replay in each
                    // group.
                    Dictionary<string, List<Helpers.Search.StatReturnData>> maps_G = replays.GroupBy(g => $"{g.map_work(true)}_{string.Join("_", g.team_right.Select(s => s.race_fact).OrderBy(o => (int)o))}").ToDictionary(d => d.Key, d => d.ToList());
                    Dictionary<string, List<Helpers.Search.StatReturnData>> maps_W = wins.GroupBy(g => $"{g.map_work(true)}_{string.Join("_", g.team_right.Select(s => s.race_fact).OrderBy(o => (int)o))}").ToDictionary(d => d.Key, d => d.ToList());

                    List<PI> maps_vs_temp = new List<PI>();
                    foreach (var map in maps_G)
                    {
                        double pl = maps_G[map.Key].Count;
                        double pw = maps_W.ContainsKey(map.Key) ? maps_W[map.Key].Count : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        maps_vs_temp.Add(new PI()
                        {
                            data = map.Value.Select(s => s.map_work(true)).FirstOrDefault(),
                            data2 = new ListInfo(map.Value.FirstOrDefault()?.team_right.OrderBy(o => (int)o.race_fact).Select(ss => new ImgData(Settings.Global.GlobalSettings.Instance.races[ss.race_fact]) { text = Converters.GetRaceShortName(ss.race_fact),tooltip = Converters.GetRaceShortName(ss.race_fact), isCode = filter.switch_to_text_IsChecked,code = Converters.GetRaceShortName(ss.race_fact) })),
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    // Only the 20 highest-scoring map and opponent combinations are kept.
                    maps_vs = new ObservableCollection<PI>(Fix(maps_vs_temp).OrderByDescending(o => o.sort_value).Take(20));


                    races = new ObservableCollection<PI>();

                    // Counts owner entries rather than replays, so with several owner entries in
                    // one game the rows can add up to more than COUNT_G.
                    Dictionary<Race, int> races_G = replays.SelectMany(s => s.team_left).Where(w => w.owner).GroupBy(g => g.race_fact).ToDictionary(d => d.Key, d => d.Count());
                    Dictionary<Race, int> races_W = wins.SelectMany(s => s.team_left).Where(w => w.owner).GroupBy(g => g.race_fact).ToDictionary(d => d.Key, d => d.Count());

                    List<PI> races_temp = new List<PI>();
                    foreach (var race in races_G)
                    {
                        double pl = races_G[race.Key];
                        double pw = races_W.ContainsKey(race.Key) ? races_W[race.Key] : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        // The race image is looked up in GlobalSettings.Instance.races by race
                        // value; the short race name fills text, tooltip and code.
                        races_temp.Add(new PI()
                        {
                            data = new ImgData(Settings.Global.GlobalSettings.Instance.races[race.Key]) { text = Converters.GetRaceShortName(race.Key), tooltip = Converters.GetRaceShortName(race.Key), isCode = filter.switch_to_text_IsChecked,code = Converters.GetRaceShortName(race.Key) },
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    races = new ObservableCollection<PI>(Fix(races_temp).OrderByDescending(o => o.sort_value));

                    // data is an ImgData for this list, so the cast succeeds for any row that
                    // exists.
                    race_best = races.Select(s => s.data).FirstOrDefault() as ImgData;



                    races_vs = new ObservableCollection<PI>();

                    // Groups by groupKey(true, false); the displayed own race and opponent races
                    // come from the first replay in each group, not from the key.
                    Dictionary<string, List<Helpers.Search.StatReturnData>> races_op_all = replays.GroupBy(g => g.groupKey(true, false)).ToDictionary(d => d.Key, d => d.ToList());
                    Dictionary<string, List<Helpers.Search.StatReturnData>> races_op_win = wins.GroupBy(g => g.groupKey(true, false)).ToDictionary(d => d.Key, d => d.ToList());

                    List<PI> races_op_temp = new List<PI>();
                    foreach (var race in races_op_all)
                    {
                        double pl = races_op_all[race.Key].Count;
                        double pw = races_op_win.ContainsKey(race.Key) ? races_op_win[race.Key].Count : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        // data is the first owner entry's race image, or null when the first
                        // replay has no owner entry; data2 is that replay's opponent races, sorted
                        // by enum value.
                        races_op_temp.Add(new PI()
                        {
                            data = race.Value.FirstOrDefault()?.team_left?.Where(w => w.owner)?.Select(ss => new ImgData(Settings.Global.GlobalSettings.Instance.races[ss.race_fact]) { text = Converters.GetRaceShortName(ss.race_fact), tooltip = Converters.GetRaceShortName(ss.race_fact), isCode = filter.switch_to_text_IsChecked, code = Converters.GetRaceShortName(ss.race_fact) })?.FirstOrDefault(),
                            data2 = new ListInfo(race.Value.FirstOrDefault()?.team_right.OrderBy(o => (int)o.race_fact).Select(ss => new ImgData(Settings.Global.GlobalSettings. Instance.races[ss.race_fact]) { text = Converters.GetRaceShortName(ss.race_fact), tooltip = Converters.GetRaceShortName(ss.race_fact), isCode = filter.switch_to_text_IsChecked,code = Converters.GetRaceShortName(ss.race_fact) })),
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    races_vs = new ObservableCollection<PI>(Fix(races_op_temp).OrderByDescending(o => o.sort_value).Take(20));

                    heroes = new ObservableCollection<PI>();

                    // Owner entries are grouped by their h_order string, so counts are per entry,
                    // and the hero list shown for a group comes from its first entry.
                    Dictionary<string, List<Helpers.Search.StatReturnData.PlayerData>> heroes_G = players.GroupBy(g => g.h_order).ToDictionary(d => d.Key, d => d.ToList());
                    Dictionary<string, List<Helpers.Search.StatReturnData.PlayerData>> heroes_W = players_w.GroupBy(g => g.h_order).ToDictionary(d => d.Key, d => d.ToList());

                    List<PI> heroes_temp = new List<PI>();
                    foreach (var hero in heroes_G)
                    {
                        double pl = heroes_G[hero.Key].Count;
                        double pw = heroes_W.ContainsKey(hero.Key) ? heroes_W[hero.Key].Count : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        // Hero icons come from ImageHelper.GetIconImg by hero code; the hero name
                        // fills text and tooltip.
                        heroes_temp.Add(new PI()
                        {
                            data = new ListInfo(hero.Value.FirstOrDefault().heroes.Select(s => new ImgData(ImageHelper.GetIconImg(s.code, false)){ text = s.name, tooltip = s.name, isCode = filter.switch_to_text_IsChecked,code = s.code })),
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    heroes = new ObservableCollection<PI>(Fix(heroes_temp).OrderByDescending(o => o.sort_value));

                    // Takes the ImgData list of the top row; ListInfo is the only type stored in
                    // data for this list.
                    heroes_best = new ObservableCollection<ImgData>(heroes.Select(s => (s.data as ListInfo).list).FirstOrDefault());



                    heroes_vs = new ObservableCollection<PI>();

                    // The key is the first owner entry's h_order plus the sorted opponent races,
                    // so one replay lands in exactly one group.
                    Dictionary<string, List<Helpers.Search.StatReturnData>> heroes_op_all = replays.GroupBy(g => $"{g.team_left.Where(w => w.owner).Select(s => s.h_order).FirstOrDefault()}_{string.Join("_", g.team_right.Select(s => s.race_fact).OrderBy(o => (int)o))}").ToDictionary(d => d.Key, d => d.ToList());
                    Dictionary<string, List<Helpers.Search.StatReturnData>> heroes_op_win = wins.GroupBy(g => $"{g.team_left.Where(w => w.owner).Select(s => s.h_order).FirstOrDefault()}_{string.Join("_", g.team_right.Select(s => s.race_fact).OrderBy(o => (int)o))}").ToDictionary(d => d.Key, d => d.ToList());

                    List<PI> heroes_op_temp = new List<PI>();
                    foreach (var hero in heroes_op_all)
                    {
                        double pl = heroes_op_all[hero.Key].Count;
                        double pw = heroes_op_win.ContainsKey(hero.Key) ? heroes_op_win[hero.Key].Count : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        // The hero list is taken from the first owner entry found across the
                        // group's replays, and the opponent images from the group's first replay.
                        heroes_op_temp.Add(new PI()
                        {
                            data = new ListInfo(hero.Value.SelectMany(s => s.team_left.Where(w => w.owner)).FirstOrDefault().heroes.Select(s => new ImgData(ImageHelper.GetIconImg(s.code, false)) { text = s.name ,tooltip = s.name, isCode = filter.switch_to_text_IsChecked,code = s.code})),
                            data2 = new ListInfo(hero.Value.FirstOrDefault()?.team_right.OrderBy(o => (int)o.race_fact).Select(ss => new ImgData(Settings.Global.GlobalSettings.Instance.races[ss.race_fact]) { text = Converters.GetRaceShortName(ss.race_fact), tooltip = Converters.GetRaceShortName(ss.race_fact), isCode = filter.switch_to_text_IsChecked,code = Converters.GetRaceShortName(ss.race_fact) })),
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    heroes_vs = new ObservableCollection<PI>(Fix(heroes_op_temp).OrderByDescending(o => o.sort_value).Take(20));

                    teammates = new ObservableCollection<PI>();

                    // Non-owner entries on team_left are grouped by lower-cased name, so names
                    // differing only in case merge. The dictionary key keeps the spelling of the
                    // first entry seen, and the count is per entry.
                    Dictionary<string, int> teammates_G_str = replays.SelectMany(s => s.team_left.Where(w => !w.owner)).GroupBy(g => g.name.ToLower()).ToDictionary(d => d.FirstOrDefault()?.name, d => d.Count());
                    Dictionary<string, int> teammates_W_str = wins.SelectMany(s => s.team_left.Where(w => !w.owner)).GroupBy(g => g.name.ToLower()).ToDictionary(d => d.FirstOrDefault()?.name, d => d.Count());

                    List<PI> teammates_temp = new List<PI>();
                    foreach (var teammate in teammates_G_str)
                    {
                        double pl = teammates_G_str[teammate.Key];
                        double pw = teammates_W_str.ContainsKey(teammate.Key) ? teammates_W_str[teammate.Key] : 0;
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        teammates_temp.Add(new PI()
                        {
                            data = teammate.Key,
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    teammates = new ObservableCollection<PI>(Fix(teammates_temp).OrderByDescending(o => o.sort_value).Take(20));

                    // Top teammate name after sorting by score; null when no replay has a
                    // teammate.
                    teammate_best = teammates.Select(s => s.data.ToString()).FirstOrDefault();

                    teammates_vs = new ObservableCollection<PI>();

                    // Appends replay f once for each non-owner teammate under the key "lower-cased
                    // name_opponent races". KeyData does not override equality, so a dictionary
                    // lookup by a new KeyData would never match. Instead the existing entries are
                    // scanned by their key string, and the name of the first teammate seen under
                    // that key is kept for display.
                    void teammates_work(Dictionary<KeyData, List<Helpers.Search.StatReturnData>> dict, Helpers.Search.StatReturnData f)
                    {
                        f.team_left.Where(w => !w.owner).ToList().ForEach(ff =>
                        {
                            string key = $"{ff.name.ToLower()}_{string.Join("_", f.team_right.Select(s => s.race_fact).OrderBy(o => (int)o))}";
                            // Linear scan over every entry for each teammate, so the cost grows
                            // with the number of distinct keys.
                            if (dict.Count(c => c.Key.key == key) > 0)
                            {
                                dict.Where(w => w.Key.key == key).First().Value.Add(f);
                            }
                            else
                            {
                                dict.Add(new KeyData(key,ff.name), new List<Helpers.Search.StatReturnData>() { f });
                            }
                        });
                    }

                    // The same helper fills one dictionary from all replays and one from wins
                    // only; both keep KeyData.key in the same format, so rows can be matched by
                    // string below.
                    Dictionary<KeyData, List<Helpers.Search.StatReturnData>> teammates_G = new Dictionary<KeyData, List<Helpers.Search.StatReturnData>>();
                    replays.ForEach(f =>
                    {
                        teammates_work(teammates_G, f);
                    });
                    Dictionary<KeyData, List<Helpers.Search.StatReturnData>> teammates_W = new Dictionary<KeyData, List<Helpers.Search.StatReturnData>>();
                    wins.ForEach(f =>
                    {
                        teammates_work(teammates_W, f);
                    });

                    List<PI> teammates_vs_temp = new List<PI>();
                    foreach (var teammate in teammates_G)
                    {
                        double pl = teammate.Value.Count;
                        // FirstOrDefault over an int projection gives 0 when the teammate and
                        // opponent combination never won.
                        double pw = teammates_W.Where(w => w.Key.key == teammate.Key.key).Select(s => s.Value.Count).FirstOrDefault();
                        double pl2 = pl - pw;
                        double pl_ = pl2;
                        if (pl2 == 0)
                        {
                            pl2 = 0.5;
                        }
                        teammates_vs_temp.Add(new PI()
                        {
                            data = teammate.Key.name,
                            data2 = new ListInfo(teammate.Value.FirstOrDefault()?.team_right.OrderBy(o => (int)o.race_fact).Select(ss => new ImgData(Settings.Global.GlobalSettings.Instance.races[ss.race_fact]) { text = Converters.GetRaceShortName(ss.race_fact), tooltip = Converters.GetRaceShortName(ss.race_fact), isCode = filter.switch_to_text_IsChecked,code = Converters.GetRaceShortName(ss.race_fact) })),
                            stat_g = $"{pl}/{COUNT_G}",
                            stat_l = $"{pl_}/{COUNT_L}",
                            stat_w = $"{pw}/{COUNT_W}",
                            k_w_G = pw / COUNT_G,
                            k_l_G = pl2 / COUNT_G,
                            k_g_G = pl / COUNT_G,
                            k_w_W = pw / COUNT_W,
                            k_w_l = pw / pl2,
                        });
                    }
                    // Drops rows scoring 0.09 percent or less, orders by teammate name, then by
                    // score within a name, and keeps 50 rows.
                    teammates_vs = new ObservableCollection<PI>(Fix(teammates_vs_temp).Where(w => w.sort_value > 0.09).OrderBy(o => o.data.ToString()).ThenByDescending(o => o.sort_value).Take(50));
                }
            }
            catch (Exception ex)
            {
                // Any failure above leaves the properties not yet assigned at null rather than
                // propagating out of the constructor.
                ExceptionFunctions.Catch(ex, "PersonalInfo");
            }
        }

        /// <summary>
        /// Gives each row a score that is the product of k_w_G, 1 − k_l_G, k_g_G, k_w_W and k_w_l,
        /// with any NaN factor replaced by 1. The score is divided by the sum of all rows' scores
        /// and multiplied by 100, so a list's scores add up to 100. The same PI objects are changed
        /// in place and returned in a new list.
        /// </summary>
        private List<PI> Fix(List<PI> temp)
        {
            // Despite its name, max is the sum of the raw scores. With the map example above, one
            // row's raw score is 0.3 × 0.9 × 0.4 × 0.5 × 3 = 0.162.
            double max = temp.Sum(i => (double.IsNaN(i.k_w_G) ? 1 : i.k_w_G) * (double.IsNaN(i.k_l_G) ? 1 : (1 - i.k_l_G)) * (double.IsNaN(i.k_g_G) ? 1 : i.k_g_G) * (double.IsNaN(i.k_w_W) ? 1 : i.k_w_W) * (double.IsNaN(i.k_w_l) ? 1 : i.k_w_l));

            // The sum is zero when no row has any win, because k_w_G is then 0 everywhere; using 1
            // avoids dividing by zero, and every score becomes 0.
            if (max == 0)
            {
                max = 1;
            }

            List<PI> fixes = new List<PI>();
            foreach (var race in temp)
            {
                double sort_value = (double.IsNaN(race.k_w_G) ? 1 : race.k_w_G) * (double.IsNaN(race.k_l_G) ? 1 : (1 - race.k_l_G)) * (double.IsNaN(race.k_g_G) ? 1 : race.k_g_G) * (double.IsNaN(race.k_w_W) ? 1 : race.k_w_W) * (double.IsNaN(race.k_w_l) ? 1 : race.k_w_l) / max * 100;
                race.sort_value = sort_value;
                // "N1" formats with the current culture and one decimal place, giving "16.2%" for
                // a score of 16.2.
                race.stat = $"{sort_value.ToString("N1")}%";
                fixes.Add(race);
            }
            return fixes;
        }

        /// <summary>
        /// Pairs the composite teammate key used for matching with the display spelling of the
        /// teammate's name.
        /// </summary>
        class KeyData
        {
            public string key;
            public string name;
            public KeyData(string key,string name)
            {
                this.key = key;
                this.name = name;
            }
        }
        /// <summary>
        /// Wraps a set of images so one PI cell can hold several; ToString joins each image's own
        /// ToString with ", ".
        /// </summary>
        class ListInfo
        {
            public ObservableCollection<ImgData> list { get; set; }
            public ListInfo(IEnumerable<ImgData> list)
            {
                this.list = new ObservableCollection<ImgData>(list);
            }

            public override string ToString()
            {
                return string.Join(", ", list);
            }
        }
        /// <summary>
        /// One row of a statistics list. data is a string, an ImgData or a ListInfo depending on
        /// the list, and data2 holds opponent race images for the *_vs lists.
        /// </summary>
        public class PI
        {
            public object data{get; set; }
            public object data2 { get; set; }
            public string stat { get; set; }
            public double sort_value { get; set; }
            public string stat_w { get; set; }
            public string stat_l { get; set; }
            public string stat_g { get; set; }
            /// <summary>
            /// Plain fields set by the constructor and read only by Fix to compute sort_value.
            /// </summary>
            public double k_w_G;
            public double k_l_G;
            public double k_g_G;
            public double k_w_W;
            public double k_w_l;
        }

    }
}
