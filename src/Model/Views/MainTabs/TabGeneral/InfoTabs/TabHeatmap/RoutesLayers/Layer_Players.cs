/*
 * Draws player icons from the map info, tinting each with the color of the player whose recorded
 * route best matches the icon's position. PrepareData builds a LayerData holding each player's
 * route points below timeline 120000. The first Draw after that runs LayerData.ParseData once
 * against resp_players_icon to give each player an icon position. Every Draw then paints all icons
 * onto one bitmap for updateContainer. Draw needs PrepareData to have run first, since layer_data
 * is created only there.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using EvmeRa.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.RoutesLayers
{
	class Layer_Players : Layer_Base
    {
        /// <summary>
        /// Per-player record holding its color code, its early route points and the icon position
        /// chosen by ParseData. That position stays default(Point) when no icon matched.
        /// </summary>
        private class PlayerPositionData
        {
            public string colorCode;
            public byte playerID;
            public List<PData> points;
            public Point position;

            public override string ToString()
            {
                return string.Format("ID:{0} points:{1}", playerID, points?.Count());
            }

            public class PData
            {
                public Point point;
                public int timing;

                public PData(int timing, Point point)
                {
                    this.timing = timing;
                    this.point = point;
                }
            }
        }

        private class LayerData
        {
            internal Dictionary<byte, PlayerPositionData> data;
            internal bool Parsed;

            internal LayerData()
            {
                data = new Dictionary<byte, PlayerPositionData>();
            }

            internal void Add(byte userId, PlayerPositionData data)
            {
                this.data.Add(userId, data);
            }

            private class PointData
            {
                public Point point;

                public int count;
                public float distance;

                public PointData(Point point)
                {
                    this.point = point;
                }

                /// <summary>
                /// Converts a route point from world to map coordinates by dividing by 64, flipping
                /// Y and shifting by 128. If the result lies inside a square of half-width range
                /// around this icon, it is counted and its exact distance is summed. For example,
                /// (6400, -3200) becomes (228, 178).
                /// </summary>
                public void Parse(Point clickPoint, int range = 50)
                {
                    double mapClickX = (clickPoint.X / 64) + 128;
                    double mapClickY = (-clickPoint.Y / 64) + 128;

                    if (Math.Abs(mapClickX - point.X) < range && Math.Abs(mapClickY - point.Y) < range)
                    {
                        count++;
                        distance += (float)Math.Sqrt(Math.Pow(point.X - mapClickX, 2) + Math.Pow(point.Y - mapClickY, 2));
                    }
                }

                public override string ToString()
                {
                    return $"{count} - {distance}";
                }
            }

            internal void ParseData(List<MinimapObject> players)
            {
                foreach (var kvp in data)
                {
                    // The tally is rebuilt for each player and keyed by icon position, so several
                    // players can pick the same icon. Two icons at the same position would make
                    // ToDictionary throw.
                    var playerPosition = players?.ToDictionary(d => d.p, d => new PointData(d.p));

                    var range = 10;

                    // Points with timing below 60000 are preferred. When none are that early, all
                    // stored points are used instead.
                    var pointsFiltered = kvp.Value.points.Where(w => w.timing < 60000).Select(s => s.point).ToList();

                    if (pointsFiltered.Count == 0)
                        pointsFiltered = kvp.Value.points.Select(s => s.point).ToList();

                    // Widens the search square from 10 in steps of 10 until some icon gets a hit
                    // or the range passes 100.
                    while (playerPosition?.Count(c => c.Value.count > 0) == 0 && range <= 100)
                    {
                        foreach (var point in pointsFiltered)
                        {
                            foreach (var pp in playerPosition)
                                pp.Value.Parse(point, range);
                        }

                        range += 10;
                    }

                    // The winner is the icon with the most hits, with ties broken by the smaller
                    // total distance. It is assigned only when at least one icon was hit.
                    var pos = playerPosition?.OrderByDescending(o => o.Value.count).ThenBy(o => o.Value.distance)
                        .Select(s => s.Key).FirstOrDefault();

                    if (playerPosition?.Count(c => c.Value.count > 0) > 0)
                        kvp.Value.position = pos.Value;
                }

                Parsed = true;
            }
        }

        public Layer_Players(GetObject? getMapInfo, SetObject? updateItemsControl, GetObject? canDraw) :
            base(getMapInfo, updateItemsControl, canDraw ?? (() => true))
        { }


        public override void Draw(float k, int scaledImgWidth, int scaledImgHeight)
        {
            if (!(bool)canDraw?.Invoke())
                return;

            var addedImg = (MapInfo)getMapInfo?.Invoke();

            var iconSize = 18f;

            if (addedImg == null)
                return;

            if (scaledImgWidth <= 0 || scaledImgHeight <= 0)
                return;

            using var backBitmap = new System.Drawing.Bitmap(scaledImgWidth, scaledImgHeight);
            using (var gfx = System.Drawing.Graphics.FromImage(backBitmap))
            {
                // Matching runs lazily on the first Draw because it needs the icon positions from
                // the map info, which PrepareData does not receive. The Parsed flag keeps it to
                // once per PrepareData.
                if(layer_data.Parsed is false)
                    layer_data.ParseData(addedImg.data.resp_players_icon);

                foreach (var icon in addedImg.data.resp_players_icon)
                {
                    using var bit = Properties.Resources.MMP_PLAYER;

                    // The tint comes from the first player whose chosen position equals this
                    // icon's position. With no match, the icon keeps its resource colors.
                    var findPData = layer_data.data.FirstOrDefault(f => f.Value.position == icon.p).Value;

                    if (findPData != null)
                    {
                        for (int i = 0; i < bit.Width; i++)
                        {
                            for (int j = 0; j < bit.Height; j++)
                            {
                                // Every pixel with any opacity is replaced by the player color,
                                // which flattens the icon into a one-color silhouette.
                                if (bit.GetPixel(i, j).A > 0)
                                {
                                    bit.SetPixel(i, j,
                                        System.Drawing.ColorTranslator.FromHtml("#" + findPData.colorCode));
                                }
                            }
                        }
                    }

                    // Uses the same placement as the minimap layer: image center plus (p - 128) *
                    // k, minus half the 18-pixel icon, truncated to int.
                    gfx.DrawImage(bit, (int)(scaledImgWidth / 2 + (icon.p.X - 128) * k - iconSize / 2),
                        (int)(scaledImgHeight / 2 + (icon.p.Y - 128) * k - iconSize / 2), (int)iconSize,
                        (int)iconSize);
                }
            }

            updateContainer?.Invoke(ImageHelper.ConvertBitmapToBitmapSource(backBitmap));
        }


        private LayerData layer_data;
        public override void PrepareData(List<Player> players, List<Routes_Base.PlayerPointView> data)
        {
            try
            {
                // A new LayerData starts with Parsed false, so the next Draw re-matches icons
                // against the new route data.
                layer_data = new LayerData();

                foreach (var p in players)
                {
                    layer_data.Add(p.ID, new PlayerPositionData
                    {
                        playerID = p.ID,
                        colorCode = p.ColorCode,
                        points = data
                            .Where(w => w.playerId == p.ID && w.timeline < 120000)
                            .Select(s => new PlayerPositionData.PData(s.timeline, new Point(s.center.X, s.center.Y))).ToList()
                    });
                }
            }
            catch (Exception exc)
            {
                ExceptionFunctions.Catch(exc, "Layer_Players.PrepareData");
                // A duplicate player ID makes the dictionary Add throw. The exception is logged
                // and rethrown, and layer_data is left partly filled.
                throw;
            }
        }
    }
}
