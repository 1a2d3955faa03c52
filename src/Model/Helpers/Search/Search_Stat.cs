/*
 * Holds the options of a statistics scan: folder, whether subfolders are included, game type,
 * player names, and a game length that defaults to 60.
 */
using EvmeRa.Model.Data;
using System.Collections.Generic;

namespace SyriZa.Model.Helpers.Search
{
    public class SearchParams_Stat
    {
        public string folderPath { get; set; }
        public bool isIncludeSubFolders { get; set; }

        public int gameLength { get; set; } = 60;

        public ReplayGameType game_type { get; set; }

        public List<string> playerNames { get; set; }

        public SearchParams_Stat() : base() { }
    }
}
