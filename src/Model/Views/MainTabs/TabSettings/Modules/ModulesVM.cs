using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using SyriZa.Settings.Global;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabSettings;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using SyriZa.Model.Views.MainTabs.TabSettings.Updater;
using SyriZa.Properties;

namespace SyriZa.Model.Views.MainTabs.TabSettings.Modules
{
    /// <summary>
    /// The setter only stores the value; it raises no change notification and writes nothing back
    /// to GlobalSettings.
    /// </summary>
    public class ModuleItem
    {
        public bool Enabled { get; set; }
        public string Name { get; set; }
        public ModuleItem(string Name, bool Enabled)
        {
            this.Name = Name;
            this.Enabled = Enabled;
        }
    }
    public class ModulesVM : OnPropertyChange, ISettingTab
    {
        private ObservableCollection<ModuleItem> _Items;
        public ObservableCollection<ModuleItem> Items { get { return _Items; } set { _Items = value; OnPropertyChanged("Items"); } }
        /// <summary>
        /// Takes a snapshot of the GlobalSettings flags when the view model is built. List order is
        /// the order the modules are shown.
        /// </summary>
        public ModulesVM()
        {
            List<ModuleItem> types = new List<ModuleItem>();
            types.Add(new ModuleItem(Resources.Game_Version_Tool, GlobalSettings.Instance.CanSwitcher));
            types.Add(new ModuleItem(Resources.map_storage, GlobalSettings.Instance.CanMapStorage));
            types.Add(new ModuleItem(Resources.analytics, GlobalSettings.Instance.CanAnalytics));
            types.Add(new ModuleItem(Resources.Preview, GlobalSettings.Instance.CanMapPreview));
            types.Add(new ModuleItem(Resources.CreepingRoute, GlobalSettings.Instance.CanCreepRoute));
            types.Add(new ModuleItem(Resources.RemoteProfiles, GlobalSettings.Instance.CanRemoteProfiles));
            Items = new ObservableCollection<ModuleItem>(types);
        }
    }
}
