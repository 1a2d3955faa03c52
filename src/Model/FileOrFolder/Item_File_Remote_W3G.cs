/*
 * Remote replay entry for .w3g names, which the remote factory creates. It fixes the file type and
 * icon and passes every constructor argument, including the source type, unchanged to the remote
 * replay base.
 */
using System.Windows.Media;
using SyriZa.Model.Helpers;
using static SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site.SearchItem;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    class Item_File_Remote_W3G : Item_File_Remote_Replay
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
        public Item_File_Remote_W3G(SourceType sourceType, string fileName, string parsedDataPath, string parsedDataPathSub, string downloadPath, string pagePath)
            : base(sourceType, fileName, parsedDataPath, parsedDataPathSub, downloadPath, pagePath)
        {
        }
    }
}
