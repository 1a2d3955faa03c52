/*
 * One-way WPF converters that take a DataGrid cell bound to a DataRowView and return the raw value
 * from the underlying DataRow. This lets bindings see a column's stored value instead of its
 * formatted text.
 */
using System;
using System.Linq;

using System.Data.Common;
using System.Data;
using System.Windows.Data;
using System.Windows.Controls;

namespace SyriZa.Model.Views {
	/// <summary>
	/// Converter DataGrid Cell -> Row
	/// </summary>
	public class DataRowViewConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			if (!(value is DataGridCell cell)) {
				return null;
			}
			if (!(cell.DataContext is DataRowView view)) {
				return null;
			}
			// The column's SortMemberPath is used as the DataRow column name, so each grid
			// column's sort path must match a table column or the indexer throws.
			return view.Row[cell.Column.SortMemberPath];
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			// Conversion is one-way only.
			throw new NotSupportedException();
		}
	}
	/// <summary>
	/// Converter DataGrid Cell(custom sort)  -> Row
	/// </summary>
	public class DataRowViewCustomConverter : IValueConverter {
		/// <summary>
		/// Implemented by column headers that name their table column separately from the sort
		/// path.
		/// </summary>
		public interface IColumnID {
			/// <summary>
			/// Column ID
			/// </summary>
			string ColumnID { get; }
		}
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			if (!(value is DataGridCell cell)) {
				return null;
			}
			if (!(cell.DataContext is DataRowView view)) {
				return null;
			}
			// The header must implement IColumnID, or the cast throws; a missing table column
			// gives null instead of an error.
			if (!view.Row.Table.Columns.Contains(((IColumnID)cell.Column.Header).ColumnID)) {
				return null;
			}
			return view.Row[((IColumnID)cell.Column.Header).ColumnID];
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
