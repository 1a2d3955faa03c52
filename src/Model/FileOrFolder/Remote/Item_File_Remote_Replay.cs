/*
 * Remote replay base that records its source type and may carry site data: HTML text, a download
 * link and a URL flag. Filtering matches on the file name plus the stored HTML, so page text
 * becomes searchable. Without data, only the name and a trailing space remain.
 */
using SyriZa.Model.Helpers;
using static SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site.SearchItem;
using EvmeRa;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    public abstract class Item_File_Remote_Replay : Item_File_Remote
    {
        public override string filterSource
        {
            get
            {
                return fileName + " " + data?.html;
            }
        }

        public SourceType sourceType { get; private set; }
        public ReplayDataFromSite data { get; set; }

        protected Item_File_Remote_Replay(SourceType sourceType, string fileName, string parsedDataPath, string parsedDataPathSub, string downloadPath, string pagePath)
            : base(fileName, parsedDataPath, parsedDataPathSub, downloadPath, pagePath)
        {
            this.sourceType = sourceType;
        }

        public class ReplayDataFromSite
        {
            public bool isUrl { get; set; }
            public string html { get; set; }
            public string downloadLink { get; set; }

            /// <summary>
            /// isUrl is false when the argument is omitted.
            /// </summary>
            public ReplayDataFromSite(string html, string downloadLink, bool isUrl = false)
            {
                this.isUrl = isUrl;
                this.html = html;
                this.downloadLink = downloadLink;
            }
        }
    }
}
