/*
 * Implements IStorage for maps by mapping each member onto map-specific resources, GlobalSettings
 * lists and settings, the local maps database and the provider's map_storage service. It keeps no
 * state of its own. Every call reads GlobalSettings.Instance at that moment, so changes to those
 * global objects take effect on the next call. StorageItem_Replay has the same shape for replays.
 */
using SyriZa.Model.DB;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabStorage.TabMapsStorage
{
    public class StorageItem_Map : IStorage
    {
        public string folder_list_header => Resources.maps_folders;
        public string button_share_start_text => Resources.ms_start_share;
        public string button_share_stop_text => Resources.ms_end_share;
        public string SelectFolderHeader => Resources.SelectMapsFolder;
        public SyriZa.Settings.Settings_Storage settings => GlobalSettings.Instance.local_MapStorage;
        #region collection
        public List<string> default_folders => GlobalSettings.Instance.folders_map;
        public List<string> formats => GlobalSettings.Instance.formats_map;
        /// <summary>
        /// Status that marks a scanned file as not being a map.
        /// </summary>
        public FileOrFolder.Item_File_Local.FileStatus notTargetFile => FileOrFolder.Item_File_Local.FileStatus.NotMapFile;
        #endregion
        #region DB Work
        /// <summary>
        /// Passes the folder filter and the optional grid sort column and direction to the
        /// database. A null result stays null; otherwise each entry is cast to Item_File_Local.
        /// </summary>
        public List<FileOrFolder.Item_File_Local> SelectFilesFromDB(List<string> folders,string dg_colName = null, ListSortDirection dg_sortdirection = ListSortDirection.Ascending)
        {
            var dtPath = GlobalSettings.Instance.db_local_maps.MapFileData_Select_FileItems(folders, dg_colName, dg_sortdirection);

            return dtPath == null ? null : dtPath.Cast<FileOrFolder.Item_File_Local>().ToList();
        }
        public CountStatData CountStatFromDB(List<string> folders)
        {
            return GlobalSettings.Instance.db_local_maps.MapFileData_Select_Stats(folders);
        }
        public void UpdateServerStats(List<string> hashes, FileOrFolder.Item_File_Local.ServerExchangeStatus stat)
        {
            GlobalSettings.Instance.db_local_maps.MapFileData_UpdateServerStats(hashes, stat);
        }
        public List<ServerDataFileCheck> SelectFilesForServer()
        {
            return GlobalSettings.Instance.db_local_maps.MapFileData_Select_ToServer();
        }
        public ServerDataFileCheckResponse CheckExistsFilesOnServer(List<ServerDataFileCheck> files)
        {
            return GlobalSettings.Instance.modules.provider.map_storage.CheckExists(files);
        }
        public List<string> UploadNewFilesToServer(List<ServerDataFileCheck> files)
        {
            return GlobalSettings.Instance.modules.provider.map_storage.Upload(files);
        }
        public void UpdateFileStats_FindDublicate()
        {
            GlobalSettings.Instance.db_local_maps.MapFileData_UpdateStats_Dublicate();
        }
        /// <summary>
        /// Cast throws InvalidCastException if any item is not an Item_File_Map, so only map items
        /// may be passed.
        /// </summary>
        public void DeleteFiles(List<Item_File_Local> files)
        {
            GlobalSettings.Instance.db_local_maps.DeleteMaps(files.Cast<Item_File_Map>().ToList());
        }
        /// <summary>
        /// as yields null for an item that is not an Item_File_Map, and that null is what the
        /// insert receives.
        /// </summary>
        public void InsertFiles(Item_File_Local item)
        {
            GlobalSettings.Instance.db_local_maps.MapFileData_Insert(item as Item_File_Map);
        }
        #endregion
    }    
}
