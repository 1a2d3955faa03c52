/*
 * Merges one or more Item_File_Local records into a single grid row. Names, folders and paths are
 * combined as newline-separated distinct lists, and size and status are each reduced to one
 * representative value. Every summary value is computed once in the constructor, except paths and
 * filepaths, which read the files collection on every access.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;

namespace SyriZa.Model.Views.MainTabs.TabStorage
{
    public class StorageItem:OnPropertyChange
    {
        private ObservableCollection<Item_File_Local> _files;
        public ObservableCollection<Item_File_Local> files
        {
            get { return _files; }
            set { _files = value; OnPropertyChanged("files"); }
        }

        public bool detailed { get; }

        public string path { get; }
        public string paths
        {
            get
            {
                // Gives the distinct folders of all files, one per line, so two copies in the same
                // folder yield a single line.
                return string.Join(Environment.NewLine, files.Select(s => FileDirectoryFunctions.GetDirectoryName(s.filePath)).Distinct());                           
            }
        }
        public string filepaths
        {
            get
            {
                return string.Join(Environment.NewLine, files.Select(s => s.filePath).Distinct());
            }
        }
        public string name { get; }

        public long size { get; }
        public string sizeMB { get; }

        public string fileStatusValue{ get; }
        public Item_File_Local.FileStatus fileStatus { get; }
        public string serverStatusValue { get; }
        public Item_File_Local.ServerExchangeStatus serverStatus { get; }
        public IExtendedInfo extendedInfo { get; }
        public string filterSource
        {
            get
            {
                return extendedInfo?.filterSource;
            }
        }

        /// <summary>
        /// The list must hold at least one file, because Max throws on an empty sequence and a null
        /// list throws on Select.
        /// </summary>
        public StorageItem(List<Item_File_Local> files)
        {
            this.files = new ObservableCollection<Item_File_Local>(files);

            name = string.Join(Environment.NewLine, files.Select(s => s.fileName).Distinct());
            path = files.Select(s => s.filePath).FirstOrDefault();

            size = files.Select(s => s.fileSize).Max();
            // Takes the largest MB value, formats it with N and appends the byte size; for
            // example, 1.5 and 1572864 give "1.50 [1572864]" under a culture that uses a dot.
            sizeMB = string.Format("{0} [{1}]", files.Select(s => s.sizeMB).Max().ToString("N"), size);


            // When the row holds a single file flagged Dublicate, the flag is cleared on the item
            // object shared with the caller's list. This runs before the aggregation below, so the
            // row status comes out as None.
            if(this.files.Count==1 && this.files[0].fileStatus == Item_File_Local.FileStatus.Dublicate)
            {
                this.files[0].fileStatus = Item_File_Local.FileStatus.None;
            }

            // Picks the status with the largest enum value among the files and the value text of
            // the first file that has it; server status is reduced the same way below.
            fileStatus = files.Select(s => s.fileStatus).Distinct().OrderByDescending(o => o).FirstOrDefault();
            fileStatusValue = files.Where(w=>w.fileStatus == fileStatus).Select(s => s.fileStatusValue).FirstOrDefault();

            serverStatus = files.Select(s => s.serverStatus).Distinct().OrderByDescending(o => o).FirstOrDefault();
            serverStatusValue = files.Where(w => w.serverStatus == serverStatus).Select(s => s.serverStatusValue).FirstOrDefault();


            detailed = true;

            extendedInfo = files.Select(s => s.extendedInfo).FirstOrDefault();
        }
    }
}
