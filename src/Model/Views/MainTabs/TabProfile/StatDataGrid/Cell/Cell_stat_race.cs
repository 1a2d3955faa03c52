/*
 * Cell holding a list of text rows, each paired with a set of race images. Display and sort text
 * come from the rows' string forms.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
    public class Cell_stat_race : Cell_base {
        public ObservableCollection<Stat_Data_Rows> rows {
            get;
            set;
        }

        /// <summary>
        /// Rows are joined with "; ", e.g. two rows give "A, B:5; C:3".
        /// </summary>
        public Cell_stat_race(List<Stat_Data_Rows> rows, Brush color = null, bool isFixed = false) : base(string.Join("; ", rows), color, isFixed) {
            this.rows = new ObservableCollection<Stat_Data_Rows>(rows);
        }

        public class Stat_Data_Rows {
            public string text { get; set; }
            public ObservableCollection<ImgData> races { get; set; }

            public Stat_Data_Rows(string text, List<ImgData> races) {
                this.text = text;
                this.races = new ObservableCollection<ImgData>(races);
            }

            public override string ToString() {
                // Example: races whose texts are X and Y, with row text 60%, give "X, Y:60%".
                return string.Join(", ", races?.Select(s => s.text)) + ":" + text;
            }
        }
    }
}
