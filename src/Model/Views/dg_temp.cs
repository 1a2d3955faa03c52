/*
 * Pairs a DataGrid clipboard cell with the new text value for it.
 */
using System.Windows.Controls;

namespace SyriZa.Model.Views {
	public class dg_temp {
		public DataGridClipboardCellContent cell;
		public string newValue;

		public dg_temp(DataGridClipboardCellContent cell, string newValue) {
			this.cell = cell;
			this.newValue = newValue;
		}
	}
}
