/*
 * ReplayStorageVM hands StorageContentVM a StorageItem_Replay and exposes it through the notifying
 * storage property. StorageItem_Replay implements IStorage for replays. On each call it reads
 * replay resources, GlobalSettings folders, formats and settings, the local replays database and
 * the provider's replay_storage service, without keeping state. Its members line up one to one
 * with the map version, so both kinds of media use the same StorageContentVM class.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Settings.Global;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SyriZa.Model.DB;
using SyriZa.Properties;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace SyriZa.Model.Views.MainTabs.TabStorage.TabReplayStorage
{
    public class ReplayStorageVM : OnPropertyChange, IMainTabContent
    {
        #region Storage
        private StorageContentVM _storage;
        public StorageContentVM storage
        {
            get { return _storage; }
            set { _storage = value; OnPropertyChanged("storage"); }
        }
        #endregion
        public ReplayStorageVM()
        {
            storage = new StorageContentVM(new StorageItem_Replay());
        }
    }
    public class StorageItem_Replay : IStorage
    {   
        #region Header
        public string folder_list_header => Resources.ReplayFolders;
        public string button_share_start_text => Resources.rs_start_share;
        public string button_share_stop_text => Resources.rs_stop_share;
        public string SelectFolderHeader => Resources.SelectReplaysFolder;
        public SyriZa.Settings.Settings_Storage settings => GlobalSettings.Instance.local_ReplayStorage;
        #endregion
        #region collection
        public List<string> default_folders => GlobalSettings.Instance.folders_replay;
        public List<string> formats => GlobalSettings.Instance.formats_replay;
        /// <summary>
        /// Status that marks a scanned file as not being a replay.
        /// </summary>
        public FileOrFolder.Item_File_Local.FileStatus notTargetFile => FileOrFolder.Item_File_Local.FileStatus.NotReplayFile;
        #endregion
        #region DB Work
        /// <summary>
        /// Sends the folder list and the optional sort column and direction to the replays
        /// database. Null passes through; otherwise the entries are cast to Item_File_Local.
        /// </summary>
        public List<FileOrFolder.Item_File_Local> SelectFilesFromDB(List<string> folders, string dg_colName = null, ListSortDirection dg_sortdirection = ListSortDirection.Ascending)
        {
            var dtPath = GlobalSettings.Instance.db_local_replays.Select_FileItems(folders, dg_colName, dg_sortdirection);

            return dtPath == null ? null : dtPath.Cast<FileOrFolder.Item_File_Local>().ToList();
        }
        public CountStatData CountStatFromDB(List<string> folders)
        {
            return GlobalSettings.Instance.db_local_replays.Select_Stats(folders);
        }
        public void UpdateServerStats(List<string> hashes, FileOrFolder.Item_File_Local.ServerExchangeStatus stat)
        {
            GlobalSettings.Instance.db_local_replays.UpdateServerStats(hashes, stat);
        }
        /// <summary>
        /// Database reads and writes go to db_local_replays, while the two server calls below go to
        /// the provider's replay_storage, so an exchange touches both.
        /// </summary>
        public List<ServerDataFileCheck> SelectFilesForServer()
        {
            return GlobalSettings.Instance.db_local_replays.Select_ToServer();
        }
        public ServerDataFileCheckResponse CheckExistsFilesOnServer(List<ServerDataFileCheck> files)
        {
            return GlobalSettings.Instance.modules.provider.replay_storage.CheckExists(files);
        }
        public List<string> UploadNewFilesToServer(List<ServerDataFileCheck> files)
        {
            return GlobalSettings.Instance.modules.provider.replay_storage.Upload(files);
        }
        /// <summary>
        /// The replays database does the duplicate marking in one call that takes no arguments.
        /// </summary>
        public void UpdateFileStats_FindDublicate()
        {
            GlobalSettings.Instance.db_local_replays.UpdateStats_Dublicate();
        }
        /// <summary>
        /// Every item must be an Item_File_Replay, since Cast throws InvalidCastException
        /// otherwise.
        /// </summary>
        public void DeleteFiles(List<Item_File_Local> files)
        {
            GlobalSettings.Instance.db_local_replays.ReplayStorage_Delete(files.Cast<Item_File_Replay>().ToList());
        }
        /// <summary>
        /// A non-replay item becomes null through as, and that null is passed to the insert.
        /// </summary>
        public void InsertFiles(Item_File_Local item)
        {
            GlobalSettings.Instance.db_local_replays.ReplayStorage_Insert(item as Item_File_Replay);
        }

        #endregion
    }
}
