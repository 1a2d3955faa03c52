/*
 * Collects the replays in which some team has one race key, then counts games and wins per team
 * rather than per replay. Calculate must run after all Add calls and before the win-rate strings
 * are read, or they show zero counts.
 */
using SyriZa.Model.Helpers.Statistic.Model;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers.Statistic
{
    public class RaceContainer
    {
        public List<Race> races { get; private set; }
        private string r_key;

        private List<ReplayStatisticInfo> replays;

        public RaceContainer(string r_key, List<Race> races)
        {
            this.r_key = r_key;
            this.races = races;
            this.replays = new List<ReplayStatisticInfo>();
        }

        public void Add(ReplayStatisticInfo replay)
        {
            replays.Add(replay);
        }

        private int games;
        private int wins;

        public void Calculate(bool isFactRace)
        {
            // A mirror replay where both teams have key "P" and one wins adds 2 games and 1 win.
            this.games = replays?.Sum(c => c.teams.Count(cr => cr.r_key(isFactRace) == r_key)) ?? 0;
            this.wins = replays?.Sum(c => c.teams.Count(cr =>  cr.win && cr.r_key(isFactRace) == r_key))??0;
        }

        public string efficiency { get; private set; }
        public string winrate
        {
            get
            {
                // For example, 5 wins in 20 games gives "25.0% (5/20)"; winrate1 and winrate2 show
                // each half alone.
                return $"{((double)wins/(double)games * 100).ToString("N1")}% ({wins}/{games})";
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
