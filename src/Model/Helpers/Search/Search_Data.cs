/*
 * Flattens a parsed replay and its local file into one searchable record. Search_Data copies the
 * file path, extension, modification ticks, game length, map identity, creator, version and chat
 * out of the replay, lowercasing the map, creator and chat text. It takes its player list from
 * SearchReplay.CreateSPlayerData. Each SPlayerData, with its SHeroData and SUnitData, renders a
 * lowercase tag string through its template property. The patterns built in searchParameters
 * follow the same tag order so they can match these strings.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers.Search
{
    public class Search_Data
    {
        public string path { get; set; }
        public string format { get; set; }
        public long dt_create { get; set; }
        public long duration { get; set; }
        public bool isObs { get; set; }

        public string map { get; set; }
        public string map_hash { get; set; }
        public uint map_crc { get; set; }

        public string creator { get; set; }

        public string version { get; set; }
        public uint verNum { get; set; }
        public int buildNum { get; set; }

        public ReplayGameType game_mode { get; set; }
        public string chat { get; set; }
        public bool red_circle { get; set; }
        public List<SPlayerData> players { get; set; }

        /// <summary>
        /// Parameterless constructor kept private for Json.NET, which the JsonConstructor attribute
        /// directs to use it when deserializing.
        /// </summary>
        [JsonConstructor]
        private Search_Data() { }
        public Search_Data(Item_File_Local file, Replay replay)
        {
            path = file.filePath;
            format = file.fileExtStr;
            // Ticks of the file's modification date; 0 when the file has no date.
            dt_create = file.fileModDate?.Ticks ?? 0;
            duration = replay.header?.gameLength ?? 0;
            isObs = false;

            // The observer flag is set only when an observer team exists and at least one of its
            // players is named something other than "Blizzard"; a team holding only that name
            // leaves it false.
            Team team = replay.teams.Find(f => f.IsObs);

            if (team != null)
                isObs = team.players.Find(f => f.Name != "Blizzard") != null;

            map = Helper.clearMapPath(replay.generalInfo.Map)?.ToLower();
            map_hash = replay.generalInfo.mapSHA;
            map_crc = replay.generalInfo.gameSettings.mapChecksum;

            creator = replay.generalInfo.CreatorName?.ToLower();

            // First version entry registered for this version and build number; null when none
            // matches, which selects the fallback label below.
            ReplayVersion ver = GlobalSettings.Instance.FindVersions(replay.header.verNumber, replay.header.buildNum).FirstOrDefault();

            // Fallback label: version numbers above 10000 lose 10000, then are left-padded to two
            // characters, e.g. 10026 gives "1.26" and 7 gives "1. 7".
            version = ver?.version_display ?? $"1.{(replay.header.verNumber > 10000 ? replay.header.verNumber - 10000 : replay.header.verNumber).ToString().PadLeft(2)}";
            verNum = replay.header.verNumber;
            buildNum = replay.header.buildNum;

            game_mode = replay.gameType;
            // Lowercased chat messages, one per line; a null message adds an empty line.
            chat = string.Join(Environment.NewLine, replay.GetChatData().Select(s => s.message?.ToLower()));
            red_circle = replay.CheckRedCircle();

            players = SearchReplay.CreateSPlayerData(replay);
        }
    }

    public class SPlayerData
    {
        public Guid guid { get; }

        public bool isObs { get; set; }
        public int team { get; set; }
        public string name { get; set; }
        public Race race { get; set; }
        public List<SHeroData> heroes;
        public List<SUnitData> units;

        [JsonIgnore]
        public string template
        {
            get
            {
                // The whole string is lowercased, and heroes and units are sorted by name, so a
                // player pattern that lists its criteria in the same tag order and sorts the same
                // way can match it with lazy wildcards in between.
                return $"<p><p_guid>{guid}</p_guid><p_n>{name}</p_n><p_o>{(isObs ? "1" : "0")}</p_o><p_t>{team}</p_t><p_r>{race.ToString()}</p_r><p_h>{string.Join("", heroes.OrderBy(o => o.name).Select(s => s.template))}</p_h><p_u>{string.Join("", units.OrderBy(o => o.name).Select(s => s.template))}</p_u></p>".ToLower();
            }
        }

        /// <summary>
        /// Leaves guid as Guid.Empty; only the public constructor assigns a fresh one.
        /// </summary>
        protected SPlayerData() { heroes = new List<SHeroData>(); units = new List<SUnitData>(); }
        public SPlayerData(int team, string name, bool isObs, Race race, List<SHeroData> heroes, List<SUnitData> units)
        {
            guid = Guid.NewGuid();

            this.team = team;
            this.name = name;
            this.isObs = isObs;
            this.race = race;
            // Null lists become empty so template can join them without a null check.
            this.heroes = heroes ?? new List<SHeroData>();
            this.units = units ?? new List<SUnitData>();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", name, team);
        }
    }
    public class SUnitData
    {
        public int count { get; set; }
        public string name { get; set; }

        [JsonIgnore]
        public string template
        {
            get
            {
                // Only the name is emitted; count takes no part in the searchable text.
                return $"<u><u_n>{name}</u_n></u>";
            }
        }

        public SUnitData(string name, int count)
        {
            this.name = name;
            this.count = count;
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", name, count);
        }
    }
    public class SHeroData
    {
        public string code { get; set; }
        public string name { get; set; }
        public string skill { get; set; }
        public int slot { get; set; }
        public int lvl { get; set; }

        [JsonIgnore]
        public string template
        {
            get
            {
                // Name, skill and slot are emitted; code and lvl are not, so they cannot be
                // matched.
                return $"<h><h_n>{name}</h_n><h_s>{skill}</h_s><h_sl>{slot}</h_sl></h>";
            }
        }

        public SHeroData(string code, string name, int slot)
        {
            this.code = code;
            this.name = name;
            this.slot = slot;
        }
    }
}
