/*
 * Builds the editing view model for one analytics template: the stored settings become four lists
 * of checkable items (params, left and right versus types, data kinds), and a preview item is
 * rebuilt from them. Each item is given the same callback, which rebuilds the preview from the
 * current check states. Save writes the checked choices back into the settings object held by
 * reference, so that object is changed in place, and only when Save is called.
 */
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType;
using SyriZa.Settings.Tool;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate
{
    public class ATemplateControlVM : OnPropertyChange
    {
        public ToolSettings_aTemplate templateData { get; private set; }
        /// <summary>
        /// Null settings or a lock that is not true leave editing enabled; only locked == true
        /// disables it.
        /// </summary>
        public bool enabled => templateData?.locked != true;

        private ObservableCollection<ACheckBoxTemplate> _paramItems;
        public ObservableCollection<ACheckBoxTemplate> paramItems
        {
            get
            {
                return _paramItems;
            }
            set
            {
                _paramItems = value;
                OnPropertyChanged("paramItems");
            }
        }

        private ObservableCollection<ACheckBoxTemplate> _vs_left_Items;
        public ObservableCollection<ACheckBoxTemplate> vs_left_Items
        {
            get
            {
                return _vs_left_Items;
            }
            set
            {
                _vs_left_Items = value;
                OnPropertyChanged("vs_left_Items");
            }
        }

        private ObservableCollection<ACheckBoxTemplate> _vs_right_Items;
        public ObservableCollection<ACheckBoxTemplate> vs_right_Items
        {
            get
            {
                return _vs_right_Items;
            }
            set
            {
                _vs_right_Items = value;
                OnPropertyChanged("vs_right_Items");
            }
        }

        private ObservableCollection<ACheckBoxTemplate> _dataItems;
        public ObservableCollection<ACheckBoxTemplate> dataItems
        {
            get
            {
                return _dataItems;
            }
            set
            {
                _dataItems = value;
                OnPropertyChanged("dataItems");
            }
        }

        internal ATemplateControlVM(ToolSettings_aTemplate templateData)
        {
            this.templateData = templateData;

            // A null param list in the settings leaves the box unchecked through the ?? false
            // fallback, and the same holds for the data list below.
            paramItems = new ObservableCollection<ACheckBoxTemplate>()
            {
                new ACheckBoxTemplate(new Comparation(), (id, v) => { CreateExample(); }) { isChecked = templateData.param?.Contains(EParamsType.Comparation) ?? false }
            };

            // If more than one box on a side is checked, CreateExample and Save keep the first in
            // list order, Race before Hero. If none is checked, they get null or the default
            // value.
            vs_left_Items = new ObservableCollection<ACheckBoxTemplate>()
            {
                new ACheckBoxTemplate(new Race(), (id, v) => { CreateExample(); }) { isChecked = templateData.vs_left == EVSType.Race },
                new ACheckBoxTemplate(new Hero(), (id, v) => { CreateExample(); }) { isChecked = templateData.vs_left == EVSType.Hero }
            };

            vs_right_Items = new ObservableCollection<ACheckBoxTemplate>()
            {
                new ACheckBoxTemplate(new Race(), (id, v) => { CreateExample(); }) { isChecked = templateData.vs_right == EVSType.Race },
                new ACheckBoxTemplate(new Hero(), (id, v) => { CreateExample(); }) { isChecked = templateData.vs_right == EVSType.Hero }
            };

            // A data box starts checked only when the stored data list contains its matching
            // EDataType.
            dataItems = new ObservableCollection<ACheckBoxTemplate>()
            {
                new ACheckBoxTemplate(new Map(), (id, v) => { CreateExample(); }) { isChecked = templateData.data?.Contains(EDataType.Map) ?? false },
                new ACheckBoxTemplate(new MapWinrate(), (id, v) => { CreateExample(); }) { isChecked = templateData.data?.Contains(EDataType.MapWinrate) ?? false },
                new ACheckBoxTemplate(new RaceWinrate(), (id, v) => { CreateExample(); }) { isChecked = templateData.data?.Contains(EDataType.RaceWinrate) ?? false },
                new ACheckBoxTemplate(new HeroCombWinrate(), (id, v) => { CreateExample(); }) { isChecked = templateData.data?.Contains(EDataType.HeroCombWinrate) ?? false },
                new ACheckBoxTemplate(new HeroEfficiency(), (id, v) => { CreateExample(); }) { isChecked = templateData.data?.Contains(EDataType.HeroEfficiency) ?? false }
            };

            // CreateExample does nothing until all four lists are assigned, so any callback that
            // fires while the lists are still being built is skipped; this call produces the first
            // preview.
            CreateExample();
        }

        private ATemplateItem _example;
        public ATemplateItem example
        {
            get
            {
                return _example;
            }

            private set
            {
                _example = value;
                OnPropertyChanged("example");
            }
        }

        /// <summary>
        /// Rebuilds the preview from scratch. Checked params and data go in as lists in display
        /// order, and each side goes in as its first checked type or null. The null guard matters
        /// because the constructor assigns the lists one at a time.
        /// </summary>
        void CreateExample()
        {
            if(paramItems != null && vs_left_Items != null && vs_right_Items != null && dataItems != null)
            {
                example = new ATemplateItem(
                paramItems.Where(w => w.isChecked).Select(s => s.value).Cast<Params.Base>().ToList(),
                vs_left_Items.Where(w => w.isChecked).Select(s => s.value).Cast<VSType.Base>().FirstOrDefault(),
                vs_right_Items.Where(w => w.isChecked).Select(s => s.value).Cast<VSType.Base>().FirstOrDefault(),
                dataItems.Where(w => w.isChecked).Select(s => s.value).Cast<Data.Base>().ToList());
            }    
        }

        /// <summary>
        /// Stores type values, not the items. For example, with Map and RaceWinrate checked, data
        /// becomes the two items' types in that order. With no data box checked it becomes an empty
        /// list, not null.
        /// </summary>
        internal void Save()
        {
            // The ?. here means a null item list leaves the stored field null instead of emptying
            // it.
            templateData.param = paramItems?.Where(w => w.isChecked).Select(s => s.value).Cast<Params.Base>().Select(s => s.type).ToList();
            templateData.data = dataItems?.Where(w => w.isChecked).Select(s => s.value).Cast<Data.Base>().Select(s => s.type).ToList();
            templateData.vs_left = vs_left_Items.Where(w => w.isChecked).Select(s => s.value).Cast<VSType.Base>().Select(s => s.type).FirstOrDefault();
            templateData.vs_right = vs_right_Items.Where(w => w.isChecked).Select(s => s.value).Cast<VSType.Base>().Select(s => s.type).FirstOrDefault();
        }
    }
}
