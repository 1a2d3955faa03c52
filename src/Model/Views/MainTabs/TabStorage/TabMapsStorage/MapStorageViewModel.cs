/*
 * Map storage tab view model that hands StorageContentVM a StorageItem_Map, the IStorage
 * implementation that supplies map-specific texts, folders, formats, and database and server
 * calls, and exposes the result through the notifying storage property.
 */
using SyriZa.Model.DB;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace SyriZa.Model.Views.MainTabs.TabStorage.TabMapsStorage
{
    public class MapStorageViewModel:OnPropertyChange, IMainTabContent
    {    
        #region Storage

        private StorageContentVM _storage;
        public StorageContentVM storage
        {
            get { return _storage; }
            set { _storage = value; OnPropertyChanged("storage"); }
        }
        #endregion
        public MapStorageViewModel()
        {
            storage = new StorageContentVM(new StorageItem_Map());
        }       
    }
}
