/*
 * Turns per-player action data into shape descriptions for a line graph with axes, ticks and
 * labels. GetGraphics first stores the plot size. CreateAPMGraphics then buckets each player's
 * actions into windows of the given length and sets maxCount, width_step and height_step. CreateXY
 * reads those values afterwards to place ticks and labels, so the calls must stay in that order.
 * Results are plain UIElementData objects, and each one's Transform builds the WPF Polyline or
 * Label. Graph lines carry a ToolTipData whose delegate maps a screen point back to time and
 * action count through GetToolTip.
 */
using SyriZa.Model.Helpers;
using SyriZa.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabAPM
{
    /// <summary>
    /// Класс рисует линии онлайн-графика
    /// </summary>
    public class GraphicsView_DrawGraphic
    {
        #region x_y
        /// <summary>
        /// The vertical axis sits at the left margin, so with startX 70 it is drawn at x 70.
        /// </summary>
        private double x0 { get { return startX; } }

        /// <summary>
        /// Bottom edge of the plot. With cHeight 300 and startY 50 it is 350, and values are drawn
        /// upward as y0 minus their scaled height.
        /// </summary>
        private double y0 { get { return cHeight + startY; } }
        #endregion

        private double startX = 70;
        private double startY = 50;
        private double scale = 1;
        /// <summary>
        /// maxCount, width_step and height_step are set by CreateAPMGraphics and read later by
        /// CreateXY and GetToolTip.
        /// </summary>
        private double cHeight, cWidth, maxCount, width_step, height_step;

        /// <summary>
        /// Per-player last time in milliseconds. Every key in the data passed to GetGraphics needs
        /// an entry here, because CreateAPMGraphics indexes it directly.
        /// </summary>
        private Dictionary<byte, double> maxPlayerTime;
        private double maxtime;

        public class ToolTipData
        {
            public byte playerId { get; private set; }
            public ShowGraphToolTip showGraphToolTip { get; private set; }

            public ToolTipData(byte playerId, ShowGraphToolTip showGraphToolTip)
            {
                this.playerId = playerId;
                this.showGraphToolTip = showGraphToolTip;
            }
        }

        public abstract class UIElementData
        {
            public abstract UIElement Transform();
        }

        public class PolyLineData: UIElementData
        {
            public List<xyPoint> points { get; set; }

            private Brush _stroke;
            public Brush stroke {
                get { return _stroke; }
                // Freeze makes the brush read-only, and a frozen Freezable can also be used from
                // threads other than the one that made it.
                set { _stroke = value; if (_stroke != null) _stroke.Freeze(); } }

            public int strokeThickness { get; set; }

            public ToolTipData tag { get; set; }

            /// <summary>
            /// When true, Transform gives the line a dashed style; CreateXY sets it for the
            /// horizontal grid lines.
            /// </summary>
            public bool setStyle { get; set; }

            public override UIElement Transform()
            {
                var polyline = new Polyline()
                {
                    Points = new PointCollection(points.Select(s => s.Transform())),
                    Stroke = stroke,
                    StrokeThickness = strokeThickness,
                    Tag = tag
                };
                if (setStyle)
                    polyline.Style = GetDashedLineStyle();

                return polyline;
            }

            private Style GetDashedLineStyle()
            {
                Style res = new Style(typeof(Polyline));
                // The dash array holds a single value of 5, measured in multiples of the stroke
                // thickness.
                res.Setters.Add(new Setter(Shape.StrokeDashArrayProperty, new DoubleCollection(new double[] { 5 })));
                return res;
            }
        }

        public class LabelData: UIElementData
        {
            public string content { get; set; }

            public int width { get; set; }

            public Thickness margin { get; set; }

            public override UIElement Transform()
            {
                return new Label()
                {
                    Content = content,
                    Width = width,
                    Margin = margin
                };
            }
        }

        public class xyPoint
        {
            public double x, y;
            public xyPoint(double x, double y)
            {
                this.x = x;
                this.y = y;
            }
            public Point Transform()
            {
                return new Point(x, y);
            }
        }

        public GraphicsView_DrawGraphic(Dictionary<byte, double> maxPlayerTime, double maxtime)
        {
            this.maxPlayerTime = maxPlayerTime;
            this.maxtime = maxtime;
        }
        public void GetGraphics(out List<UIElementData> xy, out List<UIElementData> apm, List<PlayerColoring> players, Dictionary<byte, List<GraphicsView_Logic.GraphicData>> data, int range, double cHeight, double cWidth)
        {
            this.cHeight = cHeight;
            this.cWidth = cWidth;
            
            // Must run before CreateXY, which uses the maxCount and steps computed here.
            apm = CreateAPMGraphics(players, data, range);

            xy = CreateXY();
        }

        private List<UIElementData> CreateXY()
        {
            List<UIElementData> res = new List<UIElementData>();
            res.Add(new PolyLineData()
            {
                points = new List<xyPoint>()
                    {
                        new xyPoint(x0, 0),
                        new xyPoint(x0, y0)
                    },
                stroke = Brushes.Black,
                strokeThickness = 2
            });

            // Ticks fall every 50 actions, since yVal works out to 50 times y. With maxCount 130,
            // yStep is 2.6 and y runs 0, 1 and 2, giving ticks at 0, 50 and 100. With maxCount 0
            // no ticks are drawn.
            var yStep = maxCount / 50;
            for (var y = 0; y < yStep; y++)
            {
                var yVal = maxCount * y / yStep;
                // The zero line would lie on the horizontal axis, so the dashed grid line is
                // skipped for it.
                if (y > 0)
                    res.Add(new PolyLineData()
                    {
                        points = new List<xyPoint>()
                        {
                            new xyPoint(x0, y0 - yVal * height_step),
                            new xyPoint(cWidth + x0, y0 - yVal * height_step)
                        },
                        stroke = Brushes.Gray,
                        strokeThickness = 1,
                        setStyle = true
                    });
                res.Add(new PolyLineData()
                {
                    points = new List<xyPoint>()
                    {
                        new xyPoint(x0-5, y0 - yVal * height_step),
                        new xyPoint(x0, y0 - yVal * height_step)
                    },
                    stroke = Brushes.Black,
                    strokeThickness = 2,
                    
                });
                var label = new LabelData()
                {
                    content = String.Format("{0} {1}", y * 50, Resources.xy_acts),
                    width = 100
                };
                // The 100-wide label box ends at the axis and is raised 15 so it sits about level
                // with its tick.
                label.margin = new Thickness(x0 - label.width, y0 - yVal * height_step - 15, 0, 0);
                res.Add(label);
            }

            res.Add(new PolyLineData()
            {
                points = new List<xyPoint>()
                {
                    new xyPoint(x0, y0),
                    new xyPoint(cWidth + x0, y0)
                },
                stroke = Brushes.Black,
                strokeThickness = 2
            });

            // Ticks fall every 180000 ms, which is every 3 minutes, and are labelled x times 3
            // minutes. With maxtime 600000, xStep is about 3.33 and ticks fall at 0, 3, 6 and 9
            // minutes.
            var xStep = maxtime / 180000;
            for (int x = 0; x < xStep; x++)
            {
                var xVal = maxtime * x / xStep;

                res.Add(new PolyLineData()
                {
                    points = new List<xyPoint>()
                        {
                            new xyPoint(xVal * width_step + x0, y0),
                            new xyPoint(xVal * width_step + x0, y0+5)
                        },
                    stroke = Brushes.Black,
                    strokeThickness = 2,
                });
                var label = new LabelData()
                {
                    content = String.Format("{0} {1}", x * 3, Resources.xy_min),
                    width = 100
                };
                // The label starts 20 left of its tick and 5 below the axis.
                label.margin = new Thickness(xVal * width_step + x0 - 20, y0 + 5, 0, 0);
                res.Add(label);
            }

            return res;
        }

        private List<UIElementData> CreateAPMGraphics(List<PlayerColoring> players, Dictionary<byte, List<GraphicsView_Logic.GraphicData>> data, int range)
        {
            List<UIElementData> res = new List<UIElementData>();

                // Windows run from counter, exclusive, to counter plus range, inclusive. counter
                // advances by range until it passes maxtime, so range must be positive for the
                // loop to end. With range 60000 and maxtime 150000, the windows end at 60000,
                // 120000 and 180000.
                int counter = 0;

                Dictionary<byte, PointCollection> playerData = new Dictionary<byte, PointCollection>();
                while (counter <= maxtime)
                {

                    foreach (var player in data)
                    {
                        // Every player line starts at (0, 0). A player whose list is null keeps
                        // only that one point.
                        if (!playerData.ContainsKey(player.Key))
                            playerData.Add(player.Key, new PointCollection() { new Point(0, 0) });

                        if (player.Value != null)
                        {
                            // The window's end becomes its X, clamped to this player's last time
                            // so the line stops where that player's data ends. For example, 180000
                            // becomes 150000 for a player whose time is 150000.
                            double _timeline = maxPlayerTime[player.Key];
                            double timeLinePoint = counter + range;


                            //чтобы не выскакивало за пределы
                            if (timeLinePoint > _timeline)
                                timeLinePoint = _timeline;

                            // Y is the sum of actionsCount over the window, so an empty window
                            // still adds a point at zero.
                            playerData[player.Key].Add(
                                new Point(
                                    timeLinePoint,
                                    player.Value.Where(w => w.timeLine > counter && w.timeLine <= counter + range)
                                    .Sum(s => s.actionsCount)
                                    )
                                );
                        }
                    }
                    counter += range;
                }


                if (playerData != null && playerData.Count > 0)
                {
                    // The highest window total across all players sets the vertical scale, so
                    // every line shares one scale.
                    maxCount = playerData.Max(m => m.Value.Max(mm => mm.Y));

                    // These are screen units per millisecond and per action. With cWidth 500 and
                    // maxtime 600000, width_step is 1/1200; with cHeight 300 and maxCount 150,
                    // height_step is 2.
                    width_step = cWidth / maxtime;
                    height_step = playerData.Count == 0 ? 0 : cHeight / maxCount;

                    foreach (var polyline in playerData)
                    {
                        // Players with no matching PlayerColoring entry get no line.
                        var player = players.Find(f => f.ID == polyline.Key);
                        // Points map to the screen as X times width_step plus x0 minus 30, and y0
                        // minus Y times height_step. With the steps above, (60000, 75) lands at
                        // (90, 200), which is 30 left of where CreateXY would put the tick for
                        // that time.
                        if (player != null)
                            res.Add(new PolyLineData()
                            {
                                points = new List<xyPoint>(
                                    polyline.Value.Select(
                                        s =>
                                        new xyPoint(
                                            s.X * width_step * scale + x0 - 30,
                                            y0 - s.Y * height_step * scale
                                            )
                                        )
                                    ),
                                stroke = player.ColorBrush,
                                strokeThickness = 2,
                                tag = new ToolTipData(polyline.Key, (p) => GetToolTip(player.Name, p))
                            });

                    }

                }
            return res;
        }

        private string GetToolTip(string playerName, Point point)
        {
            // Inverts the line mapping and adds back the 30 offset, so point (90, 200) gives 60000
            // ms and 75 actions. It reads the fields at call time, so it uses the scale from the
            // most recent GetGraphics call.
            return Resources.Player + ": " + playerName + "\r\n" +
            Resources.Time + ": " + Converters.TimeSpanToString(TimeSpan.FromMilliseconds((point.X - x0 + 30) / width_step / scale)) + "\r\n" +
            Resources.Actions + ": " + ((y0 - point.Y) / height_step / scale).ToString("F0");
        }
    }
}
