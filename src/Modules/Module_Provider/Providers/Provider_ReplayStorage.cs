/*
 * Builds replay-storage requests on the inherited Provider. The server URLs are derived from
 * url_server, existence checks and uploads are sent through Send_Json, and downloads go through
 * DownloadFiles_RegRu. The class keeps no state of its own between calls.
 */
using System.Collections.Generic;
using System.Linq;
using SyriZa.Model.Helpers;

namespace SyriZa.Modules.Module_Provider.Providers {
  class Provider_ReplayStorage : Provider {

    /// <summary>
    /// Combines url_server with the segments check and replay. It is recomputed on every read, so
    /// it follows any change to url_server.
    /// </summary>
    private string url_server_check {
      get { return FileDirectoryFunctions.PathCombine(this.url_server, "check", "replay"); }
    }

    private string url_server_upload {
      get { return FileDirectoryFunctions.PathCombine(this.url_server, "upload", "replay"); }
    }

    public ServerDataFileCheckResponse CheckExists(List<ServerDataFileCheck> files) {
      return Send_Json<ServerDataFileCheckResponse>(url_server_check, new { files = files });
    }

    /// <summary>
    /// Each entry becomes an object holding its hash as name, the file name taken from its path,
    /// and the bytes read from that path. The whole batch is therefore built in memory before it is
    /// sent, and the reply is read as a list of strings.
    /// </summary>
    public List<string> Upload(List<ServerDataFileCheck> files) {
      return Send_Json<List<string>>(url_server_upload,
                                     new {
                                           files =
                                             files
                                             .Select(s => new {name = s.hash,
                                                               file_name = FileDirectoryFunctions.GetFileName(s.path),
                                                               file = FileDirectoryFunctions.ReadAllBytes(s.path), }).ToList()
                                         });
    }

    /// <summary>
    /// Builds a single-item download list whose link combines replay with the hash; FileName
    /// supplies both the target path and the bare file name.
    /// </summary>
    public List<DownloadFileInfo> DownloadReplay(string hash, string FileName, SetReportProgress report) {
      return DownloadFiles_RegRu(new List<DownloadFileInfo> {
                                                                 new DownloadFileInfo {
                                                                                        file_name = FileDirectoryFunctions.GetFileName(FileName), 
                                                                                        file_path = FileName, 
                                                                                        link = FileDirectoryFunctions.PathCombine("replay", hash)
                                                                 }
                                               }, report, true);
    }
  }
}
