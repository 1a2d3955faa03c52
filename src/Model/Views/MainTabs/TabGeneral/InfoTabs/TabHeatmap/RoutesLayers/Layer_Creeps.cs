/*
 * Draws the creep spawn points from the current map info as circles, one per entry in resp_creeps,
 * sized and colored by level. Draw returns early unless canDraw passes, MapInfo is present and the
 * target size is positive. It then maps each spawn to scaled pixel coordinates through CountXY and
 * hands a sequence of Ellipse shapes to updateContainer. PrepareData does nothing, so each Draw
 * reads everything fresh from the map info.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using EvmeRa.Data.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
	class Layer_Creeps : Layer_Base
    {
        /// <summary>
        /// One spawn already mapped into the scaled image: p is its pixel center, and both color
        /// and size come from lvl in matching tiers.
        /// </summary>
        private class CreepData
        {
            public Point p;
            public int lvl;
            public string code;

            public Brush color
            {
                get
                {
                    // Levels 0 to 3 are green, 4 to 6 Peru and 7 to 9 crimson. Anything else,
                    // negative or above 9, falls to the default and is also crimson.
                    switch (lvl)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            return Brushes.Green;
                        case 4:
                        case 5:
                        case 6:
                            return Brushes.Peru;
                        case 7:
                        case 8:
                        case 9:
                            return Brushes.Crimson;

                        default:
                            return Brushes.Crimson;
                    }
                }
            }

            public int size
            {
                get
                {
                    // Diameter tiers mirror the color tiers at 10, 14 and 20 pixels, and
                    // out-of-range levels get 20.
                    switch (lvl)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            return 10;
                        case 4:
                        case 5:
                        case 6:
                            return 14;
                        case 7:
                        case 8:
                        case 9:
                            return 20;

                        default:
                            return 20;
                    }
                }
            }
        }

        public Layer_Creeps(GetObject? getMapInfo, SetObject? updateItemsControl, GetObject? canDraw) :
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

            // Select is deferred, so CountXY runs when updateContainer enumerates the shapes, not
            // at this line.
            var shapesCollection = mi.data.resp_creeps.Select(s =>
            {
                var p = mi.CountXY(s.x, s.y, scaledImgWidth, scaledImgHeight);
                return new CreepData
                {
                    code = s.code,
                    lvl = s.lvl,
                    p = new Point(p.X, p.Y)
                };
            });

            // The Margin sets the top-left corner so the ellipse's center lands on p. For a
            // level-5 spawn at (100, 40) the size is 14, and the margin is (93, 33).
            updateContainer?.Invoke(shapesCollection.Select(s =>
                new Ellipse()
                {
                    Fill = s.color,
                    StrokeThickness = 1,
                    Stroke = Brushes.Black,
                    Width = s.size,
                    Height = s.size,
                    Margin = new Thickness(s.p.X - s.size / 2, s.p.Y - s.size / 2, 0, 0)
                })
            ); 
        }
    }
}
