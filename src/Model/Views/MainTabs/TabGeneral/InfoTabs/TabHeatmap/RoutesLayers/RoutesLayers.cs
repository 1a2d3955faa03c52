/*
 * Draws player route layers onto bitmaps for the heatmap view. Routes_Base holds three delegates:
 * getMapInfo supplies a MapInfo, canDraw gates drawing and update receives each finished
 * RenderTargetBitmap. Routes_PointLayer draws one dot for each allowed player sample up to the
 * slider time. Routes_Creeping finds creep spawns that players passed close to, orders those
 * visits by timeline and joins them with arrowed lines. Both layers convert world points to pixels
 * through MapInfo.CountXY, so MapInfo.PrepareData must already have run, and each redraw builds a
 * new bitmap.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
    abstract class Routes_Base
    {
        public class PlayerPointView
        {
            public SolidColorBrush color { get; set; }
            /// <summary>
            /// Freezing makes the brush read-only, so it cannot be changed after it is assigned
            /// here.
            /// </summary>
            public void ChangeColor(SolidColorBrush ColorBrush)
            {
                color = ColorBrush;
                color?.Freeze();
            }
            /// <summary>
            /// center is in world coordinates, not pixels; the layers convert it with CountXY.
            /// timeline is compared with the slider value to decide which samples are shown.
            /// </summary>
            public Point center { get; set; }
            public string tooltip { get; set; }
            public int timeline { get; set; }
            public int playerId { get; set; }
        }

        protected GetObject canDraw;
        protected SetObject update { get; private set; }
        protected GetObject getMapInfo;
        protected Routes_Base(GetObject getMapInfo, SetObject update, GetObject canDraw)
        {
            this.update = update;
            this.canDraw = canDraw;
            this.getMapInfo = getMapInfo;
        }
        /// <summary>
        /// Draws only when canDraw returns true. Routes_Creeping checks canDraw again inside
        /// RealTimeDraw, but Routes_PointLayer does not, so calling its RealTimeDraw directly
        /// bypasses the gate.
        /// </summary>
        public void DrawLayer(float k, int sliderValue, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId)
        {
            if ((bool)canDraw?.Invoke())
                RealTimeDraw(k, sliderValue, img_Width, img_Height, data, allowUsersId);
        }

        public abstract void PrepareData(float k, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId);

        public abstract void RealTimeDraw(float k, int sliderValue, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId);
    }

    class Routes_Creeping : Routes_Base
    {
        public Routes_Creeping(GetObject getMapInfo, SetObject update, GetObject canDraw) : base(getMapInfo, update, canDraw)
        {
        }
        RenderTargetBitmap bmp;

        public override void PrepareData(float k, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId)
        {

        }


        public override void RealTimeDraw(float k, int sliderValue, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId)
        {
            if ((bool)canDraw?.Invoke())
            {
                MapInfo mapinfo = (MapInfo)getMapInfo?.Invoke();
                if (mapinfo != null)
                {
                    // Current player positions, in world units, used only to exclude creep spawns
                    // near them.
                    List<Point> players = mapinfo.data.playersData.Select(s => new Point(s.x, s.y)).ToList();
                    // Keeps a spawn only if no player lies within 8 cells (8 × 128 world units) of
                    // it on both axes. For example, a player at (0,0) removes a spawn at
                    // (900,900), since 900 / 128 ≈ 7.03 is under 8. Spawn points must be distinct,
                    // or ToDictionary throws.
                    Dictionary<Point, Dictionary<int, List<int>>> creeps = mapinfo.data.resp_creeps.Where(w => players.Count(c => Math.Abs(c.X - w.x) / 128 < 8 && Math.Abs(c.Y - w.y) / 128 < 8) == 0).ToDictionary(dd => new Point(dd.x, dd.y), dd => new Dictionary<int, List<int>>());

                    // Records every allowed sample within 100 world units of a spawn on both axes
                    // under that player's id. A sample near two spawns is recorded for both.
                    foreach (PlayerPointView players_item in data.Where(w => allowUsersId.Contains(w.playerId)))
                    {
                        foreach (var creeps_item in creeps)
                        {
                            if (Math.Abs(creeps_item.Key.X - players_item.center.X) < 100 & Math.Abs(creeps_item.Key.Y - players_item.center.Y) < 100)
                            {
                                if (!creeps[creeps_item.Key].ContainsKey(players_item.playerId))
                                    creeps[creeps_item.Key].Add(players_item.playerId, new List<int>());
                                creeps[creeps_item.Key][players_item.playerId].Add(players_item.timeline);
                            }

                        }
                    }

                    //удалим те крипы к которым не относиться ни один из игроков
                    creeps = creeps.Where(w => w.Value.Count > 0).ToDictionary(d => d.Key, d => d.Value);

                    // Maps each player id to the points of that player's route.
                    Dictionary<int, List<RouteData>> creeps_user = new Dictionary<int, List<RouteData>>();

                    foreach (var item in creeps)
                    {


                        foreach (var sitem in item.Value)
                        {
                            // A player's route always starts at their earliest sample, whatever
                            // the slider value. That sample exists because the player id was taken
                            // from data.
                            if (!creeps_user.ContainsKey(sitem.Key))
                                creeps_user.Add(sitem.Key, new List<RouteData>
                                {
                                    data.Where(w => w.playerId == sitem.Key).OrderBy(o => o.timeline).Select(sc=>new RouteData(sc.center,sc.timeline)).FirstOrDefault()
                                });
                            // Only visits strictly before sliderValue are added; the point layer
                            // uses <= instead.
                            if (sitem.Value.Count(c => c < sliderValue) > 0)
                                creeps_user[sitem.Key].AddRange(sitem.Value.Where(c => c < sliderValue).Select(sj => new RouteData(item.Key, sj)));
                        }
                    }

                    // Arrowhead size in world units: 3 cells of 128.
                    float K = 128 * 3;

                    bmp = new RenderTargetBitmap(img_Width, img_Height, 96, 96, PixelFormats.Pbgra32);
                    {

                        DrawingVisual dv = new DrawingVisual();

                        using (DrawingContext dc = dv.RenderOpen())
                        {

                            foreach (var item in creeps_user)
                            {
                                // Lines join consecutive points in timeline order, so a route with
                                // a single point draws nothing.
                                List<RouteData> cc = item.Value.OrderBy(o => o.timeline).ToList();
                                SolidColorBrush color = data.Where(w => w.playerId == item.Key).Select(sc => sc.color).FirstOrDefault();

                                for (int i = 1; i < cc.Count; i++)
                                {
                                    dc.DrawLine(new Pen(color, 2 * k), mapinfo.CountXY((float)cc[i - 1].p.X, (float)cc[i - 1].p.Y, img_Width, img_Height), mapinfo.CountXY((float)cc[i].p.X, (float)cc[i].p.Y, img_Width, img_Height));

                                    SolidColorBrush color2 = data
                                        .Where(w => w.playerId == item.Key)
                                        .Select(sc => sc.color)
                                        .FirstOrDefault();
                                    // The triangle base sits K world units below the tip and is K
                                    // wide. Because CountXY flips Y, the unrotated arrow points up
                                    // on the bitmap.
                                    Point p1 = new Point(cc[i].p.X + K / 2, cc[i].p.Y - K);
                                    Point p2 = new Point(cc[i].p.X - K / 2, cc[i].p.Y - K);
                                    Point p3 = mapinfo.CountXY((float)cc[i].p.X, (float)cc[i].p.Y, img_Width, img_Height);
                                    StreamGeometry geometry = new StreamGeometry();
                                    using (StreamGeometryContext geometry_context = geometry.Open())
                                    {
                                        geometry_context.BeginFigure(p3, true, true
                                        // Properties
                                        );
                                        geometry_context.PolyLineTo(new PointCollection()
                                        {
                        mapinfo.CountXY((float)p1.X, (float)p1.Y, img_Width, img_Height),
                        mapinfo.CountXY((float)p2.X, (float)p2.Y, img_Width, img_Height)
                                        },
                                        //Properties
                                        true,
                                        true
                                        );
                                    }

                                    // The angle comes from the step between the previous and the
                                    // current point. Moving up-right by equal amounts gives xy1
                                    // and xy2 both negative, so atan of 1 gives 45 degrees,
                                    // turning the arrow clockwise. Moving downward makes xy2
                                    // positive, and 180 is added so the arrow points down.
                                    double xy1 = cc[i - 1].p.X - cc[i].p.X;
                                    double xy2 = cc[i - 1].p.Y - cc[i].p.Y;

                                    double angle = Math.Atan(xy1 / xy2) * 180 / Math.PI;
                                    if (xy2 > 0)
                                        angle = 180 - angle * -1;
                                    // Rotates around the tip in pixel space, so the tip stays on
                                    // the route point.
                                    geometry.Transform = new RotateTransform(angle, p3.X, p3.Y);

                                    dc.DrawGeometry(color2, new Pen(color2, 1), geometry);

                                }

                            }
                        }
                        // The bitmap is passed to update only after rendering has finished.
                        bmp.Render(dv);
                        update?.Invoke(bmp);
                    }

                }
            }
        }

        /// <summary>
        /// A world-space route point paired with the timeline value used to order it.
        /// </summary>
        class RouteData
        {
            public Point p;
            public int timeline;
            public RouteData(Point p, int timeline)
            {
                this.p = p;
                this.timeline = timeline;
            }
        }

    }

    class Routes_PointLayer : Routes_Base
    {
        public Routes_PointLayer(GetObject getMapInfo, SetObject update, GetObject canDraw) : base(getMapInfo, update, canDraw)
        {
        }
        RenderTargetBitmap bmp;
        /// <summary>
        /// Dot radius before scaling; it is multiplied by k to get pixels.
        /// </summary>
        int pointsize = 1;
        public override void PrepareData(float k, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId)
        {
        }

        public override void RealTimeDraw(float k, int sliderValue, int img_Width, int img_Height, List<PlayerPointView> data, List<int> allowUsersId)
        {
            // Unlike Routes_Creeping, this method does not check canDraw.
            MapInfo mapinfo = (MapInfo)getMapInfo?.Invoke();
            if (mapinfo != null)
            {
                bmp = new RenderTargetBitmap(img_Width, img_Height, 96, 96, PixelFormats.Pbgra32);
                DrawingVisual dv = new DrawingVisual();
                using (DrawingContext dc = dv.RenderOpen())
                {
                    // Shows samples from allowed players up to and including the slider value.
                    foreach (PlayerPointView item in data.Where(w => allowUsersId.Contains(w.playerId)).Where(w => w.timeline <= sliderValue))
                    {
                        dc.DrawEllipse(item.color, null, mapinfo.CountXY((float)item.center.X, (float)item.center.Y, img_Width, img_Height), pointsize * k, pointsize * k);
                    }
                }
                bmp.Render(dv);
                update?.Invoke(bmp);
            }
        }
    }
}
