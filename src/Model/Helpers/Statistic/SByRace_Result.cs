/*
 * Wraps the race containers produced by SByRace.Calculate, one per distinct team race key.
 */
using SyriZa.Model.Helpers.Statistic.Model;
using System.Collections.Generic;

namespace SyriZa.Model.Helpers.Statistic
{
    public class SByRace_Result
    {
        public List<RaceContainer> races { get; private set; }
        public SByRace_Result(List<RaceContainer> races)
        {
            this.races = races;
        }
    }
}
