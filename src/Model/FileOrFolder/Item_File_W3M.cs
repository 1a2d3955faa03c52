/*
 * Local map with the w3m extension: it fixes only the file type and icon and inherits SHA-256
 * hashing and the signature check from the map base.
 */
using System.Windows.Media;
using SyriZa.Model.Helpers;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    class Item_File_W3M : Item_File_Map
    {
        public override FileExt fileExt
        {
            get
            {
                return FileExt.w3m;
            }
        }
        public override ImageSource icon
        {
            get
            {
                return GlobalParams.Instance.icon_w3m;
            }
        }

        [JsonConstructor]
        Item_File_W3M() { }
        public Item_File_W3M(string path, string path_relative) : base(path, path_relative)
        {
        }
    }
}
