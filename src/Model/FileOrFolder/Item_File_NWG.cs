/*
 * Local replay with the nwg extension: it fixes only the file type and icon and inherits hashing
 * and the signature check from the replay base.
 */
using System.Windows.Media;
using SyriZa.Model.Helpers;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    class Item_File_NWG : Item_File_Replay
    {
        public override FileExt fileExt
        {
            get
            {
                return FileExt.nwg;
            }
        }
        public override ImageSource icon
        {
            get
            {
                return GlobalParams.Instance.icon_nwg;
            }
        }

        [JsonConstructor]
        Item_File_NWG() { }
        public Item_File_NWG(string path, string path_relative) : base(path, path_relative)
        {
        }
    }
}
