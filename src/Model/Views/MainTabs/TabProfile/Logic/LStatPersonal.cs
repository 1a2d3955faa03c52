/*
 * Builds a win-rate table from replay records for a profile view, with one row per map, a "Sum"
 * column across all matchups, one column per matchup group and a closing total row. Replays are
 * first grouped by matchup key into header/replay-list pairs, and the headers become the table
 * columns. Each map row then filters every group down to that map. Cells come from CountPersStat,
 * which counts wins of the first player on the left team. When heroes are shown, each cell instead
 * lists one hero-image row per hero combination.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell;
using static SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell.Cell_stat_vs_hero;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.Logic
{
    class LStatPersonal : LStatBase
    {
        /// <summary>
        /// Pairs a sortable number with its display text; key holds the win percentage and value
        /// the formatted label.
        /// </summary>
        private class KeyVal
        {
            public double key;
            public string value;
        }

        /// <summary>
        /// Computes the win rate of a replay list once, in the constructor; stat stays null when
        /// the list is empty.
        /// </summary>
        private class CountPersStat
        {
            public KeyVal stat;
            private List<StatReturnData> replays;

            public CountPersStat(List<StatReturnData> replays)
            {
                this.replays = replays;
                this.stat = CountStat();
            }

            /// <summary>
            /// Counts replays whose first left-team player won. For example, 3 wins out of 4 gives
            /// key 75 and a label like "75.0% (3/4)". Returns null for an empty list, so callers
            /// fall back to an empty label and a sort value of 0.
            /// </summary>
            private KeyVal CountStat()
            {
                var totalCount = replays.Count();
                if (totalCount > 0)
                {
                    // Assumes each replay has at least one left-team player, because index 0 is
                    // read without a check.
                    var count = replays.Count(c => c.team_left[0].win);
                    var percent = (double)count / totalCount * 100;

                    return new KeyVal
                    {
                        key = percent,
                        value = $"{percent.ToString("N1")}% ({count}/{totalCount})"
                    };
                }

                return null;
            }
        }

        /// <summary>
        /// Flattens every player's heroes into one image list, keeping name, tooltip and code for
        /// each hero.
        /// </summary>
        private static List<ImgData> GetHeroImages(IEnumerable<StatReturnData.PlayerData> team, bool isCode)
        {
            var images = team.SelectMany(s => s.heroes, (s, ss) => new ImgData(ImageHelper.GetIconImg(ss.code, false)) { text = ss.name, tooltip = ss.name, isCode = isCode, code = ss.code }).ToList();
            // A team with no heroes gets a single "Unknown" icon, so a row side is never blank.
            if (images.Count == 0)
            {
                images = new List<ImgData> { new ImgData(ImageHelper.GetIconImg("Unknown", false)) { isCode = isCode } };
            }
            return images;
        }

        /// <summary>
        /// Returns null when there are no replays, so the caller can skip the row while still
        /// creating that column's entry.
        /// </summary>
        private static Cell_stat_vs_hero_row GetHeroRow(IEnumerable<StatReturnData.PlayerData> left, IEnumerable<StatReturnData.PlayerData> right, List<StatReturnData> replays, bool isCode)
        {
            if ((replays?.Count ?? 0) == 0)
            {
                return null;
            }

            var leftImages = GetHeroImages(left, isCode);
            var rightImages = GetHeroImages(right, isCode);
            var countCell = new CountPersStat(replays);
            // Passes the win-rate label and percentage for these replays, or an empty label and 0
            // when the stat is null.
            return new Cell_stat_vs_hero_row(leftImages, rightImages, countCell.stat?.value ?? String.Empty, countCell.stat?.key ?? 0);
        }

        public override LProfileView_StatResult CalculateStat(LProfileView_params_filter filter, List<StatReturnData> items, bool doGroup)
        {
            // Returns null instead of a result when there is nothing to count.
            if (filter is null || items is null || items.Count == 0)
            {
                return null;
            }

            #region groupping
            // Groups replays by matchup key, with races chosen either as selected or as actually
            // played, and orders the groups by key. The header for each group is built from its
            // first replay, with each team's players sorted by race.
            var PersonalGroup_step1 = items.GroupBy(g => g.groupKey(true, filter.selectedRace_IsChecked))
                .OrderBy(o => o.Key)
                .ToDictionary(
                d =>
                {
                    var first = d.FirstOrDefault();
                    return Header_base.Create(d.Key, filter.switch_to_text_IsChecked, true,
                        first.team_left.Select(s => new Header_base.HeaderPreData { team = s.team, race = filter.selectedRace_IsChecked ? s.race_selected : s.race_fact }).OrderBy(o => (int)o.race).ToList(),
                        first.team_right.Select(s => new Header_base.HeaderPreData { team = s.team, race = filter.selectedRace_IsChecked ? s.race_selected : s.race_fact }).OrderBy(o => (int)o.race).ToList(),
                        Header_base.ColumnType.None);
                },
                d => d.ToList()
            );
            #endregion

            #region header columns
            // The insertion order Map, Sum, then the groups in key order matches the order of the
            // values in every row array added below. ColumnID values must be distinct, because
            // Dictionary.Add throws on a repeated key.
            var personalHeaders = new Dictionary<string, Header_base>();
            personalHeaders.Add("Map", new Header_text("Map", Properties.Resources.Map, Header_base.ColumnType.Map));
            personalHeaders.Add("Sum", new Header_text("Sum", Properties.Resources.Any_Matchup, Header_base.ColumnType.Sum));
            foreach (KeyValuePair<Header_base, List<StatReturnData>> d in PersonalGroup_step1)
            {
                personalHeaders.Add(d.Key.ColumnID, d.Key);
            }
            #endregion

            #region filling
            DataTable tableData = new DataTable();
            foreach (var d in personalHeaders)
            {
                tableData.Columns.Add(d.Key, typeof(Cell_base));
            }

            int maxCount = 0;
            if (PersonalGroup_step1 != null)
            {
                maxCount = PersonalGroup_step1.Values.Max(m => m.Count);
            }

            // Lists each distinct map name, with grouping applied by map_work, and keeps the first
            // entry per map so GetMapCell receives its isGrouped flag. The maps are sorted by
            // name.
            foreach (var m in PersonalGroup_step1.Values.SelectMany(s => s, (s, ss) => new ParsedMapData { map = ss.map_work(doGroup), isGrouped = ss.IsGrouped }).GroupBy(g => g.map).Select(s => s.FirstOrDefault()).OrderBy(o => o.map).ToList())
            {
                // Keeps every group even when it has no replays on this map, so each column still
                // gets a cell and the row stays aligned with the headers.
                var personalGroup_stepN = PersonalGroup_step1.ToDictionary(d => d.Key, d => d.Value.Where(w => w.map_work(doGroup) == m.map).ToList());
                if (filter.hideHeroes_IsChecked)
                {
                    // Gives an empty group an empty label with sort value 0.
                    var personalGroupSt = personalGroup_stepN.ToDictionary(d => d.Key, d => new CountPersStat(d.Value)).ToDictionary(d => d.Key.ColumnID, d => new Cell_stat_text(String.Empty, -1) { value_display = d.Value?.stat?.value ?? String.Empty, value_sort = d.Value?.stat?.key ?? 0 });

                    List<Cell_base> newrow = new List<Cell_base>();
                    newrow.Add(GetMapCell(doGroup, m));

                    // The Sum cell pools this map's replays from all groups before counting.
                    var countCell = new CountPersStat(personalGroup_stepN.Values.SelectMany(s => s).Select(s => s).ToList());
                    newrow.Add(new Cell_stat_text(countCell.stat?.value ?? String.Empty, countCell.stat?.key ?? 0));

                    newrow.AddRange(personalGroupSt.Values);

                    tableData.Rows.Add(newrow.ToArray());
                }
                else
                {
                    // Collects the distinct hero combinations seen on this map, using the default
                    // equality of the heroes value, which is also what the == filter below
                    // compares.
                    var hero_titles_left = personalGroup_stepN.Values.SelectMany(s => s, (s, ss) => ss.heroes).Distinct().ToList();

                    Dictionary<string, List<Cell_stat_vs_hero_row>> personalGroupSt_header = new Dictionary<string, List<Cell_stat_vs_hero_row>>();
                    foreach (var h in hero_titles_left)
                    {
                        var personalGroupSt = personalGroup_stepN.ToDictionary(d => d.Key, d => d.Value.Where(w => w.heroes == h).ToList());
                        // At least one replay matches, because h was taken from these same lists.
                        // Its teams supply the hero images for this combination in every column.
                        var replayFirst = personalGroupSt.SelectMany(s => s.Value).Where(w => w != null).FirstOrDefault();

                        var left = replayFirst.team_left;
                        var right = replayFirst.team_right;

                        foreach (var r in personalGroupSt.ToDictionary(d => d.Key.ColumnID, d => GetHeroRow(left, right, d.Value, filter.switch_to_text_IsChecked)))
                        {
                            // The column key is added even when GetHeroRow returns null, so a
                            // column with no matching replays still receives a cell holding an
                            // empty row list.
                            if (!personalGroupSt_header.ContainsKey(r.Key))
                            {
                                personalGroupSt_header.Add(r.Key, new List<Cell_stat_vs_hero_row>());
                            }
                            if (r.Value != null)
                            {
                                personalGroupSt_header[r.Key].Add(r.Value);
                            }
                        }
                    }

                    var personalGroupSt_c = personalGroupSt_header.ToDictionary(d => d.Key, d =>
                    {
                        if (d.Value == null)
                        {
                            return (Cell_base)new Cell_stat_text(String.Empty, -1) { value_display = String.Empty, value_sort = 0 };
                        }
                        else
                        {
                            // Builds one cell that holds all hero-combination rows for this
                            // column. The text-or-icon switch is passed through.
                            return new Cell_stat_vs_hero(filter.switch_to_text_IsChecked, d.Value);
                        }
                    });

                    List<Cell_base> newrow = new List<Cell_base>();
                    newrow.Add(GetMapCell(doGroup, m));

                    var countCell = new CountPersStat(personalGroup_stepN.Values.SelectMany(s => s).Select(s => s).ToList());
                    newrow.Add(new Cell_stat_text(countCell.stat?.value ?? String.Empty, countCell.stat?.key ?? 0));

                    newrow.AddRange(personalGroupSt_c.Values);

                    tableData.Rows.Add(newrow.ToArray());
                }
                
            }

            // Total row: the label for all maps, then the overall win rate across every replay,
            // then each group's win rate over all its maps, all drawn with a WhiteSmoke brush.
            var countCell_final = new CountPersStat(PersonalGroup_step1.Values.SelectMany(s => s).Select(s=>s).ToList());

            List<Cell_base> newrow_final = new List<Cell_base>();
            newrow_final.Add(new Cell_text(Properties.Resources.Any_Map, Brushes.WhiteSmoke, true));
            newrow_final.Add(new Cell_stat_text(countCell_final.stat?.value ?? String.Empty, countCell_final.stat?.key ?? 0, Brushes.WhiteSmoke, true));

            // Follows the same group order as the header columns, so the totals line up under
            // their matchups.
            var personalGroup_final = PersonalGroup_step1.Select(s =>
            {
                var countCell = new CountPersStat(s.Value);
                return new Cell_stat_text(countCell.stat?.value ?? String.Empty, countCell.stat?.key ?? 0, Brushes.WhiteSmoke, true);
            }).ToArray();
            newrow_final.AddRange(personalGroup_final);

            tableData.Rows.Add(newrow_final.ToArray());
            #endregion

            return new LProfileView_StatResult
            {
                columnHeaders = personalHeaders,
                tableData = tableData,
                filter = filter,
                items = items,
            };
        }
    }
}
