/*
 * Describes a file on local disk. The constructor reads the modification time, creation time and
 * size from the path. The static Create factory picks a concrete map or replay subclass from the
 * lowercased extension and returns null for anything else. Subclass constructors then set
 * fileStatus and parsing_error. Two properties turn the local and server statuses into display
 * text, and CanBeSended combines both statuses into a single send decision. Renames move the file
 * through the folder helper.
 */
using SyriZa.Model.Helpers;
using SyriZa.Properties;
using EvmeRa;
using Newtonsoft.Json;
using System;
using System.IO;

namespace SyriZa.Model.FileOrFolder
{
    public abstract class Item_File_Local : Item_File_Base
    {
        // Properties
        [JsonIgnore]
        public override string fileModDateStr
        {
            get
            {
                // With no modification time, nothing is shown, even when a creation time exists.
                if (fileModDate == null)
                    return string.Empty;

                string val;
                // Only a file named lastreplay, in any case, shows its modification time, and
                // every other file shows its creation time. fileCreationDate is not serialized, so
                // an item built from JSON gets only a single space here.
                if (fileName.ToLower() == "lastreplay")
                    val = $"{fileModDate?.ToShortDateString()} {fileModDate?.ToShortTimeString()}";
                else val = $"{fileCreationDate?.ToShortDateString()} {fileCreationDate?.ToShortTimeString()}";
                return val;
            }
        }
        [JsonProperty("mod_date")]
        public DateTime? fileModDate { get; set; }
        public abstract string hash { get; set; }
        [JsonIgnore]
        public override string filterSource
        {
            get
            {
                // Combines the full path with the extended info's filter text; with no extended
                // info, only the path and a trailing space remain.
                return filePath + " " + extendedInfo?.filterSource;
            }
        }

        // - INTERFACE
        [JsonIgnore]
        private DateTime? fileCreationDate;
        [JsonIgnore]
        private IExtendedInfo _extendedInfo;
        [JsonIgnore]
        public IExtendedInfo extendedInfo
        {
            get
            {
                return _extendedInfo;
            }
            set
            {
                _extendedInfo = value;
                // Notifies bindings each time the extended info is replaced.
                OnPropertyChanged("extendedInfo");
            }
        }

        [JsonProperty("size")]
        public long fileSize { get; private set; }
        [JsonIgnore]
        public double sizeMB { get { return Math.Ceiling(fileSize / 1024f); } }

        [JsonConstructor]
        protected Item_File_Local() { }
        public Item_File_Local(string path, string path_relative) : base(FileDirectoryFunctions.GetFileName(path), path, path_relative)
        {
            // Both timestamps are read in UTC; fileCreationDate is set only here.
            fileModDate = FileDirectoryFunctions.GetLastWriteTimeUtc(path);
            fileCreationDate = FileDirectoryFunctions.GetCreationTimeUtc(path);
            fileSize = FileDirectoryFunctions.FileSize(path);
        }
        public static Item_File_Local Create(string path)
        {
            // Delegates with an empty relative path.
            return Item_File_Local.Create(path, string.Empty);
        }
        public static Item_File_Local Create(string path, string path_relative)
        {
            string fileName = FileDirectoryFunctions.GetFileName(path);
            // Matching ignores case, so "GAME.W3G" yields a W3G item. A null extension or any
            // unlisted one reaches default, and Create returns null, which callers must handle.
            string ext = FileDirectoryFunctions.GetExtension(fileName)?.ToLower();
            switch (ext)
            {
                case ".w3g":
                    return new Item_File_W3G(path, path_relative);
                case ".nwg":
                    return new Item_File_NWG(path, path_relative);
                case ".w3x":
                    return new Item_File_W3X(path, path_relative);
                case ".w3m":
                    return new Item_File_W3M(path, path_relative);
                default:
                    break;
            }
            return null;
        }

        protected override void Move(string src, string dst)
        {
            FolderFileFunctions.MoveFile(src, dst);
        }

        [JsonIgnore]
        public string parsing_error { get; set; }
        /// <summary>
        /// Result of the content check in subclass constructors. Dublicate has its own display text
        /// but does not block sending.
        /// </summary>
        public enum FileStatus
        {
            None, Error, Dublicate, NotMapFile, NotReplayFile
        }
        [JsonIgnore]
        public FileStatus fileStatus { get; set; }
        [JsonIgnore]
        public string fileStatusValue
        {
            get
            {
                // Error returns the captured exception message; None, or any value without a case,
                // yields null.
                switch (this.fileStatus)
                {
                    case FileStatus.Dublicate:
                        return Resources.map_stat_dub;
                    case FileStatus.NotMapFile:
                        return Resources.map_stat_notmap;
                    case FileStatus.NotReplayFile:
                        return Resources.stat_not_replay;
                    case FileStatus.Error:
                        return this.parsing_error;
                }
                return null;
            }
        }


        public enum ServerExchangeStatus
        {
            None, Exists, Error, BigSize
        }
        [JsonIgnore]
        public ServerExchangeStatus serverStatus { get; set; }
        [JsonIgnore]
        public string serverStatusValue
        {
            get
            {
                // Exists maps to a resource text and Error reuses parsing_error; None and BigSize
                // yield null.
                switch (serverStatus)
                {
                    case ServerExchangeStatus.Exists:
                        return Resources.file_stat_exists;
                    case ServerExchangeStatus.Error:
                        return this.parsing_error;
                }
                return null;
            }
        }
        [JsonIgnore]
        public bool CanBeSended
        {
            get
            {
                // Sending is blocked when the server already has the file or when the local check
                // failed; None, Dublicate and BigSize still allow it.
                return this.serverStatus != ServerExchangeStatus.Exists &&
                    this.fileStatus != FileStatus.NotMapFile &&
                    this.fileStatus != FileStatus.NotReplayFile &&
                    this.fileStatus != FileStatus.Error;
            }
        }
    }
}
