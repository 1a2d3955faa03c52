using SyriZa.Model.Authorizations;
using SyriZa.Model.Authorizations.Abstract;
using SyriZa.Model.DB;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabReplays;
using SyriZa.Model.Views.MainTabs.TabReplays.TabLog.LogMessage;
using SyriZa.Modules.Module_BattleNetApi;
using SyriZa.Modules.Module_Converter;
using SyriZa.Modules.Module_Converter.Renamers;
using SyriZa.Modules.Module_Converter.WC3Structs;
using SyriZa.Modules.Module_Converter.WC3Structs._2.Gamemode;
using SyriZa.Modules.Module_Cut;
using SyriZa.Modules.Module_Cut.Cutters;
using SyriZa.Modules.Module_MainFunctions;
using SyriZa.Modules.Module_Map.MapApi.Loaders.HiveApi;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Modules.Module_StormLib;
using SyriZa.Modules.Module_StormLib.Abstractions;
using SyriZa.Modules.Module_Upload;
using SyriZa.Modules.Module_W3MMD;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Utilities.Encoders;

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
