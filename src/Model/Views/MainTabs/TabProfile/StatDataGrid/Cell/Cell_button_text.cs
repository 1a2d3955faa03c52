/*
 * Cell that shows a filter's map name and carries the filter, so selecting its row can narrow the
 * popup's data; it also records grouping.
 */
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
    public class Cell_button_text : Cell_base {
        public Cell_button_text(FilterParam filterParam, bool IsGrouped, Brush color = null, bool isFixed = false) : base(filterParam.map, color, isFixed) {
            this.filterParam = filterParam;
            this.IsGrouped = IsGrouped;
        }

        public override string ToString() {
            return value_display;
        }
    }
}
