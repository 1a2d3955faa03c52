/*
 * Adds map storage calls on top of Provider. It checks which map files the server already has by
 * hash, uploads missing files inline, downloads a map file by hash, and fetches a preview or map
 * data by hash and crc. All endpoints are built from url_server, and every failure surfaces as a
 * null result, or an empty list for DownloadMap.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap.Map;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Modules.Module_Provider.Providers
{
    public class ServerDataFileCheckResponse
    {
        /// <summary>
        /// Reply to CheckExists: a list of strings from the server.
        /// </summary>
        public List<string> data { get; set; }
    }

    public class ServerDataFileCheck
    {
        public string hash { get; set; }

        public int size { get; set; }

        public string path { get; set; }

        /// <summary>
        /// Excluded from JSON, so it is kept on the client side only and never sent in CheckExists.
        /// </summary>
        [JsonIgnore]
        public string stat { get; set; }

        [JsonConstructor]
        public ServerDataFileCheck()
        { }
    }

    internal class Provider_MapStorage : Provider
    {
        /// <summary>
        /// PathCombine may produce backslashes; the base class turns them into slashes before
        /// sending.
        /// </summary>
        private string url_server_check_map => FileDirectoryFunctions.PathCombine(url_server, "check", "map");
        private string url_server_upload_map => FileDirectoryFunctions.PathCombine(url_server, "upload", "map");
        private string url_server_map_preview => FileDirectoryFunctions.PathCombine(url_server, "map", "preview");
        private string url_server_map_data => FileDirectoryFunctions.PathCombine(url_server, "map", "data");

        public ServerDataFileCheckResponse CheckExists(List<ServerDataFileCheck> files)
            => Send_Json<ServerDataFileCheckResponse>(url_server_check_map, new { data = files });

        /// <summary>
        /// Reads every file fully into memory, and Json.NET sends each byte array as base64 along
        /// with its hash and file name.
        /// </summary>
        public List<string> Upload(List<ServerDataFileCheck> files)
            => Send_Json<List<string>>(url_server_upload_map, new { data = files.Select(s => new { hash = s.hash, name = FileDirectoryFunctions.GetFileName(s.path), data = FileDirectoryFunctions.ReadAllBytes(s.path) }).ToList() });

        /// <summary>
        /// Saves the file from "map/&lt;hash&gt;" under url_server to FileName; the returned list
        /// holds it only when the download succeeded.
        /// </summary>
        public List<DownloadFileInfo> DownloadMap(string hash, string FileName, SetReportProgress report)
            => DownloadFiles_RegRu(new List<DownloadFileInfo>()
            {
                new DownloadFileInfo { file_name = FileDirectoryFunctions.GetFileName(FileName), file_path = FileName, link = FileDirectoryFunctions.PathCombine(@"map", hash) },
            }, report);

        /// <summary>
        /// The URL ends in /map/preview/&lt;hash&gt;/&lt;crc&gt; with crc as a decimal number; the
        /// image comes back as raw bytes.
        /// </summary>
        public byte[] GetMapPreview(string hash, uint crc)
            => GetData(FileDirectoryFunctions.PathCombine(url_server_map_preview, hash, crc.ToString()), null);

        public MapInfo GetMapData(string hash, uint crc)
            => Get<MapInfo>(FileDirectoryFunctions.PathCombine(url_server_map_data, hash, crc.ToString()));
    }
}
