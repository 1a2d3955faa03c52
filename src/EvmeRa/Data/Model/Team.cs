/*
 * Holds one team of a replay: its number, its players, whether it is an observer team and its
 * result, all set once in the internal constructor. ToString prints the number in brackets
 * followed by each player's text, e.g. "[0] 1(1) A 2(3) B".
 */
using EvmeRa.Model.Data;
using EvmeRa.PatchVer;
using System.Collections.Generic;
using System.Linq;

namespace EvmeRa.Data.Model
{
    public class Team
    {

        
        public int team { get; private set; }


        
        public bool IsObs { get; private set; }
        
        public List<Player> players { get; private set; }

        
        public GameResult? gameResult { get; private set; }

        internal Team(int team, List<Player> players, bool IsObs, GameResult gameResult)
        {
            this.team = team;
            this.players = players;
            this.IsObs = IsObs;
            this.gameResult = gameResult;
        }

        public override string ToString()
        {
            return string.Format("[{0}] {1}", team, string.Join(" ", players.Select(s => s.ToString())));
        }
    }

}
