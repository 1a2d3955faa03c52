/*
 * Builds per-hero statistics from replays. Replays are grouped by h_key, and each group yields one
 * result row of HeroContainer objects built from the first replay's hero groups, keeping only
 * heroes with a positive Count and passing the whole group along. The containers of all rows are
 * then summed by key into games and wins and rated by StatisticHelper.CountEfficiency against the
 * total replay count. The ratings are written back into each container. Any exception is reported
 * through ExceptionFunctions, and whatever was built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyriZa.Model.Helpers.Statistic.Model;

namespace SyriZa.Model.Helpers.Statistic
{
    public class SByHero
    {
        public static List<SByHero_Result> Calculate(List<ReplayStatisticInfo> replays)
        {
            List<SByHero_Result> result = new List<SByHero_Result>();
            try
            {
                var replays_by_playerTeamData = new Dictionary<string, List<ReplayStatisticInfo>>();
                foreach (var rep in replays)
                {
                    var key = rep.h_key();
                    if (!replays_by_playerTeamData.ContainsKey(key))
                    {
                        replays_by_playerTeamData.Add(key, new List<ReplayStatisticInfo>());
                    }
                    replays_by_playerTeamData[key].Add(rep);
                }

                foreach (var item in replays_by_playerTeamData)
                {
                    var temp_heroesRow = new List<HeroContainer>();
                    // Every replay in a group shares the key, so the first one supplies the hero
                    // layout; a group always holds at least the replay that created it.
                    foreach (var g in item.Value.FirstOrDefault().GetHeroesGroups)
                    {
                        temp_heroesRow.Add(new HeroContainer(g.key,
                            g.heroes.Where(w=>w.Count>0).ToList(),
                            item.Value));
                    }
                    result.Add(new SByHero_Result(temp_heroesRow));
                }

                var game_count = replays.Count;


                var t_dict = StatisticHelper.CountEfficiency(game_count, game_count,
                    result.SelectMany(s => s.heroesRow).GroupBy(g => g.h_key).Select(ss =>
                    new StatisticHelper.ItemInfo(ss.Sum(sm => sm.games), ss.Sum(sm => sm.wins), ss.Key)).ToList()).ToDictionary(d => (string)d.data, d => d);
                foreach (var item in result)
                {
                    foreach (var s in item.heroesRow)
                    {
                        // Every key is present, because the dictionary was built from these same
                        // containers.
                        s.efficiency = t_dict[s.h_key].stat;
                        s.efficiency_value = t_dict[s.h_key].sort_value;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "SByHero.Calculate");
            }

            return result;
        }
    }

}
