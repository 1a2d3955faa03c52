/*
 * Builds a heatmap of player route points. Each allowed point up to the slider time stamps a soft
 * circular brush into an intensity buffer, and the summed intensities are mapped through a
 * 256-step color gradient into a Bgra32 WriteableBitmap passed to update. The constructor
 * precomputes the brush weights and the gradient lookup once. PrepareData does nothing, so all
 * per-frame work happens in RealTimeDraw.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
	class Routes_AreaLayer : Routes_Base
    {
        /// <summary>
        /// The brush image is scaled to a square of side 2 * radius. After the constructor, only
        /// its size is read, and the weights themselves live in arr_brush.
        /// </summary>
        private System.Drawing.Bitmap brush;
        private int radius;
        private int[,] arr_brush;
        private System.Drawing.Drawing2D.ColorBlend heatColors = new System.Drawing.Drawing2D.ColorBlend()
        {
            Colors = new[]
            {
                System.Drawing.Color.FromArgb(70, 0, 0, 255), // blue
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.Yellow,
                System.Drawing.Color.Red
            },
            Positions = new[] { 0.0f, 0.2f, 0.5f, 1.0f }
        };
        private Dictionary<int, System.Drawing.Color> remapTable;

        public Routes_AreaLayer(GetObject? getMapInfo, SetObject? update, GetObject? canDraw, int maxImgScale) : base(getMapInfo, update, canDraw)
        {
            // The brush grows with the largest image scale, so a maxImgScale of 3 gives radius 30
            // and a 60x60 brush.
            radius = 10 * maxImgScale;
            var diametr = 2 * radius;

            brush = new System.Drawing.Bitmap(diametr, diametr);

            using (var gfx = System.Drawing.Graphics.FromImage(brush))
                gfx.DrawImage(SyriZa.Properties.Resources.brush, 0, 0, brush.Width, brush.Height);

            arr_brush = new int[diametr, diametr];

            for (int i = 0; i < diametr; i++)
            {
                for (int j = 0; j < diametr; j++)
                {
                    // Each weight is the pixel's alpha divided by 3.5 and floored, so a fully
                    // opaque brush pixel adds 72. The array is indexed [x, y].
                    arr_brush[i, j] = (int)Math.Floor(brush.GetPixel(i, j).A / 3.5f);
                }
            }

            using var lineBitmap = new System.Drawing.Bitmap(256, 1);
            using (var gfx = System.Drawing.Graphics.FromImage(lineBitmap))
            {
                var bitmapCanvas = new System.Drawing.Rectangle(0, 0, lineBitmap.Width, lineBitmap.Height);
                // A horizontal gradient through blue, lime green, yellow and red at positions 0,
                // 0.2, 0.5 and 1 fills a 256x1 strip. The strip is then sampled pixel by pixel to
                // give one color per intensity from 0 to 255.
                using (var heatBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bitmapCanvas, System.Drawing.Color.Black, System.Drawing.Color.Black, 0.0f, false) { InterpolationColors = heatColors })
                    gfx.FillRectangle(heatBrush, bitmapCanvas);

                remapTable = Enumerable.Range(0, 256).ToDictionary(d => d, i =>
                {
                    var tempColor = lineBitmap.GetPixel(i, 0);
                    return System.Drawing.Color.FromArgb(tempColor.A, tempColor.R, tempColor.G, tempColor.B);
                });
            }
        }


        public override void PrepareData(float k, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId) 
        { }

        public override void RealTimeDraw(float k, int sliderValue, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId)
        {
            if (getMapInfo?.Invoke() is not MapInfo mi)
                return;

            var wb = new System.Windows.Media.Imaging.WriteableBitmap(img_Width, img_Height, 96, 96, PixelFormats.Bgra32, null);
            wb.Lock();

            var pixels = new int[img_Width * img_Height];
            var bH = brush.Height;
            var bW = brush.Width;

            var wb_pixelWidth = wb.PixelWidth;

            // Only points of allowed players with a timeline at or below the slider value
            // contribute, so moving the slider accumulates the route over time.
            var filteredData = data.Where(w => allowUsersId.Contains(w.playerId)).Where(w => w.timeline <= sliderValue).ToArray();

            foreach (var item in filteredData)
            {
                var pC = mi.CountXY((float)item.center.X, (float)item.center.Y, img_Width, img_Height);

                // This is the brush's top-left corner, chosen so its center sits on the mapped
                // point. Rows and columns outside the image are skipped, so stamps near an edge
                // are clipped, not wrapped.
                var cX = (int)(pC.X - bW / 2);
                var cY = (int)(pC.Y - bH / 2);

                for (int i = 0; i < bH; i++)
                {
                    var pY = cY + i;
                    if (pY < 0 || pY > img_Height - 1) continue;

                    for (int j = 0; j < bW; j++)
                    {
                        var pX = cX + j;
                        if (pX < 0 || pX > img_Width - 1) continue;

                        // Intensities add up across overlapping stamps, so four stamps at full
                        // weight reach 288 here.
                        pixels[pY * wb_pixelWidth + pX] += arr_brush[j, i];
                    }
                }
            }

            for (int i = 0; i < img_Height; i++)
            {
                for (int j = 0; j < img_Width; j++)
                {
                    var idx = i * wb_pixelWidth + j;

                    try
                    {
                        // Sums are clamped to 0 to 255 before the lookup, so 288 becomes 255 and
                        // shows the top red. Untouched pixels take the gradient's starting color.
                        pixels[idx] = remapTable[Math.Max(0, Math.Min(255, pixels[idx]))].ToArgb();
                    }
                    catch (Exception exc)
                    {
                        ExceptionFunctions.Catch(exc, "RealTimeDraw");
                    }
                }
            }

            // The stride is 4 bytes per pixel for Bgra32. On little-endian hardware, the int from
            // ToArgb lies in memory as B, G, R, A, which matches that format.
            wb.WritePixels(new System.Windows.Int32Rect(0, 0, wb.PixelWidth, wb.PixelHeight), pixels, 4 * wb.PixelWidth, 0);

            update?.Invoke(wb);

            wb.Unlock();
        }
    }
}
