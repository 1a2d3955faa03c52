/*
 * Text cell whose double value drives sorting against other numeric cells, so "9%" sorts below
 * "10%".
 */
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
    public class Cell_stat_text : Cell_base {
        public Cell_stat_text(string text, double value, Brush color = null, bool isFixed = false) : base(text, value, color, isFixed) {
        }

        public override string ToString() {
            return value_display;
        }
    }
}
