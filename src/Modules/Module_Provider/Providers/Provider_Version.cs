/*
 * Asks the companion server for the latest application version, with a link and changelog, using a
 * language code taken from the UI culture, and for map and replay storage statistics.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabStorage;
using System.Collections.Generic;

namespace SyriZa.Modules.Module_Provider.Providers
{
    class Provider_Version : Provider
    {
        public UpdateResult Version_CheckNew()
        {
            var lang = "en";

            // Only the exact culture names ru-RU and zh-CN get their own code; every other
            // culture, including ru or zh-TW, is sent as "en".
            var lang_cur = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            switch (lang_cur)
            {
                case "ru-RU":
                    lang = "ru";
                    break;

                case "zh-CN":
                    lang = "cn";
                    break;
            }

            return Send_Json<UpdateResult>(FileDirectoryFunctions.PathCombine(url_server, "check", "version"), new { lang = lang });
        }

        public class UpdateResult
        {
            public string version { get; set; }
            public string link { get; set; }
            public Dictionary<string, string> changelog { get; set; }
        }

        public StorageStatistic Storage_GetStatistic()
        {
            // A plain GET to the storage/stat endpoint with no request body.
            return Get< StorageStatistic>(FileDirectoryFunctions.PathCombine(url_server, "storage", "stat"));
        }

        public class StorageStatistic
        {
            public StorageMainVM.StorageItemData map { get; set; }
            public StorageMainVM.StorageItemData replay { get; set; }
        }
    }
}
