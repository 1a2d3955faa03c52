/*
 * Turns one replay file on disk into a record that can be stored as JSON and shown in a list. The
 * constructor parses the replay once and feeds the same parsed object to both Search_Data and
 * Preview_Data, so Preview_Data reads its map fields from the Search_Data built just before it.
 * Preview_Data and its nested Player build their images, brushes and filter strings lazily on
 * first read and cache them; these cached members are JsonIgnore'd, so a deserialized item
 * rebuilds them when they are next read.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Settings.Global;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SyriZa.Model.DB
{
    public class ReplayItem
    {
        public int id;
        public string hash;
        public string path;
        public string folder;
        public string name;
        public string error;
        public Search_Data search_data;
        public Preview_Data preview_data;

        public double sizeMB;

        /// <summary>
        /// Newtonsoft uses this private constructor when deserializing; no parsing happens there,
        /// and the fields are filled from JSON.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        ReplayItem() { }

        public ReplayItem(Item_File_Replay file, string error = null)
        {
            this.error = error;

            hash = file.hash;
            path = file.filePath;
            // Only folder is lowercased; path keeps its original casing.
            folder = FileDirectoryFunctions.GetDirectoryName(file.filePath).ToLower();
            name = file.fileName;
            sizeMB = file.sizeMB;

            // When an error is given, the replay is not parsed and search_data and preview_data
            // stay null, so readers of those fields must allow for null.
            if (string.IsNullOrWhiteSpace(error))
            {
                // search_data must be built before preview_data, because the Preview_Data
                // constructor copies mode and map fields out of it.
                EvmeRa.Model.Data.Replay replay = new EvmeRa.Model.Data.Replay(file.filePath, EvmeRa.Model.Data.Replay.Mode.None);
                search_data = new Search_Data(file, replay);
                preview_data = new Preview_Data(replay, search_data);
            }
        }

        public class Preview_Data : IExtendedInfo
        {
            public string mode;

            public string map { get; set; }
            public string map_hash { get; set; }
            public uint map_crc { get; set; }

            [Newtonsoft.Json.JsonIgnore]
            BitmapSource _mapImg;
            [Newtonsoft.Json.JsonIgnore]
            public BitmapSource mapImg
            {
                get
                {
                    // The image is looked up and frozen once, then cached. If the lookup returns
                    // null, nothing is cached and the lookup runs again on the next read.
                    if (_mapImg == null)
                    {
                        _mapImg = ImageHelper.GetMapImg(map_hash, map_crc);
                        _mapImg?.Freeze();
                    }
                    return _mapImg;
                }
            }

            public System.Collections.ObjectModel.ObservableCollection<Team> teams { get; set; } 

            public class Team
            {
                public List<Player> players { get; set; }
                public bool win { get; set; }

                [Newtonsoft.Json.JsonConstructor]
                public Team() { }
            }

            public class Player
            {
                public string name { get; set; }
                public double apm { get; set; }
                public EvmeRa.Model.Data.Race race { get; set; }
                public bool isSaver { get; set; }
                public bool isObs { get; set; }
                public string color_code { get; set; }
                public string heroes_data { get; set; }

                [Newtonsoft.Json.JsonIgnore]
                SolidColorBrush _color;
                [Newtonsoft.Json.JsonIgnore]
                public SolidColorBrush color
                {
                    get
                    {
                        // Built and frozen on first read, like mapImg. A null brush is not cached,
                        // so the lookup is retried on each read.
                        if (_color == null)
                        {
                            _color = Converters.GetColorBrush(color_code, isObs);
                            _color?.Freeze();
                        }
                        return _color;
                    }
                }
                [Newtonsoft.Json.JsonIgnore]
                BitmapSource _race_icon;
                [Newtonsoft.Json.JsonIgnore]
                public BitmapSource race_icon
                {
                    get
                    {
                        if (_race_icon == null)
                        {
                            // Looks up the shared icon by the already resolved race. A null result
                            // is retried on later reads.
                            _race_icon = GlobalSettings.Instance.races[race];
                            _race_icon?.Freeze();
                        }
                        return _race_icon;
                    }
                }

                public Player(EvmeRa.Data.Model.Player player, Search_Data sdata)
                {
                    // Computer players get the computer label with their strength. Humans with a
                    // blank name get the observer or player label plus their ID, for example the
                    // player label followed by " 3" for ID 3. Everyone else keeps their own name.
                    name = player.IsPC ? Properties.Resources.d_Computer + " (" + Converters.PC_strength(player.PC_strength) + ")" : string.IsNullOrWhiteSpace(player.Name) ? string.Format("{0} {1}", player.IsObs ? Properties.Resources.d_Observer : Properties.Resources.d_Player, player.ID) : player.Name;
                    apm = player.APM;
                    // A Random pick shows the race actually rolled. A missing value falls back to
                    // the enum default.
                    race = player.race == EvmeRa.Model.Data.Race.Random ? player.randomrace.GetValueOrDefault() : player.race.GetValueOrDefault();
                    isSaver = player.IsSaver;
                    isObs = player.IsObs;
                    color_code = player.ColorCode;

                    // Matches search entries on the raw Name and team, not on the display name
                    // built above. Each match lists its heroes as "code name skill" joined by ",
                    // ", and several matches are joined by "; ".
                    heroes_data = string.Join("; ", sdata.players.Where(s => s.name == player.Name && s.team == player.team).Select(s => string.Join(", ", s.heroes.Select(h => h.code + " " + h.name + " " + h.skill))));
                }

                [Newtonsoft.Json.JsonConstructor]
                Player()
                { }

                [Newtonsoft.Json.JsonIgnore]
                public string filterSource { get { return string.Format("{0} {1} {2} {3} {4}", name, isObs ? "Observer" : "Player", race.ToString(), apm, heroes_data); } }
            }

            [Newtonsoft.Json.JsonConstructor]
            Preview_Data() { }

            public Preview_Data(EvmeRa.Model.Data.Replay replay, Search_Data sdata)
            {
                mode = sdata.game_mode.ToString();
                map = sdata.map;
                map_hash = sdata.map_hash;
                map_crc = sdata.map_crc;

                // Teams keep replay order. win is true only for GameResult.Win; any other result
                // counts as not won.
                teams = new System.Collections.ObjectModel.ObservableCollection<Team>(replay.teams.Select(st => new Team
                {
                    players = st.players.Select(ss => new Player(ss, sdata)).ToList(),
                    win = st.gameResult == EvmeRa.Model.Data.GameResult.Win
                }));
            }

            [Newtonsoft.Json.JsonIgnore]
            string _filterSource;
            [Newtonsoft.Json.JsonIgnore]
            public string filterSource
            {
                get
                {
                    // The result is cached. If the joined text is only spaces, for example when
                    // map, mode and all players are empty, it is rebuilt on every read.
                    if (string.IsNullOrWhiteSpace(_filterSource))
                    {
                        _filterSource = map + " " + mode + " " + string.Join(" ", teams.SelectMany(s => s.players.Select(sp => sp.filterSource)));
                    }
                    return _filterSource;
                }
            }
        }
    }
}
