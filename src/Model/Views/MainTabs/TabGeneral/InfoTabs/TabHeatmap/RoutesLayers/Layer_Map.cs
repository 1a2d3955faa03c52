/*
 * Renders the map's base image into a bitmap stretched to the requested scaled size and pushes it
 * to updateContainer as a WPF BitmapSource. The constructor fixes canDraw to always return true,
 * so only a missing MapInfo or a non-positive size stops the draw.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using EvmeRa.Data.Model;
using System.Collections.Generic;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
	class Layer_Map : Layer_Base
    {
        public Layer_Map(GetObject? getMapInfo, SetObject? updateItemsControl) :
            base(getMapInfo, updateItemsControl, () => true)
        { }


        public override void PrepareData(List<Player> players, List<Routes_Base.PlayerPointView> data) 
        { }

        public override void Draw(float k, int scaledImgWidth, int scaledImgHeight)
        {
            if (!(bool)canDraw?.Invoke())
                return;

            if (getMapInfo?.Invoke() is not MapInfo mi)
                return;

            var addedImg = mi.img;

            if (scaledImgWidth <= 0 || scaledImgHeight <= 0)
                return;

            // The GDI bitmap is disposed when Draw ends, so the conversion to a BitmapSource has
            // to happen inside this scope.
            using var backBitmap = new System.Drawing.Bitmap(scaledImgWidth, scaledImgHeight);
            {
                using (var gfx = System.Drawing.Graphics.FromImage(backBitmap))
                {
                    gfx.DrawImage(addedImg, 0, 0, backBitmap.Width, backBitmap.Height);
                }

                updateContainer?.Invoke(ImageHelper.ConvertBitmapToBitmapSource(backBitmap));
            }
        }
    }
}
