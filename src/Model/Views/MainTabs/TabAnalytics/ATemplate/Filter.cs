/*
 * Holds the criteria used both to screen replays when loading and to build grouping keys.
 */
using System.Collections.Generic;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class Filter
    {
        public EvmeRa.Model.Data.ReplayGameType game_type;
        /// <summary>
        /// Minimum game length in seconds: Create rejects a replay when its header length divided
        /// by 1000 is below this value.
        /// </summary>
        public int gameLength = 60;
        public bool race_fact;
        public List<string> player_accounts;
        
        public Filter()
        {
            player_accounts = new List<string>();
        }
    }
}
