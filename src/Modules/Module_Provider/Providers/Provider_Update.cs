/*
 * Brings a set of files up to date with a server manifest through a temporary folder. Update
 * fetches the manifest, which maps a relative path to its expected value: a SHA-256 hash for the
 * application, a byte count for databases. Paths that resolve outside the temp folder are dropped,
 * and each remaining entry is compared with the caller's known files and with what already sits in
 * the temp folder. Missing or mismatched files are downloaded via DownloadFiles and rechecked, and
 * temp files absent from the manifest are deleted. The callback receives the full manifest with
 * absolute temp paths only when every check passed.
 */
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Provider.Providers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Modules.Module_Provider.Providers
{
    class Provider_Update : Provider
    {
        /// <summary>
        /// Server endpoint that returns the manifest for the given code.
        /// </summary>
        string url_server_files_list => FileDirectoryFunctions.PathCombine(url_server, "file", "list");

        /// <summary>
        /// Receives absolute temp-folder paths mapped to their expected hash or size.
        /// </summary>
        public delegate void DUpdateProcess(Dictionary<string, string> files);
        public void Update(FileType type, string code, Dictionary<string, string> existedFiles, string[] existedFilesInTempFolder
            , string TempFolder, Model.Helpers.SetReportProgress report, DUpdateProcess update)
        {
            // existed_rez collects the manifest entries whose value differs from, or is absent in,
            // existedFiles; new_files is the subset that actually has to be downloaded.
            Dictionary<string, string> existed_rez = new Dictionary<string, string>();
            Dictionary<string, string> new_files = new Dictionary<string, string>();

            //check is exists
            if (!FileDirectoryFunctions.DirectoryExists(TempFolder))
            {
                FileDirectoryFunctions.CreateDirectory(TempFolder);
            }
            if (report != null)
            {
                report(0, Properties.Resources.Update_Check_New_files);
            }
            // A missing manifest ends the update at once, with no callback.
            var filesFromServer = Send_Json<Dictionary<string, string>>(url_server_files_list, new { code = code });
            if (filesFromServer == null) { return; }
            // Drops entries whose path would land outside TempFolder, such as ones climbing out
            // with "..", before any file is deleted or written.
            filesFromServer = filesFromServer.Where(w => IsInsideFolder(TempFolder, w.Key)).ToDictionary(d => d.Key, d => d.Value);
            foreach (var row in filesFromServer)
            {
                if (existedFiles.ContainsKey(row.Key))
                {
                    // Values are compared case-insensitively and null-safely, so hash letter case
                    // alone does not mark a file as changed; matching entries are skipped
                    // entirely.
                    if (existedFiles[row.Key]?.ToLower() == row.Value?.ToLower()) { continue; }
                }
                existed_rez.Add(row.Key, row.Value);

                //are exists and correct
                var local_filepath = FileDirectoryFunctions.PathCombine(TempFolder, row.Key);
                if (FileDirectoryFunctions.FileExists(local_filepath))
                {
                    bool is_modified;
                    if (type == FileType.App)
                    {
                        // App files are checked by SHA-256, other types by exact byte count
                        // compared as text; a manifest value "1024" matches a 1024-byte file.
                        is_modified = FileDirectoryFunctions.Get_SHA256(local_filepath)?.ToLower() != row.Value?.ToLower();
                    }
                    else
                    {
                        is_modified = FileDirectoryFunctions.FileSize(local_filepath).ToString() != row.Value;
                    }
                    if (is_modified)
                    {
                        // A stale copy is deleted before it is queued for download, while an
                        // intact copy in the temp folder is reused and not downloaded again.
                        FileDirectoryFunctions.FileDelete(local_filepath);
                        new_files.Add(row.Key, row.Value);
                    }
                }
                else
                {
                    new_files.Add(row.Key, row.Value);
                }
            }

            //download files
            if (report != null)
            {
                report(30, Properties.Resources.Update_Download_New_files);
            }
            var down_files = DownloadFiles(type, new_files, TempFolder, report);
            // If the download step returns null or an empty list, the method stops before
            // verification, cleanup and the callback.
            if (down_files == null || down_files.Count == 0) { return; }

            //verify files
            if (report != null)
            {
                report(60, Properties.Resources.Update_CheckSum_New_files);
            }
            bool all_correct = true;
            // A result count that differs from the number of requested files marks the update as
            // incomplete.
            if (down_files?.Count != new_files?.Count)
            {
                all_correct = false;
            }
            else
            {
                // Rechecks every changed entry, including copies reused from the temp folder; a
                // file that does not exist is not counted as a mismatch here.
                foreach (var row in existed_rez)
                {
                    var file_local = FileDirectoryFunctions.PathCombine(TempFolder, row.Key);
                    bool is_modified;
                    if (type == FileType.App)
                    {
                        is_modified = FileDirectoryFunctions.Get_SHA256(file_local)?.ToLower() != row.Value?.ToLower();
                    }
                    else
                    {
                        is_modified = FileDirectoryFunctions.FileSize(file_local).ToString() != row.Value;
                    }
                    if (FileDirectoryFunctions.FileExists(file_local) && is_modified)
                    {
                        all_correct = false;
                        break;
                    }
                }
            }

            //delete files that are not in the server list
            if (existedFilesInTempFolder != null)
            {
                // Cleanup runs whether or not verification passed.
                foreach (var f in existedFilesInTempFolder)
                {
                    // A temp file is kept if its path ends with any manifest key, compared
                    // case-insensitively; C:\tmp\data\a.db is kept for the key data\a.db. With no
                    // match, FirstOrDefault yields null and the file is deleted.
                    if (string.IsNullOrWhiteSpace(filesFromServer.Where(w => f.ToLower().EndsWith(w.Key.ToLower()))
                        .Select(s => s.Key).FirstOrDefault()))
                    {
                        FileDirectoryFunctions.FileDelete(f);
                    }
                }
            }

            //move update
            if (all_correct)
            {
                if (report != null)
                {
                    report(90, Properties.Resources.Update_Update);
                }
                if (update != null)
                {
                    // Passes the whole filtered manifest, not only the changed files, keyed by
                    // full temp path.
                    update(filesFromServer?.ToDictionary(d => FileDirectoryFunctions.PathCombine(TempFolder, d.Key), d => d.Value));
                }
            }
        }

        /// <summary>
        /// Resolves the folder and the combined folder and name to absolute paths and checks
        /// containment, with a blank folder meaning the current directory. One trailing separator
        /// is added to the folder, so C:\tmp2\x does not pass for folder C:\tmp. Blank names and
        /// paths that throw while resolving return false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string name)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(name)) { return false; }
                var baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                    .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                var full = System.IO.Path.GetFullPath(FileDirectoryFunctions.PathCombine(folder, name));
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the file type to a remote folder name, then builds each file's remote link under
        /// that folder and its local temp path; any other type leaves the folder name empty.
        /// </summary>
        List<DownloadFileInfo> DownloadFiles(FileType type, Dictionary<string, string> files, string TempFolder, Model.Helpers.SetReportProgress report)
        {
            if (files == null) { return null; }

            var link_part = string.Empty;
            switch (type)
            {
                case FileType.App:
                    link_part = "Release";
                    break;
                case FileType.DB_Common:
                    link_part = "Common";
                    break;
                case FileType.DB_Maps:
                    link_part = "Maps";
                    break;
            }

            return DownloadFiles_SorceForge(link_part,
                files.Select(s => new DownloadFileInfo()
                {
                    link = FileDirectoryFunctions.PathCombine(link_part, s.Key),
                    file_path = FileDirectoryFunctions.PathCombine(TempFolder, s.Key),
                    file_name = s.Key
                }).ToList(), report, true);
        }

        public enum FileType
        {
            App = 0, 
            DB_Common = 1, 
            DB_Maps = 2
        }

    }
}
