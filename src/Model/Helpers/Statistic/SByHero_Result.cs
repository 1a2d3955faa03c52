/*
 * Wraps the list of per-hero-group containers that make up one by-hero statistics result.
 */
using SyriZa.Model.Helpers.Statistic;
using SyriZa.Model.Helpers.Statistic.Model;
using System.Collections.Generic;

namespace SyriZa.Model.Helpers.Statistic
{
    public class SByHero_Result
    {
        public List<HeroContainer> heroesRow { get; private set; }
        public SByHero_Result(List<HeroContainer> heroesRow)
        {
            this.heroesRow = heroesRow;
        }
    }
}
