/*
 * Base for column headers, which are identified by a column ID. Create picks the header shape from
 * two lists of races. ToString returns an empty string here, and derived headers supply the
 * visible text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvmeRa.Model.Data;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header {
    public abstract class Header_base : DataRowViewCustomConverter.IColumnID {
        public string ColumnID { get; private set; }
        public ListSortDirection sortDirection;

        public Header_base(ColumnType type, string ColumnID) {
            this.ColumnID = ColumnID;
        }

        public class HeaderPreData {
            public Race race;
            public int team;
        }

        /// <summary>
        /// With persStat set, a vs header is always built. Otherwise each side's races are joined
        /// with "_" and the two strings are compared. A mirror header with one set of icons is
        /// built only when both sides list the same races in the same order. Lists [A, B] and [B,
        /// A] still yield a vs header.
        /// </summary>
        public static Header_base Create(string ColumnID, bool isCode, bool persStat, List<HeaderPreData> left, List<HeaderPreData> right, ColumnType type = ColumnType.None) {
            List<Race> left_team = left.Select(s => s.race).ToList();
            List<Race> right_team = right.Select(s => s.race).ToList();

            string left_str = string.Join("_", left_team);
            string right_str = string.Join("_", right_team);

            if (persStat) {
                return new Header_vs(ColumnID, isCode, left_team, right_team, type);
            } else {
                if (left_str == right_str) {
                    return new Header_mirror(ColumnID, isCode, left_team, type);
                } else if (left_str != right_str) {
                    return new Header_vs(ColumnID, isCode, left_team, right_team, type);
                }
            }
            return null;
        }

        public override string ToString() {
            return string.Empty;
        }

        public enum ColumnType {
            None = 0,
            Map = 1,
            Sum = 2,
        }
    }
}
