/*
 * Places an 18-pixel icon for each entry in the map info's resp_minimapObjects, choosing the
 * resource image by icon type. Positions are in a map space centered at 128 and scaled by k around
 * the image center. For example, with k = 2 and a 512-wide image, X = 160 gives a left margin of
 * 256 + 64 - 9 = 311. PrepareData does nothing.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using EvmeRa.Data.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
	class Layer_MinimapData : Layer_Base
    {
        public Layer_MinimapData(GetObject? getMapInfo, SetObject? updateItemsControl, GetObject? canDraw) :
            base(getMapInfo, updateItemsControl, canDraw)
        { }


        public override void PrepareData(List<Player> players, List<Routes_Base.PlayerPointView> data) 
        { }

        public override void Draw(float k, int scaledImgWidth, int scaledImgHeight)
        {
            if (!(bool)canDraw?.Invoke())
                return;
            
            if (getMapInfo?.Invoke() is not MapInfo mi)
                return;

            if (scaledImgWidth <= 0 || scaledImgHeight <= 0)
                return;

            var iconSize = 18f;

            updateContainer?.Invoke(mi.data.resp_minimapObjects.Select(s =>
            {
                System.Drawing.Bitmap? bit = null;

                try
                {
                    // Only PLAYER, GOLDMINE and HOUSE pick an image. Any other type leaves bit
                    // null, and that null is what gets passed to the converter.
                    switch (s?.icon)
                    {
                        case MinimapObject.IconType.PLAYER:
                            bit = Properties.Resources.MMP_PLAYER;
                            break;
                        case MinimapObject.IconType.GOLDMINE:
                            bit = Properties.Resources.MMP_GOLD;
                            break;
                        case MinimapObject.IconType.HOUSE:
                            bit = Properties.Resources.MMP_HOUSE;
                            break;
                    }

                    return new Image()
                    {
                        Source = ImageHelper.ConvertBitmapToBitmapSource(bit),
                        Margin = new Thickness(scaledImgWidth / 2 + (s.p.X - 128) * k - iconSize / 2, scaledImgHeight / 2 + (s.p.Y - 128) * k - iconSize / 2, 0, 0),
                        Width = iconSize,
                        Height = iconSize
                    };
                }
                finally
                {
                    // The finally runs after the return expression has been evaluated, so the
                    // conversion to a BitmapSource happens before the GDI bitmap is disposed.
                    bit?.Dispose();
                }
            })); 
        }
    }
}
