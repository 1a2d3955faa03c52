/*
 * Groups the players of one team and precomputes that team's result and race lists, each in both
 * sorted and joined text form.
 */
using static SyriZa.Model.Helpers.Search.StatReturnData;
using EvmeRa.Model.Data;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabProfile.Logic
{
    internal class LTeam
    {
        public List<PlayerData> players { get; private set; }
        public bool win { get; private set; }
        public List<Race> races_selected { get; private set; }
        public List<Race> races_fact { get; private set; }
        public string races_selected_str { get; private set; }
        public string races_fact_str { get; private set; }

        public LTeam(List<PlayerData> players)
        {
            this.players = players;
            // Sorting by the enum's integer value makes the list and its joined string independent
            // of player order. For example, races with values 3 and 1 always come out as 1, 3.
            races_fact = players.Select(r => r.race_fact).OrderBy(o => (int)o).ToList();
            races_selected = players.Select(r => r.race_selected).OrderBy(o => (int)o).ToList();
            // The team result is taken from the first player, which assumes every teammate shares
            // it. An empty list yields false.
            win = players.Select(w => w.win).FirstOrDefault();

            // The joined strings use the enum member names, separated by "_", so equal
            // compositions give equal strings.
            races_selected_str = string.Join("_", races_selected);
            races_fact_str = string.Join("_", races_fact);
        }
    }
}
