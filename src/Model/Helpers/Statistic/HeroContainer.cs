/*
 * Counts how many of a set of replays a given hero group key appears in as a winner, and formats
 * that count as win-rate strings. The games figure is the size of the replay list handed in, and
 * the win figure comes from each replay's GetHeroesGroups.
 */
using SyriZa.Model.Helpers.Statistic.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers.Statistic
{
    public class HeroContainer
    {
        public string h_key { get; private set; }
        public List<List<HeroData>> heroesPerTeam { get; private set; }
        public HeroContainer(string h_key, List<List<HeroData>> heroesPerTeam, List<ReplayStatisticInfo> replays)
        {
            this.h_key = h_key;
            this.heroesPerTeam = heroesPerTeam;
            this.games = replays?.Count ?? 0;
            // A replay adds one win when any of its groups has this key and won, however many such
            // groups it has.
            this.wins = replays?.Count(c => c.GetHeroesGroups.Count(cc => cc.key == h_key && cc.win) > 0)??0;
        }

        public int games { get; private set; }
        public int wins { get; private set; }

        public string efficiency { get; set; }
        public double efficiency_value { get; set; }
        public string winrate
        {
            get
            {
                // For example, 3 wins of 8 games gives "37.5% (3/8)"; winrate1 and winrate2 show
                // each half of this string alone.
                return $"{((double)wins / (double)games * 100).ToString("N1")}% ({wins}/{games})";
            }
        }
        public string winrate1
        {
            get
            {
                return $"{((double)wins / (double)games * 100).ToString("N1")}%";
            }
        }
        public string winrate2
        {
            get
            {
                return $"{wins}/{games}";
            }
        }
    }
}
