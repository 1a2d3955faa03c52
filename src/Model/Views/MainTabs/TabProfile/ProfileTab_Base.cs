/*
 * Holds one profile statistics table for binding. A factory result is unpacked into column headers
 * and a DataView, and property-change notifications tell bound views to refresh. A top-level tab
 * owns a second tab as its popup. Selecting a row whose first cell carries a filter narrows the
 * stored result's items to that filter's map. The popup's own factory then recalculates those
 * items, so the popup shows a drill-down of the selected row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.MainTabs.TabProfile.Logic;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header;

namespace SyriZa.Model.Views.MainTabs.TabProfile {
    public abstract class ProfileTab_Base : OnPropertyChange {
        /// <summary>
        /// Set by each derived constructor after the base constructor has run; row selection calls
        /// the popup's factory, not this one.
        /// </summary>
        protected internal LStatBase factory;
        private DataView _data;

        public DataView data {
            get { return _data; }
            private set {
                _data = value;
                OnPropertyChanged("data");
            }
        }

        public Dictionary<string, Header_base> columnHeaders { get; private set; }
        /// <summary>
        /// Kept so row selection can reuse its items and filter when filling the popup.
        /// </summary>
        private LStatBase.LProfileView_StatResult result;

        protected ProfileTab_Base(ProfileTab_Base popup) {
            this.popup = popup;
        }

        public void UI_Update_DataView(DataView data) {
            this.data = data;
        }

        public void UI_Update_DataView(LStatBase.LProfileView_StatResult result) {
            this.result = result;
            // A null result or null headers leaves the previous headers in place rather than
            // clearing them.
            if (result?.columnHeaders != null)
                columnHeaders = result?.columnHeaders;

            // The setter does not compare values, so clearing first always raises two
            // notifications, and bindings see a change even when the new view is the same object.
            data = null;
            data = result?.tableData?.DefaultView;
        }

        private ProfileTab_Base _popup;

        public ProfileTab_Base popup {
            get { return _popup; }
            private set {
                _popup = value;
                OnPropertyChanged("popup");
            }
        }

        private DataRowView _selectedRow;

        public DataRowView selectedRow {
            get { return _selectedRow; }
            set {
                _selectedRow = value;
                OnPropertyChanged("selectedRow");

                // Needs stored items and a non-null selection; clearing the selection only raises
                // the notification.
                if (result?.items?.Count>0 && _selectedRow !=null) {
                    // Assumes column 0 holds a Cell_base; cells without a filter, such as stat
                    // text cells, skip the drill-down.
                    Cell_base.FilterParam filter = (_selectedRow.Row.ItemArray[0] as Cell_base).filterParam;
                    if (filter != null) {
                        List<StatReturnData> items = result?.items?.Where(w => w.FindMapGroup(filter.map)).ToList();
                        // The popup gets the parent result's filter with items limited to the
                        // selected map; a sub-table has no popup, so nothing is recalculated
                        // there.
                        popup?.UI_Update_DataView(popup?.factory.CalculateStat(result?.filter, items, false));
                        OnPropertyChanged("popup");
                    }
                }
            }
        }
    }
}
