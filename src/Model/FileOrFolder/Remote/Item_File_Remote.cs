/*
 * Base for files listed by a remote source. The download path is stored as filePath with no
 * relative path, alongside paths to parsed data and the source page. Create picks a replay
 * subclass from the name's extension, accepting only .w3g or .nwg and returning null otherwise.
 */
using System;
using SyriZa.Model.Helpers;
using static SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site.SearchItem;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    public abstract class Item_File_Remote : Item_File_Base
    {
        public string parsedDataPath { get; set; }
        public string parsedDataPathSub { get; set; }
        public string pagePath { get; set; }

        [JsonConstructor]
        protected Item_File_Remote() { }
        public Item_File_Remote(string fileName, string parsedDataPath, string parsedDataPathSub, string downloadPath, string pagePath)
            : base(fileName, downloadPath, null)
        {
            this.parsedDataPath = parsedDataPath;
            this.parsedDataPathSub = parsedDataPathSub;
            this.pagePath = pagePath;
        }

        public static Item_File_Remote Create(SourceType sourceType, string fileName, string parsedDataPath, string parsedDataPathSub, string downloadPath, string pagePath)
        {
            // The extension is taken from the last path segment of the name and compared in
            // lowercase.
            string ext = FileDirectoryFunctions.GetExtension(FileDirectoryFunctions.GetFileName(fileName))?.ToLower();
            switch (ext)
            {
                case ".w3g":
                    return new Item_File_Remote_W3G(sourceType, fileName, parsedDataPath, parsedDataPathSub, downloadPath, pagePath);
                case ".nwg":
                    return new Item_File_Remote_NWG(sourceType, fileName, parsedDataPath, parsedDataPathSub, downloadPath, pagePath);
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Does nothing, so a rename still updates filePath without touching any file.
        /// </summary>
        protected override void Move(string src, string dst)
        {

        }
    }
}
