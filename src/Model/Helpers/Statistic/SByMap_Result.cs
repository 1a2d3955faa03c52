/*
 * Holds one map bucket from SByMap.Calculate: the map name and the replays played on it.
 */
using SyriZa.Model.Helpers.Statistic.Model;
using System.Collections.Generic;

namespace SyriZa.Model.Helpers.Statistic
{
    public class SByMap_Result
    {
        public string map { get; private set; }
        public List<ReplayStatisticInfo> replays { get; private set; }
        /// <summary>
        /// True only for the all-replays entry that SByMap.Calculate appends last.
        /// </summary>
        public bool isFixed;
        public SByMap_Result(string map, List<ReplayStatisticInfo> replays, bool isFixed = false)
        {
            this.map = map;
            this.replays = replays;
            this.isFixed = isFixed;
        }
    }
}
