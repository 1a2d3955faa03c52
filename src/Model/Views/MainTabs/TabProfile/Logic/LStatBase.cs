/*
 * Holds the shared types for profile statistics: a filter of checkbox states and map name data,
 * and a result bundling column headers, a DataTable of cells, the filter and the source items.
 * Subclasses implement CalculateStat to turn items into that result. GetMapCell builds the first
 * cell of each row from a ParsedMapData.
 */
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header;
using System.Collections.Generic;
using System.Data;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.Logic {

    public abstract class LStatBase {

        public class LProfileView_params_filter {
            public List<MapData> mapAlterNames;

            public bool ignoreCase_IsChecked;
            public bool fixMapPath_IsChecked;
            public bool ignoreMapPath_IsChecked;
            public bool selectedRace_IsChecked;
            public bool switch_to_text_IsChecked;
            public bool hideHeroes_IsChecked;

            public string heroes;
        }
        public class LProfileView_StatResult {
            public Dictionary<string, Header_base> columnHeaders;
            public DataTable tableData;
            public LProfileView_params_filter filter;
            public List<StatReturnData> items;
        }
        protected class ParsedMapData {
            public string map;
            public bool isGrouped;
        }

        public abstract LProfileView_StatResult CalculateStat(LProfileView_params_filter filter, List<StatReturnData> items, bool doGroup);

        /// <summary>
        /// When grouping is on, the map cell is a button carrying the map as a filter value and its
        /// grouped flag. Otherwise it is plain text, and the grouped flag is unused.
        /// </summary>
        protected Cell_base GetMapCell(bool doGroup, ParsedMapData map) {
            if (doGroup) {
                return new Cell_button_text(new Cell_base.FilterParam { map = map.map }, map.isGrouped, Brushes.GhostWhite, false);
            }
            return new Cell_text(map.map, Brushes.GhostWhite, false);
        }
    }
}
