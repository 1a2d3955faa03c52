/*
 * Builds the settings tab's view model as a list of named sub-tabs, each pairing a localized
 * caption with an ISettingTab content object, and tracks which sub-tab is selected. The
 * constructor creates the update and modules pages once, so their view models live as long as this
 * view model. Both properties raise change notifications through OnPropertyChange when they are
 * replaced.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabSettings.Modules;
using SyriZa.Model.Views.MainTabs.TabSettings.Updater;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabSettings
{
    public class SettingsVM : OnPropertyChange, IMainTabContent
    {
        #region Properties
        private ObservableCollection<SettingTab> _listSettings;
        public ObservableCollection<SettingTab> listSettings
        {
            get { return _listSettings; }
            set { _listSettings = value; OnPropertyChanged("listSettings"); }
        }
        private SettingTab _selectedSettings;
        public SettingTab selectedSettings
        {
            get { return _selectedSettings; }
            set { _selectedSettings = value; OnPropertyChanged("selectedSettings"); }
        }
        #endregion
        #region Constructor
        public SettingsVM()
        {
            listSettings = new ObservableCollection<SettingTab>(){
                new SettingTab(Resources.settings_update, new UpdateVM()),
                new SettingTab(Resources.ModulesTab, new ModulesVM())
            };
            // Preselects the update page, which is the first entry; the list was just filled with
            // two items, so FirstOrDefault does not return null here.
            selectedSettings = listSettings.FirstOrDefault();
        }
        #endregion
    }

    /// <summary>
    /// Pairs a caption with the view model shown for it, with both set through the notifying
    /// setters.
    /// </summary>
    public class SettingTab : OnPropertyChange
    {
        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("name"); }
        }
        private ISettingTab _content;
        public ISettingTab content
        {
            get { return _content; }
            set { _content = value; OnPropertyChanged("content"); }
        }

        public SettingTab(string name, ISettingTab content)
        {
            this.name = name;
            this.content = content;
        }
    }
}
