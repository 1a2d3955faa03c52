/*
 * Header for a matchup whose two sides share the same races. It shows one icon per race, taken
 * from the global race image table, with the race name as tooltip and its short name as code.
 * Every icon shares isCode, and ToString joins the tooltips with commas.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvmeRa.Model.Data;
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header {
    public class Header_mirror : Header_base {
        public ObservableCollection<ImgData> imgs { get; set; }

        public Header_mirror(string ColumnID, bool isCode, List<Race> races, ColumnType type = ColumnType.None) : base(type, ColumnID) {
            imgs = new ObservableCollection<ImgData>(
                races.Select(race =>
                    new ImgData(GlobalSettings.Instance.races[race]) {
                        tooltip = race.ToString(),
                        code = Converters.GetRaceShortName(race),
                        isCode = isCode
                    }));
        }

        public override string ToString() {
            return string.Join(", ", imgs.Select(s => s.tooltip));
        }
    }
}
