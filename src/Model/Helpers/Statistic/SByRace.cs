/*
 * Groups replays by team race key, using either actual or selected races. Each team's key gets a
 * RaceContainer, and each replay is added once to each key its teams use. The method then asks
 * every container to count games and wins. It returns null after logging an exception.
 */
using SyriZa.Model.Helpers.Statistic.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers.Statistic
{
    public class SByRace
    {
        public static SByRace_Result Calculate(List<ReplayStatisticInfo> replays, bool isFactRace)
        {
            try
            {
                var out_value = new Dictionary<string, RaceContainer>();
                foreach (var v1 in replays)
                {
                    // When both teams share a key, as in a mirror match, this set keeps the replay
                    // from being added twice to that container.
                    var addedKeys = new HashSet<string>();
                    foreach (var v2 in v1.teams)
                    {
                        var key = v2.r_key(isFactRace);
                        if (!out_value.ContainsKey(key))
                        {
                            out_value.Add(key, new RaceContainer(key, v2.races(isFactRace)));
                        }

                        if (addedKeys.Add(key))
                        {
                            out_value[key].Add(v1);
                        }
                    }
                }

                foreach (var v1 in out_value)
                {
                    // Counting runs only after all replays are added, since Calculate recounts
                    // from the container's full replay list.
                    v1.Value.Calculate(isFactRace);
                }

                return new SByRace_Result(out_value.Values.ToList());
            }
            catch (Exception e)
            {
                ExceptionFunctions.Catch(e, "SByRace.Calculate");
            }
            return null;
        }
    }
}
