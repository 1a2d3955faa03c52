using SyriZa.Model.Helpers.Statistic.Model;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    // Вкладка аналитики: по одной вкладке MatchupData на каждое сочетание рас команд
    public class ATabMatchupVM : OnPropertyChange, IATab
    {
        public string header => Properties.Resources.Matchup;
        public TabControlScrollVM<MatchupData> content { get; private set; }
        private readonly List<List<string>> alterMaps;
        private readonly bool isFact;

        public ATabMatchupVM(List<ReplayStatisticInfo> replays, bool isFact)
        {
            this.isFact = isFact;
            // Each map's names field is a comma list of alternative names, trimmed with blanks
            // dropped: "A, B," gives ["A","B"].
            alterMaps = GlobalSettings.Instance.app.analtyicsData.maps.Select(s => s.names.Split(',').Select(n => n.Trim()).Where(w => w.Length > 0).ToList()).ToList();
            content = new TabControlScrollVM<MatchupData>(null, null, null, null);
            var tabs = new Dictionary<string, MatchupData>();
            foreach (var r in replays)
            {
                // Replays with the same r_key(isFact) share one tab.
                var key = r.r_key(isFact);
                if (!tabs.ContainsKey(key))
                    tabs.Add(key, new MatchupData(id => content.selectedItem = Find(id), (t, i, c) => Filter(t), (t, i, c) => Filter(t), Filter));
                tabs[key].Add(key, r, false, isFact);
            }
            foreach (var t in tabs.Values)
                t.Calculate(alterMaps, false, isFact, false, false, false);
            content.items = new ObservableCollection<MatchupData>(tabs.Values);
            // The first tab is selected, or none when there are no replays.
            content.selectedItem = content.items.FirstOrDefault();
        }

        private MatchupData Find(Guid id) => content.items.FirstOrDefault(f => f.tabID == id);

        private void Filter(Guid id) => Find(id)?.Calculate(alterMaps, false, isFact, true, true, true);
    }
}
