/*
 * Header for a matchup of two race lists, with separate left and right icon collections built the
 * same way. Each icon uses the image from the global race table, the race name as tooltip and the
 * short name as code, and all share the isCode flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvmeRa.Model.Data;
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header {
    public class Header_vs : Header_base {
        public ObservableCollection<ImgData> icons_left {
            get;
            set;
        }

        public ObservableCollection<ImgData> icons_right {
            get;
            set;
        }

        public Header_vs(string ColumnID, bool isCode, List<Race> race_team1, List<Race> race_team2, ColumnType type = ColumnType.None) : base(type, ColumnID) {
            icons_left = new ObservableCollection<ImgData>(race_team1.Select(s => new ImgData(GlobalSettings.Instance.races[s]) { tooltip = s.ToString(), code = Converters.GetRaceShortName(s), isCode = isCode }));
            icons_right = new ObservableCollection<ImgData>(race_team2.Select(s => new ImgData(GlobalSettings.Instance.races[s]) { tooltip = s.ToString(), code = Converters.GetRaceShortName(s), isCode = isCode }));
        }

        public override string ToString() {
            // Example: left tooltips X and Y with right tooltip Z give "X, Y VS Z".
            return string.Join(", ", icons_left.Select(s => s.tooltip)) + " VS " + string.Join(", ", icons_right.Select(s => s.tooltip));
        }
    }
}
