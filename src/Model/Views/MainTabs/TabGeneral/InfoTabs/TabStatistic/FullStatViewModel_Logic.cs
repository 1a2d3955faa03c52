/*
 * Turns a replay's per-player object records into display-ready statistics for every non-PC
 * player. The constructor has the replay build its object data first, then records the game length
 * as the slider maximum, lists the non-PC players, and builds one PlayerObjectsData for each such
 * player that has an entry in player_objects. Heroes and skills, hotkey groups, units, builds,
 * upgrades, items and actions become nested objects holding raw millisecond timings, formatted
 * times and frozen icons. Their Copy methods rebuild them keeping only events at or before a time
 * limit, returning null when nothing remains.
 */
using SyriZa.Model.Helpers;
using EvmeRa.Data.Model;
using static EvmeRa.Data.ReplayObjects;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic
{
    public class FullStatViewModel_Logic
    {
        public List<PlayerObjectsData> FULLListObjectsData { get; private set; }
        public int slider_MaxValue { get; private set; }
        public List<Player> playersList { get; private set; }

        public FullStatViewModel_Logic(Replay replayView, EvmeRa.Model.Data.Replay replay)
        {
            // Runs before anything here touches replay.replayObjects, which SetDatas and the group
            // binding lookup depend on.
            replay.FormReplayObjectsData();

            // Taken from the first argument; the name marks it as milliseconds, the same unit as
            // the timings that the Copy methods compare against a limit.
            slider_MaxValue = replayView.GameLengthMS;
            // Built from its own query, so a player listed here but lacking a player_objects entry
            // has no matching element in FULLListObjectsData.
            playersList = replay.GetPlayers(false).Where(w => !w.IsPC).ToList();
            SetDatas(replay);
        }

        private void SetDatas(EvmeRa.Model.Data.Replay replay)
        {
            FULLListObjectsData = replay.GetPlayers(false).Where(w => !w.IsPC)
                .Select(s =>
                {
                    // Players with no recorded objects yield null here and are removed by the
                    // Where after the Select.
                    if (replay.replayObjects.player_objects.ContainsKey(s.ID))
                    {
                        // Any exception while building a player's data propagates out of the
                        // constructor.
                        try
                        {
                            var _obj = replay.replayObjects.player_objects[s.ID];
                            return new PlayerObjectsData
                            {
                                player_name = s.Name,
                                player_id = s.ID,
                                heroes = new ObservableCollection<PlayerObjectsData.ODhero>(_obj.heroes.Select(sh =>
                                {
                                    // Each hero keeps its code, name and creation timing; each
                                    // skill becomes an Item whose timing list has one entry per
                                    // record, so its count is that skill's level.
                                    return new PlayerObjectsData.ODhero(
                                        sh.Key,
                                        sh.Value.hero,
                                        sh.Value.timing,
                                        ImageHelper.GetIconImg(sh.Key),
                                        sh.Value.skills.Select(ss =>
                                        {
                                            // ODhero.level sums these per-skill counts, so the
                                            // hero level follows the number of skill records.
                                            return new PlayerObjectsData.Item(
                                                ss.Key,
                                                ss.Value.name,
                                                ss.Value.list.Select(st => st.timing).ToList(),
                                                ImageHelper.GetIconImg(ss.Key),
                                                "level"
                                            );
                                        }).ToList()
                                    );
                                })),
                                groups = new ObservableCollection<PlayerObjectsData.GroupItem>(_obj.groups.OrderBy(o => o.Key).Select(ss =>
                                {
                                    // Groups are ordered by their numeric key; each group's
                                    // records are split by type into assign timings and use
                                    // timings.
                                    var key = ss.Key;
                                    var list = ss.Value.Where(c => c.groupType == OPlayer.GroupData.GroupType.Assign).Select(sss => sss.timing).ToList();
                                    var list2 = ss.Value.Where(c => c.groupType == OPlayer.GroupData.GroupType.Use).Select(sss => sss.timing).ToList();

                                    // For every bound object of every Assign record, GetObjectBy
                                    // supplies a code and name; records with a blank name, or a
                                    // name equal to the raw bind id, are dropped. The rest are
                                    // grouped by code and name, collecting the assign timings, so
                                    // a unit bound at 5000 and 9000 ms becomes one entry with
                                    // timings [5000, 9000].
                                    var bindings = ss.Value.Where(c => c.groupType == OPlayer.GroupData.GroupType.Assign).SelectMany(sss => sss.binds,
                                        (sss, sss1) =>
                                        {
                                            var obj = replay.replayObjects.GetObjectBy(sss1);
                                            return new Tuple<string, string, string, int>(obj.Item1, obj.Item2, sss1, sss.timing);
                                        })
                                        .Where(w => !string.IsNullOrWhiteSpace(w.Item2) && w.Item2 != w.Item3)
                                        .GroupBy(g => new Tuple<string, string>(g.Item1, g.Item2), g => g.Item4);

                                    // Each code and name grouping becomes an Item counted with the
                                    // word "assigned".
                                    var bind = bindings.Select(sr =>
                                    {
                                        return new PlayerObjectsData.Item(
                                            sr.Key.Item1,
                                            sr.Key.Item2,
                                            sr.ToList(),
                                            ImageHelper.GetIconImg(sr.Key.Item1),
                                            "assigned"
                                        );
                                    }).Where(w => w != null);

                                    // The constructor remaps key 10 to 0 for display.
                                    return new PlayerObjectsData.GroupItem(key, list, list2, bind.ToList());
                                })),
                                units = new ObservableCollection<PlayerObjectsData.Item>(_obj.units.Select(ss =>
                                {
                                    // One Item per unit code; its count is the number of records
                                    // for that code.
                                    return new PlayerObjectsData.Item(
                                    ss.Key,
                                    ss.Value.name,
                                    ss.Value.list.Select(st => st.timing).ToList(),
                                    ImageHelper.GetIconImg(ss.Key),
                                    "count"
                                );
                                })),
                                builds = new ObservableCollection<PlayerObjectsData.Item>(_obj.builds.Select(ss =>
                                {
                                    // Builds take their timings from Get_builds() rather than from
                                    // the list used by the other categories.
                                    return new PlayerObjectsData.Item(
                                    ss.Key,
                                    ss.Value.name,
                                    ss.Value.Get_builds().Select(st => st.timing).ToList(),
                                    ImageHelper.GetIconImg(ss.Key),
                                    "count"
                                );
                                })),
                                upgrades = new ObservableCollection<PlayerObjectsData.Item>(_obj.upgrades.Select(ss =>
                                {
                                    // Upgrades use "research level" as the count word, so the
                                    // tooltip reports the number of research records as a level.
                                    return new PlayerObjectsData.Item(
                                    ss.Key,
                                    ss.Value.name,
                                    ss.Value.list.Select(st => st.timing).ToList(),
                                    ImageHelper.GetIconImg(ss.Key),
                                    "research level"
                                );
                                })),
                                items = new ObservableCollection<PlayerObjectsData.Item>(_obj.items.Select(ss =>
                                {
                                    return new PlayerObjectsData.Item(
                                    ss.Key,
                                    ss.Value.name,
                                    ss.Value.list.Select(st => st.timing).ToList(),
                                    ImageHelper.GetIconImg(ss.Key),
                                    "count"
                                );
                                })),
                                actions = new ObservableCollection<Tuple<string, List<int>>>(_obj.actions.Select(ss =>
                                {
                                    // The action timing list is passed by reference, so the tuple
                                    // shares it with the replay data.
                                    return new Tuple<string, List<int>>(ss.Key, ss.Value);
                                }))
                            };
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }

                    return null;
                })
                .Where(w => w != null)
                .ToList();
        }

        /// <summary>
        /// Per-player container bound by the view; each collection starts empty and is replaced
        /// wholesale when SetDatas assigns a new one.
        /// </summary>
        public class PlayerObjectsData : OnPropertyChange
        {
            public string player_name { get; set; }
            public byte player_id { get; set; }
            private Brush _player_color;
            /// <summary>
            /// A non-null brush is frozen on assignment, making it read-only in WPF and usable from
            /// other threads; it cannot be modified afterwards.
            /// </summary>
            public Brush player_color
            {
                get { return _player_color; }
                set
                {
                    _player_color = value;
                    if (_player_color != null)
                        _player_color.Freeze();
                }
            }

            public ObservableCollection<ODhero> heroes { get; set; } = new ObservableCollection<ODhero>();
            public ObservableCollection<Item> units { get; set; } = new ObservableCollection<Item>();
            public ObservableCollection<Item> builds { get; set; } = new ObservableCollection<Item>();
            public ObservableCollection<Item> upgrades { get; set; } = new ObservableCollection<Item>();
            public ObservableCollection<GroupItem> groups { get; set; } = new ObservableCollection<GroupItem>();
            public ObservableCollection<Item> items { get; set; } = new ObservableCollection<Item>();
            public ObservableCollection<Tuple<string, List<int>>> actions { get; set; } = new ObservableCollection<Tuple<string, List<int>>>();

            public class ODhero
            {
                public string code;
                public string name { get; set; }
                public ImageSource icon { get; set; }
                /// <summary>
                /// At least 1, even with no skills; skills with counts 2 and 1 give level 3.
                /// </summary>
                public int level => Math.Max(1, skills.Sum(s => s.count));
                /// <summary>
                /// Kept in raw milliseconds for Copy, while time holds the formatted string for
                /// display.
                /// </summary>
                private int timing;
                public string time { get; set; }
                public string desc => string.Format("{0}", level);
                public List<Item> skills { get; set; }
                /// <summary>
                /// Shows the name and level on the first line and the creation time on the second.
                /// </summary>
                public string tooltip => string.Format("{0} ({1}: {2}){3}{4}: {5}",
                    name,
                    Properties.Resources.level,
                    level,
                    System.Environment.NewLine,
                    Properties.Resources.Created_time,
                    time);

                public ODhero(string code, string name, int timing, ImageSource icon, List<Item> skills)
                {
                    this.code = code;
                    this.name = name;
                    this.timing = timing;
                    this.time = Converters.TimeSpanToString(TimeSpan.FromMilliseconds(timing));
                    this.icon = icon;
                    // Freezing lets Copy pass the same icon instance to the new object.
                    if (this.icon != null)
                        this.icon.Freeze();
                    this.skills = skills;
                }

                /// <summary>
                /// Returns null when the hero was created after the limit; a hero created at 60000
                /// ms with a limit of 30000 ms yields null. Otherwise the skills are trimmed and
                /// those with no record by then are dropped.
                /// </summary>
                public ODhero Copy(int time_limit)
                {
                    if (timing > time_limit)
                        return null;

                    var _skills = skills.Select(s => s.Copy(time_limit)).Where(w => w != null).ToList();
                    return new ODhero(code, name, timing, icon, _skills);
                }
            }

            /// <summary>
            /// A named object with one raw timing per occurrence; count, desc and tooltip are all
            /// derived from those timings.
            /// </summary>
            public class Item
            {
                public string code;
                public string name { get; set; }
                public string desc => string.Format("{0}", count);
                private string countword;
                /// <summary>
                /// Equals the number of timings, because l_timing is built one-to-one from the
                /// constructor's list.
                /// </summary>
                public int count => l_timing.Count;
                public ImageSource icon { get; set; }
                public List<int> timing { get; set; }
                /// <summary>
                /// Formatted copies of timing, in the same order, used only for the tooltip.
                /// </summary>
                private List<string> l_timing { get; set; }
                /// <summary>
                /// Lists every formatted time on its own line under the created-time label.
                /// </summary>
                public string tooltip => string.Format("{0} ({1}: {2}){3}{4}:{5}{6}",
                    name,
                    countword,
                    count,
                    System.Environment.NewLine,
                    Properties.Resources.Created_time,
                    System.Environment.NewLine,
                    string.Join(System.Environment.NewLine, l_timing));

                public Item(string code, string name, List<int> l_timing, ImageSource icon, string countword)
                {
                    this.code = code;
                    this.name = name;
                    this.icon = icon;
                    if (this.icon != null)
                        this.icon.Freeze();
                    // Stores the caller's list reference, while l_timing is a newly built list.
                    this.timing = l_timing;
                    this.l_timing = l_timing.Select(s => Converters.TimeSpanToString(TimeSpan.FromMilliseconds(s))).ToList();
                    this.countword = countword;
                }

                public Item Copy(int time_limit)
                {
                    // The limit is inclusive: timings [1000, 5000, 9000] with a limit of 5000 keep
                    // [1000, 5000], giving count 2; if none remain, Copy returns null.
                    var _time = timing.Where(w => w <= time_limit).ToList();
                    if (_time.Count == 0)
                        return null;

                    return new Item(code, name, _time, icon, countword);
                }
            }

            /// <summary>
            /// One hotkey group: its display key, the times it was assigned and used, and the
            /// objects bound by its assignments.
            /// </summary>
            public class GroupItem
            {
                public int key { get; set; }
                public List<int> assign { get; set; }
                public List<int> use { get; set; }
                /// <summary>
                /// Summarises the key with the assigned and used counts for the tooltip or list
                /// text.
                /// </summary>
                public string desc => string.Format("{0}: {1} {2}: {3} {4}:{5}",
                    Properties.Resources.Hotkey,
                    key,
                    Properties.Resources.Assigned,
                    assign.Count,
                    Properties.Resources.Used,
                    use.Count);
                public List<Item> binds { get; set; }

                public GroupItem(int key, List<int> assign, List<int> use, List<Item> binds)
                {
                    this.key = (key == 10) ? 0 : key;
                    this.assign = assign;
                    this.use = use;
                    this.binds = binds;
                }

                /// <summary>
                /// Trims assign, use and binds to the limit. With isLastKeyBindAssign set, it keeps
                /// only bind items whose timings include the latest assign time among all trimmed
                /// binds, leaving what the most recent assignment held.
                /// </summary>
                public GroupItem Copy(int time_limit, bool isLastKeyBindAssign)
                {
                    var _assign = assign.Where(w => w <= time_limit).ToList();
                    var _use = use.Where(w => w <= time_limit).ToList();

                    // Example: binds A [2000, 8000] and B [2000] with a limit of 9000 give a
                    // latest time of 8000, so only A remains when isLastKeyBindAssign is true.
                    var _copied = binds.Select(s => s.Copy(time_limit)).Where(w => w != null);
                    var _binds = _copied
                        .Where(w => !isLastKeyBindAssign || (
                            (_copied != null && _copied.Count() != 0)
                            ? w.timing.Contains(_copied.Max(m => m.timing.Max(mm => mm)))
                            : true
                            )
                        ).Where(w => w != null).ToList();

                    // Bind timings are assign timings, so when no assign or use survives, no binds
                    // survive either, and the whole group is dropped.
                    if (_assign.Count == 0 && _use.Count == 0)
                        return null;

                    return new GroupItem(key, _assign, _use, _binds);
                }
            }
        }
    }
}
