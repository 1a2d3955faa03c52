/*
 * Renders DrawObject items, each a line of text or an image, into one frozen 96-DPI bitmap, either
 * stacked top to bottom or laid left to right with 4 units between neighbours. Each method first
 * draws the items into a DrawingVisual while adding up the running offset. It then sizes a
 * RenderTargetBitmap from the largest cross dimension and from that offset minus the trailing gap,
 * renders the visual into it and freezes it. DrawObject supplies its own size and Draw method, and
 * for horizontal layout a GetY that centres it vertically.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Globalization;

namespace SyriZa.Model.Helpers
{
    public static partial class ImageHelper
    {
        /// <summary>
        /// Stacks items vertically, aligning each one within the widest item's width. Example:
        /// widest 100 and item 60 gives x 20 for Center and x 40 for Right, while Left keeps 0.
        /// </summary>
        public static BitmapSource DrawVerticalImage(AlignmentX align, params DrawObject[] items)
        {
            if (items.Length == 0) return null;

            var visual = new DrawingVisual();
            double height = 0;
            using (var dc = visual.RenderOpen())
            {
                var width_max = items.Max(m => m.width);
                foreach (var item in items)
                {
                    double x = 0;
                    switch (align)
                    {
                        case AlignmentX.Left:
                            break;
                        case AlignmentX.Center:
                            x = (width_max - item.width) / 2;
                            break;
                        case AlignmentX.Right:
                            x = (width_max - item.width);
                            break;
                    }
                    item.Draw(dc, x, height);
                    // Each item adds its height plus a 4-unit gap, and the last gap is taken off
                    // the bitmap height below: heights 20 and 30 give 58 here and a 54-pixel
                    // bitmap. The int casts truncate any fractions.
                    height += item.height + 4;
                }
            }
            var converted =
               new RenderTargetBitmap((int)items.Max(m => m.width),
                                      (int)height - 4,
                                       96,
                                       96,
                                       System.Windows.Media.PixelFormats.Pbgra32);
            converted.Render(visual);
            // Freezing makes the bitmap read-only, so it can be used from threads other than the
            // one that rendered it.
            converted.Freeze();
            return converted;
        }

        public static BitmapSource DrawVerticalImage(int margin, params DrawObject[] items)
        {
            if (items.Length == 0) return null;

            var visual = new DrawingVisual();
            double height = 0;
            using (var dc = visual.RenderOpen())
            {
                foreach (var item in items)
                {
                    item.Draw(dc, 0, height);
                    // The margin is added on top of the fixed 4-unit gap after every item, and
                    // only 4 is subtracted for the bitmap height.
                    height += item.height + 4 + margin;
                }
            }
            var converted =
               new RenderTargetBitmap((int)items.Max(m => m.width),
                                      (int)height - 4,
                                       96,
                                       96,
                                       System.Windows.Media.PixelFormats.Pbgra32);
            converted.Render(visual);
            converted.Freeze();
            return converted;
        }

        public static BitmapSource DrawHorizontalImage(params DrawObject[] items)
        {
            if (items.Length == 0) return null;
            var visual = new DrawingVisual();
            double width = 0;
            double height_max = items.Max(m => m.height);
            using (var dc = visual.RenderOpen())
            {
                foreach (var item in items)
                {
                    // The item supplies its own vertical position, so shorter items sit centred
                    // against the tallest one.
                    item.Draw(dc, width, item.GetY(height_max));
                    width += item.width + 4;
                }
            }
            var converted =
               new RenderTargetBitmap((int)width - 4,
                                      (int)height_max,
                                       96,
                                       96,
                                       System.Windows.Media.PixelFormats.Pbgra32);
            converted.Render(visual);
            converted.Freeze();
            return converted;
        }

        /// <summary>
        /// Wraps either formatted text or an image, with an optional fixed display height for
        /// images.
        /// </summary>
        public class DrawObject
        {
            private double _height;
            FormattedText ft;
            ImageSource img;

            public double height
            {
                get 
                {
                    // Without a positive fixed height the natural size of the text or image is
                    // used, and 0 when neither is set.
                    if (_height <= 0)

                        return ft?.Height ?? img?.Height ?? 0;

                    return _height;
                }
            }
            public double width
            {
                get
                {
                    if (_height <= 0)

                        return ft?.Width ?? img?.Width ?? 0;

                    // With a fixed height the image is scaled keeping its aspect ratio: a 200 by
                    // 100 image with height 50 becomes 100 wide.
                    return img.Width * _height / img.Height;
                }
            }
            public DrawObject(string text)
            {
                ft = new FormattedText(text, CultureInfo.GetCultureInfo("en-us"),
                      FlowDirection.LeftToRight, new Typeface("Segoe UI"), 14, Brushes.Black);
            }
            public DrawObject(ImageSource img, double height = 0)
            {
                this.img = img;
                _height = height;
            }
            /// <summary>
            /// Accepts only a string or an ImageSource; any other value throws.
            /// </summary>
            public DrawObject(object obj)
            {
                if (obj is string)
                {
                    ft = new FormattedText(obj.ToString(), CultureInfo.GetCultureInfo("en-us"),
                      FlowDirection.LeftToRight, new Typeface("Segoe UI"), 14, Brushes.Black);
                }
                else if (obj is ImageSource)
                {
                    img = obj as ImageSource;
                }
                else { throw new Exception("Not image and not text"); }
            }
            public double GetY(double height)
            {
                if (img != null)
                    return (height - this.height) / 2;
                // Text is centred and then lifted by 2 units: row height 30 and text height 19
                // give 3.5, while an image of height 20 gives 5.
                return (height - this.height) / 2 - 2;
            }
            public void Draw(DrawingContext dc, double x, double y)
            {
                if (ft != null)
                    dc.DrawText(ft, new Point(x, y));
                if (img != null)
                {
                    // Images are drawn into the rect given by width and height, so a fixed height
                    // scales them.
                    dc.DrawImage(img, new Rect(x, y, width, height));
                }
            }
        }
    }
}
