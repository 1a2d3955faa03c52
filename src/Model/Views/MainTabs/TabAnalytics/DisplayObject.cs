/*
 * A grid cell value for the analytics tables, made of a column id, display text and an optional
 * image. The text also serves as the sort value, and a cell counts as text only when it has no
 * image.
 */
using SyriZa.Model.Views;
using System;
using System.Media;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class DisplayObject : OnPropertyChange, DataRowViewCustomConverter.IColumnID
    {
        public string ColumnID { get; private set; }
        public IComparable value_sort { get; }
        public ImageSource image { get; }
        public string text { get; }
        public bool isText { get { return image == null; } }
        internal DisplayObject(string ColumnID, string text)
        {
            this.ColumnID = ColumnID;
            this.text = text;
            value_sort = text;
        }
        internal DisplayObject(string ColumnID, ImageSource img, string text)
        {
            this.ColumnID = ColumnID;
            // Freezing makes the image unmodifiable and usable from threads other than the one
            // that created it; a null image is skipped.
            this.image = img; image?.Freeze();
            this.text = text;
            value_sort = text;
        }
    }
}
