/*
 * Holds one replay's statistics row: its path, map name and players split into left and right
 * teams. FilterMapName computes a normalized map name for grouping, and map_work returns either
 * that or the raw name. groupKey builds keys from the teams' races. The constructor puts all
 * players in team_right, and UpdateForView later sets the stat types, both teams, and the sort and
 * display names. Until then team_left is null.
 */
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Helpers.Search
{
    public class StatReturnData
    {
        private string map_filtered;
        public string replayPath { get; private set; }
        public string map { get; private set; }
        public bool IsGrouped { get; private set; }
        public string map_work(bool doGroup)
        {
            if (doGroup == false)
                return map;
            return map_filtered;
        }
        public void FilterMapName(List<List<string>> alterMaps, bool ignoreCase, bool fixPath, bool ignorePath)
        {
            // Switching to backslashes lets GetFileName find the last segment whether the stored
            // name used slashes or backslashes.
            string temp = map.Replace("/", "\\");
            foreach (var alterMap in alterMaps)
            {
                // Each alterMap is a group of equivalent names, and its first entry stands for the
                // group. The first group containing the file name, ignoring case, replaces temp
                // with that entry, and the later options then apply to the group name.
                if (alterMap.Count(c => c.ToLower() == FileDirectoryFunctions.GetFileName(temp).ToLower()) > 0)
                {
                    temp = alterMap.FirstOrDefault();
                    IsGrouped = true;
                    break;
                }

            }
            if (fixPath)
            {
                // Repeats until no doubled separator is left, so a run of three backslashes also
                // collapses to one.
                while (temp.Contains("\\\\"))
                    temp = temp.Replace("\\\\", "\\");
                while (temp.Contains("//"))
                    temp = temp.Replace("//", "/");
            }

            // Lowercasing happens first, and ignorePath then keeps only the last segment.
            if (ignoreCase == true)
                temp = temp.ToLower();
            if (ignorePath == true)
                temp = FileDirectoryFunctions.GetFileName(temp);

            map_filtered = temp;
        }
        public bool FindMapGroup(string groupName)
        {
            // Compares case-sensitively against the last FilterMapName result, or against the raw
            // map if FilterMapName has not run.
            return this.map_filtered == groupName;
        }

        public enum StatType
        {
            Personal = 2, Summary = 3
        }
        public List<StatType> stat_types { get; private set; }

        public ObservableCollection<PlayerData> team_left { get; private set; }
        private string team_left_str
        {
            get
            {
                // Sorts the players by their hero string and joins those strings with underscores;
                // a null or empty team gives an empty string.
                return (team_left?.Count ?? 0) > 0 ? string.Join("_", team_left.OrderBy(o => o.h_order).Select(s => s.h_order)) : string.Empty;
            }
        }
        public ObservableCollection<PlayerData> team_right { get; private set; }
        private string team_right_str
        {
            get
            {
                return (team_right?.Count ?? 0) > 0 ? string.Join("_", team_right.OrderBy(o => o.h_order).Select(s => s.h_order)) : string.Empty;
            }
        }
        /// <summary>
        /// Joins the left and right hero strings: left "A_B" and right "C" give "A_B_C", and an
        /// empty left gives "_C".
        /// </summary>
        public string heroes { get { return team_left_str + "_" + team_right_str; } }
        public string groupKey(bool isPersStat, bool selectedRace)
        {
            // With selectedRace the chosen race is used, otherwise the race actually played. Each
            // team's races are sorted by numeric value, and team_left must already be set by
            // UpdateForView.
            List<Race> g_left = team_left.Select(s => selectedRace ? s.race_selected : s.race_fact).OrderBy(o => (int)o).ToList();
            List<Race> g_right = team_right.Select(s => selectedRace ? s.race_selected : s.race_fact).OrderBy(o => (int)o).ToList();

            var k_left = string.Join("_", g_left);
            var k_right = string.Join("_", g_right);
            if (isPersStat)
            {
                // Personal keys keep the sides apart: the left races, two underscores, then the
                // right races.
                return k_left + "__" + k_right;
            }
            else
            {
                // Summary keys ignore sides. They hold a flag for whether both teams have
                // identical race lists, then all races sorted together, so swapping the teams
                // gives the same key.
                var T1T2 = k_left == k_right;

                var allTeams = string.Join("_", g_left.Concat(g_right).OrderBy(o => (int)o));
                return string.Format("{0}_{1}", T1T2, allTeams);
            }
        }
        public string fileName { get; private set; }
        public string mapName { get; private set; }
        public string sortLeftName { get; private set; }
        public string sortRightName { get; private set; }
        public bool personalStat
        {
            get
            {
                // False when stat_types is null.
                return stat_types?.Contains(StatType.Personal) ?? false;
            }
        }
        public bool summaryStat
        {
            get
            {
                return stat_types?.Contains(StatType.Summary) ?? false;
            }
        }

        public StatReturnData(string replayPath, string map, List<PlayerData> players)
        {
            this.replayPath = replayPath;
            this.map = map;
            this.map_filtered = map;
            // team_left stays null here, so groupKey and the left-team properties need
            // UpdateForView first.
            this.team_right = new ObservableCollection<PlayerData>(players);
            this.stat_types = new List<StatType>();
        } 
        public override string ToString()
        {
            return map + " ";
        }
        public void UpdateForView(List<StatType> stat_types, List<PlayerData> team_left, List<PlayerData> team_right)
        {
            this.stat_types = stat_types;
            this.team_left = new ObservableCollection<PlayerData>(team_left);
            this.team_right = new ObservableCollection<PlayerData>(team_right);
            this.fileName = FileDirectoryFunctions.GetFileName(replayPath);
            this.mapName = map;
            // Null players become empty entries in the comma-separated name lists.
            this.sortLeftName = string.Join(", ", team_left.Select(s => s?.display_name));
            this.sortRightName = string.Join(", ", team_right.Select(s => s?.display_name));
        }



        public class HeroData
        {
            public string code { get; set; }
            public string name { get; set; }
        }
        public class PlayerData
        {
            public Race race_selected { get; private set; }
            public Race race_fact { get; private set; }
            public List<HeroData> heroes { get; private set; }
            public string h_order { get; private set; }
            public bool win { get; set; }
            public string name { get; private set; }
            public int team { get; set; }
            public byte id { get; set; }
            public string display_name { get; private set; }
            public double APM;
            public bool owner { get; set; }
            public SolidColorBrush color;

            public PlayerData(Race race_selected, Race race_fact, string name, List<HeroData> heroes)
            {
                this.name = name;
                this.heroes = heroes;
                this.race_selected = race_selected;
                // The played race is taken from the argument only when the selected race is
                // Random; otherwise it equals the selected race.
                this.race_fact = race_selected == Race.Random ? race_fact : race_selected;
                // Shows the name with the played race in brackets, adding " (Random)" when the
                // selected race was Random.
                this.display_name = string.Format("{0} [{1}{2}]", name, this.race_fact, race_selected != Race.Random ? string.Empty : " (Random)");
                // Joins hero names in list order with underscores; empty when the list is null or
                // empty.
                this.h_order = (heroes?.Count ?? 0) > 0 ? string.Join("_", heroes.Select(s => s.name)) : string.Empty;
            }
        }
    }
}
