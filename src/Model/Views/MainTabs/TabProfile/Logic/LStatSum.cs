/*
 * Builds the summary statistics table for a profile: one column per team and race matchup group,
 * one row per map, and a closing row over all maps. CalculateStat groups the items into header
 * columns, then fills each map row by passing the matching items to CountStat, which turns them
 * into a cell. A cell holds either a plain game count or a win percentage for each side. The Map
 * column always comes first, and group columns follow in the order of mapData.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.Logic {
    class LStatSum : LStatBase {


        public override LProfileView_StatResult CalculateStat(LProfileView_params_filter filter, List<StatReturnData> items, bool doGroup) {
            // With no filter or no items there is nothing to show, so the caller gets null and not
            // an empty table.
            if (filter == null || items == null || items.Count == 0) {
                return null;
            }

            // The grouping key depends on the chosen race mode, and groups are ordered by key.
            // Each header takes its team layout from the group's first item, with races sorted by
            // their numeric enum value.
            Dictionary<Header_base, List<StatReturnData>> mapData = items
                .GroupBy(g => g.groupKey(false, filter.selectedRace_IsChecked))
                .OrderBy(o => o.Key)
                .ToDictionary(
                    d => {
                        var v = d.FirstOrDefault();
                        return Header_base.Create(
                            d.Key, 
                            filter.switch_to_text_IsChecked,
                            false,
                            v.team_left.Select(s => new Header_base.HeaderPreData() { race = filter.selectedRace_IsChecked ? s.race_selected : s.race_fact, team = s.team }).OrderBy(o => (int)o.race).ToList(),
                            v.team_right.Select(s => new Header_base.HeaderPreData() { race = filter.selectedRace_IsChecked ? s.race_selected : s.race_fact, team = s.team }).OrderBy(o => (int)o.race).ToList(),
                            Header_base.ColumnType.None
                        );
                    },
                    d => d.ToList()
                );

                // ColumnID values must all differ, because Dictionary.Add throws on a duplicate
                // key.
                Dictionary<string, Header_base> columnHeaders = new Dictionary<string, Header_base>();
            columnHeaders.Add("Map", new Header_text("Map", Resources.Map, Header_base.ColumnType.Map));
            foreach (KeyValuePair<Header_base, List<StatReturnData>> d in mapData) {
                columnHeaders.Add(d.Key.ColumnID, d.Key);
            }

            DataTable dataTable = new DataTable();
            foreach (KeyValuePair<string, Header_base> d in columnHeaders) {
                // Every column holds Cell_base objects, so a row is added as an array of cells in
                // column order.
                dataTable.Columns.Add(d.Key, typeof(Cell_base));
            }

            if (mapData != null) {
                // Lists each map once, as given by map_work for the current grouping mode, sorted
                // by name. Its grouped flag comes from the first item seen for that name.
                foreach (var map in mapData.Values.SelectMany(s => s).Select(s => new ParsedMapData() { map = s.map_work(doGroup), isGrouped = s.IsGrouped }).GroupBy(g => g.map).Select(s => s.FirstOrDefault()).OrderBy(o => o.map).ToList()) {
                    // Each group starts with a blank cell of value -1, so a matchup never played
                    // on this map shows empty.
                    Dictionary<string, Cell_base> listItems = mapData.ToDictionary(d => d.Key.ColumnID, d => (Cell_base)new Cell_stat_text(String.Empty, -1, null, false));
                    ParsedMapData map_txt = new ParsedMapData();
                    foreach (KeyValuePair<Header_base, List<StatReturnData>> d in mapData) {
                        // map_txt becomes the real map only if some group has games on it. Because
                        // every map name comes from the items, at least one group matches.
                        List<StatReturnData> itemList = d.Value.Where(w => w.map_work(doGroup) == map.map).ToList();
                        if (itemList.Count > 0) {
                            map_txt = map;
                            listItems[d.Key.ColumnID] = CountStat(filter, itemList);
                        }
                    }

                    var cells = new List<Cell_base>();
                    cells.Add(GetMapCell(doGroup, map_txt));
                    cells.AddRange(listItems.Values);
                    dataTable.Rows.Add(cells.ToArray());



                }
                // The totals row uses the fixed, WhiteSmoke style and counts each group over all
                // its items, whatever the map.
                dataTable.Rows.Add(new List<Cell_base>() { new Cell_text(Resources.Any_Map, Brushes.WhiteSmoke, true) }.Concat(mapData.Select(s => CountStat(filter, s.Value, Brushes.WhiteSmoke, true))).ToArray());
            }

            return new LProfileView_StatResult() { columnHeaders = columnHeaders, tableData = dataTable, filter = filter, items = items };
        }


        /// <summary>
        /// Both sides of every game become LTeam objects, grouped by their race string, and the
        /// wins in each group are counted. cnt is a double, so the percentages below use floating
        /// division.
        /// </summary>
        private Cell_base CountStat(LProfileView_params_filter filter, IEnumerable<StatReturnData> list, Brush color = null, bool isFixed = false) {
            double cnt = list.Count();
            if (cnt > 0) {
                var team_left = list.Select(s => new LTeam(s.team_left.ToList())).ToList();
                var team_right = list.Select(s => new LTeam(s.team_right.ToList())).ToList();
                var view = team_left.Concat(team_right).ToList().GroupBy(g => filter.selectedRace_IsChecked ? g.races_selected_str : g.races_fact_str).OrderBy(o => o.Key).ToDictionary(d => d.Key, d => d.Count(c => c.win));
                // A single key means both sides had the same race makeup, so only the game count
                // is shown.
                if (view.Count == 1) {
                    return new Cell_stat_text(cnt.ToString(), cnt, color, isFixed);
                } else {

                    List<KeyValuePair<String, int>> values = view.ToList();

                    // A key is a list of race names joined by '_'. Each part is parsed to a Race,
                    // and a part that fails to parse falls back to the enum default.
                    var vs1_imgs = values[0].Key?.Split('_')?.Select(s => {
                        Enum.TryParse(s, out Race r);
                        return new ImgData(GlobalSettings.Instance.races[r]) { text = Converters.GetRaceShortName(r), tooltip = Converters.GetRaceShortName(r), isCode = filter.switch_to_text_IsChecked, code = Converters.GetRaceShortName(r) };
                    })?.ToList();

                    var vs2_imgs = values[1].Key?.Split('_')?.Select(s => {
                        Enum.TryParse(s, out Race r);
                        return new ImgData(GlobalSettings.Instance.races[r]) { text = Converters.GetRaceShortName(r), tooltip = Converters.GetRaceShortName(r), isCode = filter.switch_to_text_IsChecked, code = Converters.GetRaceShortName(r) };
                    })?.ToList();

                    // Only the first two keys in sorted order are shown. For example, 10 games
                    // with 6 wins for the first key display "60.0% (6/10)".
                    return new Cell_stat_vs(
                        vs1_imgs,
                        vs2_imgs,
                        String.Format("{0}% ({1}/{2})", (values[0].Value / cnt * 100).ToString("N1"), values[0].Value, cnt),
                        String.Format("{0}% ({1}/{2})", (values[1].Value / cnt * 100).ToString("N1"), values[1].Value, cnt),
                        color,
                        isFixed
                    );
                }
            }
            
            // An empty list gives the same blank cell of value -1 that is used as the placeholder.
            return new Cell_stat_text(String.Empty, -1, color, isFixed);
        }
    }
}
