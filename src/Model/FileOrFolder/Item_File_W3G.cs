/*
 * Local replay with the w3g extension: it fixes only the file type and icon and inherits hashing
 * and the signature check from the replay base.
 */
using System.Windows.Media;
using SyriZa.Model.Helpers;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    class Item_File_W3G : Item_File_Replay
    {
        public override FileExt fileExt
        {
            get
            {
                return FileExt.w3g;
            }
        }
        public override ImageSource icon
        {
            get
            {
                return GlobalParams.Instance.icon_w3g;
            }
        }

        [JsonConstructor]
        Item_File_W3G() { }
        public Item_File_W3G(string path, string path_relative) : base(path, path_relative)
        {
        }
    }
}
