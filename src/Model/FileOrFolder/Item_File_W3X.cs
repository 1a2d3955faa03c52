/*
 * Local map with the w3x extension: it fixes only the file type and icon and inherits SHA-256
 * hashing and the signature check from the map base.
 */
using System.Windows.Media;
using SyriZa.Model.Helpers;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{

    class Item_File_W3X : Item_File_Map
    {
        public override FileExt fileExt
        {
            get
            {
                return FileExt.w3x;
            }
        }
        public override ImageSource icon
        {
            get
            {
                return GlobalParams.Instance.icon_w3x;
            }
        }

        [JsonConstructor]
        Item_File_W3X() { }
        public Item_File_W3X(string path, string path_relative) : base(path, path_relative)
        {
        }
    }
}
