/*
 * Runs one analytics template over replays that are already loaded. In personal mode it first
 * narrows the replays, then groups them into CBlocks by matchup key. The block list then passes
 * through each winrate or efficiency stage the template selects, always in the same order.
 * Progress is raised along the way for binding, and the outcome is left in result_items and isTab.
 */
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate;
using Params = SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params;
using Data = SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data;
using SyriZa.Settings.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class ATemplateItemView : OnPropertyChange
    {
        private int _progress = 0;
        public int progress { get { return _progress; } set { _progress = value; OnPropertyChanged("progress"); } }
        private ToolSettings_aTemplate setting;
        public string title { get { return setting.name; } }
        public ATemplateItemView(ToolSettings_aTemplate setting)
        {
            this.setting = setting;
        }
        public List<CBlock> result_items;
        public bool isTab;
        public void Calculate(Filter filter, CancellationToken cancel, List<Replay_PreData> data)
        {
            // Resets progress so bound views restart from zero on every run.
            progress = 0;
            List<CBlock> result_td = new List<CBlock>();
            // Personal mode also makes key choose, as the left side, the team that holds one of
            // the filter's accounts.
            bool personal = setting.param.Contains(Params.EParamsType.Personal);
            if (personal)
                data = Params.Personal.Calculate(filter, data);

            progress = 10;

            // key runs for every replay even when its value is thrown away, so this step also sets
            // each replay's lteam and rteam. Without the Map data type every replay gets an empty
            // key and lands in one CBlock with an empty header. For example, race versus hero
            // gives headers such as "A_B". Empty data gives an empty list.
            result_td = Data.Map.Calculate(data.GroupBy(g => { var k = g.key(setting.vs_left, setting.vs_right, filter, personal); return setting.data.Contains(Data.EDataType.Map) ? k : string.Empty; }).Select(s =>
            {
                return new CBlock(s.Key, s.ToList());
            }).ToList());

            // Each stage takes the whole block list and returns the list used by the next stage,
            // so the order of these checks is the order the stages run in.
            if (setting.data.Contains(Data.EDataType.MapWinrate))
                result_td = Data.MapWinrate.Calculate(result_td);

            if (setting.data.Contains(Data.EDataType.RaceWinrate))
                result_td = Data.RaceWinrate.Calculate(result_td, filter);

            if (setting.data.Contains(Data.EDataType.HeroCombWinrate))
                result_td = Data.HeroCombWinrate.Calculate(result_td);

            if (setting.data.Contains(Data.EDataType.HeroEfficiency))
                result_td = Data.HeroEfficiency.Calculate(result_td);

            progress = 20;
            // Results show as tabs unless the template asks for comparison.
            isTab = !setting.param.Contains(Params.EParamsType.Comparation);
            result_items = result_td;
        }
    }
    /// <summary>
    /// One group of replays sharing a matchup key; its maps dictionary starts with a single entry
    /// under the empty key that holds every replay in the group.
    /// </summary>
    public class CBlock
    {
        public string header;
        public Dictionary<string, CBlock_Maps> maps;
        public CBlock(string header, List<Replay_PreData> data)
        {
            this.header = header;
            this.maps = new Dictionary<string, CBlock_Maps>()
            {
                { string.Empty, new CBlock_Maps(data) },
            };
        }
    }
    /// <summary>
    /// Holds the replays of one bucket; the constructor sets only data and leaves the winrate
    /// fields null.
    /// </summary>
    public class CBlock_Maps
    {
        public string wr_map;
        public Dictionary<string, string> wr_race;
        public Dictionary<string, string> wr_hero;
        public Dictionary<string, string> wr_hero_eff;
        public List<Replay_PreData> data;

        public CBlock_Maps(IEnumerable<Replay_PreData> data)
        {
            // ToList builds a new list for this bucket rather than keeping the passed sequence.
            this.data = data.ToList();
        }
    }
}
