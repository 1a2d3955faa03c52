/*
 * Shows one template's result blocks in one of two forms, chosen by isTab at construction. With
 * isTab set, each block becomes its own StatisticItem in a scrollable tab control. Without it, all
 * blocks go into a single StatisticItem for a data grid.
 */
using SyriZa.Model.Views.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class ATabStatisticVM : OnPropertyChange,IATab
    {
        private TabControlScrollVM<StatisticItem> _content;

        public string header { get; private set; }

        private StatisticItem _datagrid_content;

        private bool _isTab;

        public TabControlScrollVM<StatisticItem> content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
                OnPropertyChanged(nameof(content));
            }
        }

        public StatisticItem datagrid_content
        {
            get
            {
                return _datagrid_content;
            }
            set
            {
                _datagrid_content = value;
                OnPropertyChanged(nameof(datagrid_content));
            }
        }

        public bool isTab
        {
            get
            {
                return _isTab;
            }
            set
            {
                _isTab = value;
                OnPropertyChanged(nameof(isTab));
            }
        }

        /// <summary>
        /// For example, three blocks with isTab true give three StatisticItems in content, with the
        /// first one selected and datagrid_content left null. The same blocks with isTab false give
        /// one StatisticItem over all three, and content stays null.
        /// </summary>
        public ATabStatisticVM(string tab_name, IEnumerable<CBlock> items, bool isTab)
        {
            this.isTab = isTab;
            header = tab_name;
            if (this.isTab)
            {
                content = new TabControlScrollVM<StatisticItem>(null, null, null, null)
                {
                    items = new ObservableCollection<StatisticItem>(items?.Select(s => new StatisticItem(s)))
                };

                content.selectedItem = content.items?.FirstOrDefault();
            }
            else
                datagrid_content = new StatisticItem(items);
        }
    }
}
