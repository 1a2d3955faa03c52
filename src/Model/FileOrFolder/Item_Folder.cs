/*
 * Folder entry in the file list. It is created with drop allowed, shows the folder icon, and
 * renames by moving the whole directory through the folder helper.
 */
using System.Windows.Media;
using SyriZa.Model.Helpers;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    public class Item_Folder : Item_Base
    {
        public override ImageSource icon
        {
            get
            {
                return GlobalParams.Instance.icon_folder;
            }
        }

        public Item_Folder(string fileName, string filePath, string path_relative) : base(fileName, filePath, path_relative, true)
        {
        }
        protected override void Move(string src, string dst)
        {
            FolderFileFunctions.MoveDirectory(src, dst);
        }
    }


}
