/*
 * Cell that shows two teams of images side by side, each with its own text. The display string,
 * which is also the fallback sort key, lists each team's image texts joined by "; ", followed by
 * ":" and that side's text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using EvmeRa.Model.Data;
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
    public class Cell_stat_vs : Cell_base {
        public ObservableCollection<ImgData> items_left { get; set; }
        public ObservableCollection<ImgData> items_right { get; set; }

        public string text_left { get; set; }
        public string text_right { get; set; }

        /// <summary>
        /// Example: teams [A, B] with "3" and [C] with "1" give "A; B:3, C:1".
        /// </summary>
        public Cell_stat_vs(List<ImgData> team1, List<ImgData> team2, string text_left, string text_right, Brush color = null, bool isFixed = false) : base(string.Join("; ", team1?.Select(s => s.text)) + ":" + text_left + ", " + string.Join("; ", team2?.Select(s => s.text)) + ":" + text_right, color, isFixed) {
            // Both team lists must be non-null, because the collection constructor rejects null.
            items_left = new ObservableCollection<ImgData>(team1);
            items_right = new ObservableCollection<ImgData>(team2);

            this.text_left = text_left;
            this.text_right = text_right;
        }

        public override string ToString() {
            return value_display;
        }
    }
}
