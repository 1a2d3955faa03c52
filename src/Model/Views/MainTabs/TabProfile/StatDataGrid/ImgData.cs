/*
 * Icon with tooltip, short code and text for binding. The icon is frozen on construction, and
 * ToString returns the text that cell display strings are built from.
 */
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid {
    public class ImgData {
        public ImageSource icon { get; private set; }
        public string tooltip { get; set; }
        public string code { get; set; }
        public string text { get; set; }

        public bool isCode { get; set; }

        public ImgData(ImageSource icon) {
            this.icon = icon;
            this.icon?.Freeze();
        }

        public override string ToString() {
            return this.text;
        }
    }
}
