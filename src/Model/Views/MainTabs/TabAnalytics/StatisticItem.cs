/*
 * Turns statistic blocks into a DataView for a grid, with one column per distinct block header and
 * one row per map key. A Maps column is added first when the first block's first map key is not
 * blank. Each cell stacks map win-rate text, a race breakdown image and hero lists into one image,
 * with matching tooltip text. Headers are split on Replay_PreData.delimeter_vs and drawn as race
 * or hero icons by CreateHeader and DrawRaces. The single-block constructor also builds a header
 * for the item itself.
 */
using SyriZa.Model.Helpers;
using static SyriZa.Model.Helpers.ImageHelper;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class StatisticItem : OnPropertyChange, ITabControlScroll
    {
        public object MenuHeader { get { return "123"; } }

        public WizardCommand ITabSelect { get; }

        public bool IsChecked { get; set; }

        public int tab_number { get; set; } = 1;

        private DisplayObject _header;
        public DisplayObject header
        {
            get
            {
                return _header;
            }
            private set
            {
                _header = value;
                OnPropertyChanged("header");
            }
        }

        private DataView _datagrid;
        public DataView datagrid
        {
            get
            {
                return _datagrid;
            }
            private set
            {
                _datagrid = value;
                OnPropertyChanged("datagrid");
            }
        }

        /// <summary>
        /// Column key mapped to its header display; its order is the column order of datagrid.
        /// </summary>
        public Dictionary<string, DisplayObject> columnHeaders { get; private set; }

        /// <summary>
        /// Builds the item header first, receiving the tooltip through the ref argument, then a
        /// grid with one data column.
        /// </summary>
        internal StatisticItem(CBlock data)
        {
            var accessories = "";
            header = new DisplayObject(data.header, CreateHeader(ref accessories, data.header), accessories);
            CreateData(new List<CBlock>() { data }, true, !string.IsNullOrWhiteSpace(data.maps.Keys.FirstOrDefault()));
        }

        /// <summary>
        /// Builds the same kind of grid from several blocks; whether a Maps column is added depends
        /// only on the first block's first map key.
        /// </summary>
        internal StatisticItem(IEnumerable<CBlock> data) => CreateData(data == null ? null : data.ToList(), false, !string.IsNullOrWhiteSpace(data?.FirstOrDefault().maps.Keys.FirstOrDefault()));

        private void CreateData(List<CBlock> data, bool isTab, bool hasMap)
        {

            // Both collections are created anew, so each call replaces any earlier columns and
            // rows.
            columnHeaders = new Dictionary<string, DisplayObject>();
            var dt = new DataTable();

            if (hasMap)
                columnHeaders.Add("Maps", new DisplayObject("Maps", SyriZa.Properties.Resources.Map));
            // Columns follow block order. A repeated header makes Add throw and the empty catch
            // skips it, so the first block with that header keeps the column header.
            data.ForEach(f =>
                {
                    var accessories = "";
                    var img = CreateHeader(ref accessories, f.header);
                    try
                    {
                        columnHeaders.Add(f.header, new DisplayObject(f.header, img, accessories));
                    }
                    catch { }
                });

            foreach (var item in columnHeaders)
                dt.Columns.Add(item.Key, typeof(DisplayObject));

            // Rows are keyed by map key and hold cells by column key, so a map key seen in several
            // blocks fills a single row.
            var rows = new Dictionary<string, Dictionary<string, DisplayObject>>();

            foreach (var i in data)
                i.maps.ToList().ForEach(f =>
                {
                
                    if (!rows.ContainsKey(f.Key))
                        rows.Add(f.Key, new Dictionary<string, DisplayObject>());

                    // A blank map key still gets a row, but with no Maps cell, so that column
                    // stays null for it.
                    if (!string.IsNullOrWhiteSpace(f.Key) && !rows[f.Key].ContainsKey("Maps"))
                        rows[f.Key].Add("Maps", new DisplayObject("Maps", f.Key));

                    List<object> images = new List<object>();
                    List<string> texts = new List<string>();

                    // Cell contents, top to bottom: the map win-rate text; then, only when wr_race
                    // has two or more entries, one line per entry with the races from its key
                    // beside its value; then each non-empty wr_hero and wr_hero_eff as value: key
                    // lines. The race lines go into the image only, not the tooltip text.
                    if (!string.IsNullOrWhiteSpace(f.Value.wr_map))
                    {
                        images.Add(f.Value.wr_map);
                        texts.Add(f.Value.wr_map);
                    }
                    if (f.Value.wr_race?.Count > 1)
                    {
                        images.Add(ImageHelper.DrawVerticalImage(System.Windows.Media.AlignmentX.Left, f.Value.wr_race.Select(s =>
                        {
                            var races = string.Empty;
                            return new DrawObject(ImageHelper.DrawHorizontalImage(new[]
                            {
                                DrawRaces(s.Key, out races),
                                new DrawObject(s.Value)
                            }));
                        }).ToArray()));
                    }
                    foreach (var h in new[] { f.Value.wr_hero, f.Value.wr_hero_eff }.Where(w => w?.Count > 0))
                    {
                        images.Add(string.Join(Environment.NewLine, h.Select(s => $"{s.Value}: {s.Key}")));
                        // The last item is the string added just above, so the cast holds.
                        texts.Add((string)images.Last());
                    }
                    rows[f.Key].Add(i.header, new DisplayObject(i.header, ImageHelper.DrawVerticalImage(System.Windows.Media.AlignmentX.Left, images.Select(s => new DrawObject(s)).ToArray()), string.Join(Environment.NewLine, texts)));
                });

            // Each row's values are laid out by walking columnHeaders in the order the columns
            // were added, with null where the row has no cell for a column.
            rows.Values.ToList().ForEach(f =>
            {
                List<DisplayObject> temp = new List<DisplayObject>();

                columnHeaders.ToList().ForEach(c =>
                {
                    if (f.ContainsKey(c.Key))
                        temp.Add(f[c.Key]);
                    else
                        temp.Add(null);
                });
                dt.Rows.Add(temp.ToArray());
            });
            datagrid = dt.DefaultView;
        }

        //Support
        private System.Windows.Media.Imaging.BitmapSource CreateHeader(ref string tooltip, string header)
        {
            // A header is drawn only when it splits into exactly two parts, as left side, " VS ",
            // right side; any other shape yields an empty image list and an empty tooltip. A blank
            // side draws the Unknown race and the word Unknown. Example: a left side of two races
            // and a blank right side gives a tooltip of the form [names] VS Unknown.
            List<DrawObject> images = new List<DrawObject>();

            var sides = header.Split(new[] { Replay_PreData.delimeter_vs }, StringSplitOptions.None);
            string _tooltip = string.Empty;
            if (sides.Length == 2)
            {
                if (string.IsNullOrWhiteSpace(sides[0]))
                {
                    images.Add(new DrawObject(GlobalSettings.Instance.races[Race.Unknown]));
                    _tooltip = "Unknown";
                }
                else
                    images.Add(DrawRaces(sides[0], out _tooltip));

                images.Add(new DrawObject(" VS "));
                _tooltip += " VS ";

                if (string.IsNullOrWhiteSpace(sides[1]))
                {
                    images.Add(new DrawObject(GlobalSettings.Instance.races[Race.Unknown]));
                    _tooltip += "Unknown";
                }
                else
                {
                    var right = string.Empty;
                    images.Add(DrawRaces(sides[1], out right));
                    _tooltip += right;
                }
            }
            tooltip = _tooltip;
            return ImageHelper.DrawHorizontalImage(images.ToArray());
        }

        private DrawObject DrawRaces(string races, out string tooltip)
        {
            // Pieces are split on both player delimiters. If any piece is not a Race name, every
            // piece is drawn as a hero icon by its code; otherwise each piece is drawn from the
            // races table and its short name goes into the tooltip. A blank piece fails the parse,
            // so it sends the whole string down the hero-icon path.
            var codes = races.Split(new[] { Replay_PreData.delimeter_player, Replay_PreData.delimeter_player_hero }, StringSplitOptions.None);
            if (codes.Any(s => !Enum.TryParse(s, out Race _))) // Hero VS: коды героев
            {
                tooltip = "[" + string.Join(" ", codes) + "]";
                return new DrawObject(ImageHelper.DrawHorizontalImage(codes.Select(s => new DrawObject(ImageHelper.GetIconImg(s), 25)).ToArray()));
            }
            // Enum.Parse cannot fail here, since every piece already passed TryParse above.
            var racies = codes.Select(s => (Race)Enum.Parse(typeof(Race), s)).ToList();
            tooltip = "[" + string.Join(" ", racies.Select(s => Converters.GetRaceShortName(s))) + "]";
            return new DrawObject(ImageHelper.DrawHorizontalImage(racies.Select(s => new DrawObject(GlobalSettings.Instance.races[s], 25)).ToArray()));
        }

        internal StatisticItem(ToolSettings_aTemplate data, IEnumerable<Replay_PreData> replays)
        {
           
        }
    }
}
