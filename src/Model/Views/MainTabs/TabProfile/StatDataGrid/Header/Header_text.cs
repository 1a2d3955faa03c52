/*
 * Column header that shows plain text instead of race icons; ToString returns that text instead of
 * the base's empty string.
 */
namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header {
    public class Header_text : Header_base {
        public string text { get; set; }

        public Header_text(string ColumnID, string text, ColumnType type = ColumnType.None) : base(type, ColumnID) {
            this.text = text;
        }

        public override string ToString() {
            return text;
        }
    }
}
