/*
 * Defines the data columns a template can show and the calculators that fill per-map statistics on
 * CBlock objects. Each Base subclass supplies its type, caption, example cell and fixable flag,
 * and each instance gets a fresh id. The static Calculate methods all work on the same
 * List<CBlock> and return it. Map.Calculate regroups replays by map into new CBlock_Maps objects,
 * and the others write formatted strings into fields of those map entries. Map must therefore run
 * first, or later results are discarded along with the replaced entries.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data
{
    /// <summary>
    /// Shared shape of a data item; the id is generated in the constructor, so two instances of the
    /// same subclass get different ids.
    /// </summary>
    internal abstract class Base : ICheckBoxTemplate
    {        
        public String display_text { get; }
        public ATemplateItemContent example { get; }
        /// <summary>
        /// Only Map passes true; in a comparison table, ATemplateItem gives fixable items their own
        /// column.
        /// </summary>
        public Boolean fixable {get;}
        public String id { get; }
        public EDataType type { get; }
        protected Base(EDataType type, String display_text, ATemplateItemContent example, Boolean fixable = false)
        {
            this.type = type;
            this.display_text = display_text;
            this.example = example;
            this.fixable = fixable;
            this.id = FileDirectoryFunctions.GetGuid();
        }
    }

    internal class HeroCombWinrate : Base
    {
        public HeroCombWinrate() : base(
            EDataType.HeroCombWinrate,
            Properties.Resources.HeroCombinationWinrate,
            new ATemplateItemContent(ImageHelper.ConvertBitmapToBitmapSource(Properties.Resources.at_winr_hero), "")
            )
        { }

        // Сочетания героев на карте: процент побед или эффективность (SByHero)
        public static List<CBlock> Calculate(List<CBlock> data, Boolean efficiency = false)
        {
            // For each map entry of each block, runs SByHero over the map's replays and groups the
            // resulting hero rows by a lineup key: heroes joined by ", " and teams joined by " +
            // ".
            foreach (var m in data.SelectMany(s => s.maps.Values))
            {
                var rows = Helpers.Statistic.SByHero.Calculate(m.data.Select(d => new Helpers.Statistic.Model.ReplayStatisticInfo(d.replayPath, d.map, d.teams)).ToList())
                    .SelectMany(s => s.heroesRow).GroupBy(g => String.Join(" + ", g.heroesPerTeam.Select(p => String.Join(", ", p.Select(h => h.name)))));
                // Efficiency mode sorts the groups by the first row's efficiency_value and keeps
                // that row's efficiency text; other rows in a group are ignored.
                if (efficiency)
                    m.wr_hero_eff = rows.OrderByDescending(o => o.First().efficiency_value).ToDictionary(d => d.Key, d => d.First().efficiency);
                else
                    m.wr_hero = rows.OrderByDescending(o => o.Sum(s => s.games)).ToDictionary(d => d.Key, d =>
                    {
                        // Winrate mode sums games and wins over the group; for example, 3 wins out
                        // of 4 games gives "75.0% (3/4)", with the number formatted in the current
                        // culture.
                        Double totalAmount = d.Sum(s => s.games), win = d.Sum(s => s.wins);
                        return $"{(win * 100 / totalAmount).ToString("N1")}% ({win}/{totalAmount})";
                    });
            }
            return data;
        }
    }

    internal class RaceWinrate : Base
    {
        public RaceWinrate() : base(
            EDataType.RaceWinrate,
            Properties.Resources.RaceWinrate,
            new ATemplateItemContent(ImageHelper.ConvertBitmapToBitmapSource(Properties.Resources.at_winr_race), "")
            )
        { }

        public static List<CBlock> Calculate(List<CBlock> data, Filter filter)
        {
            // Blocks, and the maps within each block, are processed in parallel with up to
            // ProcessCount workers; each map builds its own counts and wr_race, so no two tasks
            // write the same dictionary.
            data.AsParallel().WithDegreeOfParallelism(Settings.Global.GlobalSettings.Instance.ProcessCount)
                .ForAll(f =>
            {
                f.maps.AsParallel().WithDegreeOfParallelism(Settings.Global.GlobalSettings.Instance.ProcessCount).ForAll(m =>
                    {
                        m.Value.wr_race = new Dictionary<String, String>();
                        var counts = new Dictionary<String, Double[]>();
                        // Groups the map's replays by a race-versus-race key, which is then split
                        // on delimeter_vs into the left and right race.
                        m.Value.data.GroupBy(g => g.key(Model.Views.MainTabs.TabAnalytics.ATemplate.VSType.EVSType.Race, Model.Views.MainTabs.TabAnalytics.ATemplate.VSType.EVSType.Race, filter))
                        .ToList()
                        .ForEach(g =>
                        {
                            String[] temp = g.Key.Split(new string[] { Replay_PreData.delimeter_vs }, StringSplitOptions.None);
                            List<Replay_PreData> d = g.ToList();
                            Double totalAmount = d.Count();
                            Double leftTeamWin = d.Count(c => c.lteam.win);
                            // A race's entry is rewritten after each group with running totals, so
                            // it ends up covering every matchup the race appears in. Example:
                            // Human vs Orc with 6 left wins in 10 games, then Human vs Undead with
                            // 2 in 5, gives Human "53.3% (8/15)".
                            m.Value.wr_race[temp[0]] = AddRaceCount(counts, temp[0], leftTeamWin, totalAmount);
                            // In a mirror matchup, only the left team's wins are counted, and only
                            // once.
                            if (temp[1] != temp[0])
                            {
                                Double rightTeamWin = totalAmount - leftTeamWin;
                                m.Value.wr_race[temp[1]] = AddRaceCount(counts, temp[1], rightTeamWin, totalAmount);
                            }
                        });
                    });
                });
            return data;
        }

        /// <summary>
        /// counts holds [wins, games] per race, created the first time the race is seen.
        /// </summary>
        private static String AddRaceCount(Dictionary<String, Double[]> counts, String race, Double win, Double total)
        {
            Double[] c;
            if (!counts.TryGetValue(race, out c))
            {
                c = new Double[2];
                counts.Add(race, c);
            }
            c[0] += win;
            c[1] += total;
            return $"{(c[0] * 100 / c[1]).ToString("N1")}% ({c[0]}/{c[1]})";
        }
    }

    internal class MapWinrate : Base
    {
        public MapWinrate() : base(
            EDataType.MapWinrate,
            Properties.Resources.MapWinrate,
            new ATemplateItemContent(ImageHelper.ConvertBitmapToBitmapSource(Properties.Resources.at_winr_race), "")
            )
        { }

        public static List<CBlock> Calculate(List<CBlock> data)
        {
            foreach (var m in data.SelectMany(s => s.maps.Values))
            {
                // Share of the map's replays won by the left team, in the same "percent
                // (wins/total)" form.
                Double totalAmount = m.data.Count;
                Double leftTeamWin = m.data.Count(c => c.lteam.win);
                m.wr_map = $"{(leftTeamWin * 100 / totalAmount).ToString("N1")}% ({leftTeamWin}/{totalAmount})";
            }
            return data;
        }
    }

    internal class HeroEfficiency : Base
    {
        public HeroEfficiency() : base(
            EDataType.HeroEfficiency,
            Properties.Resources.Efficiency_hero_usage,
            new ATemplateItemContent(ImageHelper.ConvertBitmapToBitmapSource(Properties.Resources.at_eff_hero), "")
            )
        { }

        /// <summary>
        /// Same pipeline with efficiency on, which fills wr_hero_eff instead of wr_hero.
        /// </summary>
        public static List<CBlock> Calculate(List<CBlock> data) => HeroCombWinrate.Calculate(data, true);
    }

    internal class Map : Base
    {
        public Map() : base(
            EDataType.Map,
            Properties.Resources.Map,
            new ATemplateItemContent("(2)northernisles.w3x"),
            true
            )
        { }

        public static List<CBlock> Calculate(List<CBlock> data)
        {
            foreach(var block in data)
            {
                // Flattens every replay in the block's current map entries and regroups them by
                // map name, replacing the dictionary with fresh CBlock_Maps objects.
                block.maps = block.maps.SelectMany(s => s.Value.data).GroupBy(g => g.map).ToDictionary(d => d.Key, d => new CBlock_Maps(d));
            }
            return data;
        }
    }
}
