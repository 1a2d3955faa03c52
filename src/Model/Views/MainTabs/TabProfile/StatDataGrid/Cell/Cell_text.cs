/*
 * Plain-text grid cell: passes text, color and fixed flag to Cell_base and shows that text.
 */
namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
	public class Cell_text : Cell_base {
		public Cell_text(string text, System.Windows.Media.Brush color = null, bool isFixed = false) : base(text, color, isFixed) {}

		public override string ToString()
		{
			return this.value_display;
		}
	}
}
