/*
 * Picks a version-specific switcher and drives the shared steps of switching and launching the
 * game. Create maps a version string to a subclass. Switch can kill running processes, mirror
 * _retail_\x86_64 into x86_64, validate, and then call the subclass's SwitchToVersion, which must
 * set exePath and cmd for Run to use. Unpack, which subclasses call, reads an archive's JSON
 * manifest through LoadMPQFiles, deletes listed paths with Clear, and extracts each manifest entry
 * by hash into the game folder. Switch must come before Run, because it resets exePath and Run
 * returns silently while exePath is empty or points to a missing file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;
using SyriZa.Settings.Switcher;

namespace SyriZa.Switcher
{
    public abstract class SwitcherItem_Base
    {
        #region Public vars

        /// <summary>
        /// Never null after construction, because the constructor substitutes defaults, so later
        /// code dereferences it without checks.
        /// </summary>
        public ToolSettings_Switcher settings;

        #endregion Public vars

        #region Private vars

        /// <summary>
        /// Thresholds that Create compares against using Version ordering, which goes component by
        /// component rather than by string.
        /// </summary>
        private static Version v129 = new Version("1.29.0.9055");
        private static Version v129NE = new Version("1.29.2.9231");
        private static Version v131 = new Version("1.31.1.12164");

        #endregion Private vars

        #region Public functions

        public abstract bool IsValid_game();

        public abstract bool IsValid_mpq();

        protected SwitcherItem_Base(ToolSettings_Switcher settings)
        {
            this.settings = settings;

            if (this.settings == null)
            {
                this.settings = new ToolSettings_Switcher();
            }
        }

        /// <summary>
        /// IsValid_mpq runs first, and IsValid_game runs only if it passes, so any side effects of
        /// the game check are skipped when the archive check fails.
        /// </summary>
        public bool IsValid()
        {
            return IsValid_mpq() && IsValid_game();
        }

        public static SwitcherItem_Base Create(string version, bool nwg)
        {
            Version v = version == null ? null : new Version(version);

            if (nwg && v != null && v <= v129NE)
            {
                return new SwitcherItem_Netease();
            }
            else if (v != null && v < v129)
            {
                return new SwitcherItem_old();
            }
            else if (v != null && v <= v131)
            {
                return new SwitcherItem_129_131();
            }
            else if (v == null || v > v131)
            {
                return new SwitcherItem_current();
            }

            return null;
        }

        /// <summary>
        /// Returns quietly when no executable was chosen or it no longer exists, and exceptions
        /// from the subclass launch are logged rather than rethrown.
        /// </summary>
        public void Run(string replayPath, bool needWait = false)
        {
            if (string.IsNullOrWhiteSpace(exePath))
            {
                return;
            }

            if (!FileDirectoryFunctions.FileExists(exePath))
            {
                return;
            }

            try
            {
                _Run(replayPath, needWait);
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "SwitchGame.Run");
            }
        }

        #endregion Run

        #region Switch

        /// <summary>
        /// Custom and Melee values choose a balance mod file in the subclass. REPLAY has no
        /// explicit value, so it takes 5, one after Melee_V1.
        /// </summary>
        public enum VersionType
        {
            None = 0,
            Custom_V0 = 1,
            Custom_V1 = 2,
            Melee_V0 = 3,
            Melee_V1 = 4,
            REPLAY
        }

        /// <summary>
        /// Written only by SwitchToVersion and read by Run and _Run, which makes them the hand-off
        /// between switching and launching.
        /// </summary>
        protected string exePath { get; set; }
        protected string cmd { get; set; }

        /// <summary>
        /// Sequence: optionally kill processes, sync the hidden binaries folder into the main one,
        /// reset the launch target, validate, and then let the subclass switch. Throws
        /// SwitcherNoParamException when validation fails.
        /// </summary>
        public void Switch(Version requaredVersion, VersionType vtype, SetReportProgress reportProgress, bool needSwitch)
        {
            if (needSwitch)
            {
                // Force-terminates three processes by image name so their files can be replaced.
                // Process.Start returns without waiting for taskkill, which is why the fixed pause
                // below follows.
                System.Diagnostics.Process.Start("taskkill", "/IM \"Warcraft III.exe\" /F");
                System.Diagnostics.Process.Start("taskkill", "/IM \"BlizzardBrowser.exe\" /F");
                System.Diagnostics.Process.Start("taskkill", "/IM \"Battle.net.exe\" /F");

                System.Threading.Thread.Sleep(2000);
            }

            string inputDirectoryHide = FileDirectoryFunctions.PathCombine(settings.gameFolderPath, "_retail_", "x86_64");
            string inputDirectoryMain = FileDirectoryFunctions.PathCombine(settings.gameFolderPath, "x86_64");

            // Copies when the main folder is missing, a switch is requested, or no version is
            // requested. In any other case the existing x86_64 folder is left untouched.
            if (!FileDirectoryFunctions.DirectoryExists(inputDirectoryMain) || needSwitch || requaredVersion == null)
            {
                if (FileDirectoryFunctions.DirectoryExists(inputDirectoryHide))
                {
                    if (!FileDirectoryFunctions.DirectoryExists(inputDirectoryMain))
                    {
                        FileDirectoryFunctions.CreateDirectory(inputDirectoryMain);
                    }

                    string[] files = FileDirectoryFunctions.GetFiles(inputDirectoryHide, Delimon.Win32.IO.SearchOption.TopDirectoryOnly);
                    string[] directories = FileDirectoryFunctions.GetDirectories(inputDirectoryHide, Delimon.Win32.IO.SearchOption.TopDirectoryOnly);

                    if (files != null)
                    {
                        foreach (string file in files)
                        {
                            try
                            {
                                // Replace swaps the hidden-folder prefix for the main one to build
                                // the target path. A failure on one file is logged and the loop
                                // moves on to the next.
                                FileDirectoryFunctions.FileCopy(file, file.Replace(inputDirectoryHide, inputDirectoryMain));
                            }
                            catch (Exception ex)
                            {
                                ExceptionFunctions.Catch(ex, "Files: retail => x86_64");
                            }
                        }
                    }

                    if (directories != null)
                    {
                        foreach (string directory in directories)
                        {
                            try
                            {
                                FileDirectoryFunctions.DirectoryCopy(directory, directory.Replace(inputDirectoryHide, inputDirectoryMain), true);
                            }
                            catch (Exception ex)
                            {
                                ExceptionFunctions.Catch(ex, "Folders: retail => x86_64");
                            }
                        }
                    }
                }
            }

            // Cleared before validation, so a failed switch cannot leave Run pointing at the
            // previous executable.
            exePath = null;
            cmd     = null;

            if (!IsValid())
            {
                throw new SwitcherNoParamException(SyriZa.Properties.Resources.switcher_err_no_params);
            }

            // Passes null when no switch is requested, so the subclass does not filter by version
            // when it locates the executable.
            SwitchToVersion(needSwitch ? requaredVersion : null, vtype, reportProgress, needSwitch);
        }
        #endregion Switch

        #region Unpack

        /// <summary>
        /// Extracts the archive's file set into gameFolder. An empty or null version means "latest
        /// manifest entry" and also protects mod folders from being overwritten. Throws if the
        /// archive cannot be opened or clearing keeps failing.
        /// </summary>
        protected void Unpack(string gameFolder, string mpqPath, string version, SetReportProgress reportProgress)
        {
            if (reportProgress != null)
            {
                reportProgress(0, SyriZa.Properties.Resources.Step_SwitchGameStart);
            }

            using (Parser mpq = new Parser())
            {
                if (!mpq.LoadArchive(mpqPath))
                {
                    throw new SwitcherNoParamException(SyriZa.Properties.Resources.switcher_updateMPQ);
                }

                // Reads the manifest through a second, separate archive handle. The mpq handle
                // above is kept open for the extraction loop.
                MPQData data = LoadMPQFiles(mpqPath);

                if (reportProgress != null)
                {
                    reportProgress(0, SyriZa.Properties.Resources.Step_ClearStart);
                }

                bool isDoneClear = false;
                int clearAttempts = 0;
                string clearException = string.Empty;

                // Tries Clear up to 10 times with no delay between attempts. If every attempt
                // fails, the last message is thrown as a plain Exception.
                while(!isDoneClear && clearAttempts < 10)
                {
                    clearAttempts++;

                    try
                    {
                        Clear(gameFolder, data?.clear);
                        isDoneClear = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "SwitchGame.Unpack");

                        clearException = ex.Message;
                    }
                }

                if (!isDoneClear)
                {
                    throw new Exception(clearException);
                }

                if (reportProgress != null)
                {
                    reportProgress(0, SyriZa.Properties.Resources.Step_ClearEnd);
                }

                System.Threading.Thread.Sleep(1000);

                if (reportProgress != null)
                {
                    reportProgress(0, SyriZa.Properties.Resources.Step_Unpack);
                }

                if (data?.files != null)
                {
                    // With no clear list in the manifest, falls back to the same defaults Clear
                    // used, so the skip list below matches what was actually deleted.
                    if (data?.clear == null)
                    {
                        data.clear = tempFiles;
                    }

                    // Keeps only directory entries, drops the D prefix and lowercases them. For
                    // example, "DUnits" becomes "units", which is later matched as a prefix of
                    // lowercased rpaths.
                    List<string> clear = data
                        ?.clear
                        ?.Where
                        (w => w.StartsWith("D"))
                        ?.Select(s => s.Substring(1).ToLower())
                        ?.ToList();

                    string listVersion = string.IsNullOrWhiteSpace(version) ? data.files.Keys.Select(s => new Version(s)).Max().ToString() : version;
                    List<FileHashData> files = data.files[listVersion];

                    foreach (FileHashData c in files)
                    {
                        try
                        {
                            // Only for latest-version unpacks: skips anything under a cleared
                            // directory, as well as the mod and balance folders, so those are not
                            // written.
                            if (string.IsNullOrWhiteSpace(version))
                            {
                                string rpath = c.rpath.ToLower();

                                if (clear != null && clear.Count(s => rpath.StartsWith(s)) > 0)
                                {
                                    continue;
                                }

                                if (rpath.StartsWith("units") || rpath.StartsWith("scripts") || rpath.StartsWith("war3mod.mpq") || rpath.StartsWith("switcher.w3mod") || rpath.StartsWith("war3.w3mod"))
                                {
                                    continue;
                                }
                            }

                            // Skips manifest paths that are rooted or climb out of the game
                            // folder.
                            if (!IsRelativeInsideFolder(c.rpath))
                            {
                                continue;
                            }

                            string newPath = FileDirectoryFunctions.PathCombine(gameFolder, c.rpath);
                            string directory = FileDirectoryFunctions.GetDirectoryName(newPath);
                            string filename = FileDirectoryFunctions.GetFileName(newPath);

                            if (!FileDirectoryFunctions.DirectoryExists(directory))
                            {
                                FileDirectoryFunctions.CreateDirectory(directory);
                            }

                            // Existing files are deleted and re-extracted, except under
                            // Data\config or Data\indices and for War3.mpq and War3x.mpq, which
                            // are kept if present. Contains here is case-sensitive. Each deletion
                            // adds a 2-second pause.
                            if (FileDirectoryFunctions.FileExists(newPath) && !directory.Contains("Data\\config") && !directory.Contains("Data\\indices") && filename != "War3.mpq" && filename != "War3x.mpq")
                            {
                                FileDirectoryFunctions.FileDelete(newPath);

                                System.Threading.Thread.Sleep(2000);
                            }

                            if (!FileDirectoryFunctions.FileExists(newPath))
                            {
                                // Entries are looked up by the manifest hash rather than by path.
                                // A missing entry or empty read writes nothing.
                                using (Entry entry = mpq.OpenEntry(c.hash))
                                {
                                    using (Data file = entry?.Read())
                                    {
                                        if (file != null)
                                        {
                                            FileDirectoryFunctions.WriteAllBytes(newPath, file?.Read());
                                        }
                                    }
                                };
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one entry is logged and does not stop the remaining
                            // entries.
                            ExceptionFunctions.Catch(ex, "SwitchGame.Unpack");
                        }
                    }
                }
            }

            System.Threading.Thread.Sleep(2000);

            if (reportProgress != null)
            {
                reportProgress(0, SyriZa.Properties.Resources.Step_SwitchGameEnd);
            }
        }

        #endregion Unpack

        #region MPQ

        /// <summary>
        /// Returns the parsed manifest: files maps a version string to its file list, and clear is
        /// a list of paths prefixed with F or D. If the path is empty or missing, both fields stay
        /// as MPQData initialises them. The result of LoadArchive is not checked here.
        /// </summary>
        public MPQData LoadMPQFiles(string mpqPath)
        {
            MPQData ret = new MPQData();

            byte[] data_json = null;
            byte[] data_clear = null;

            if (
               !string.IsNullOrWhiteSpace(mpqPath)
            && FileDirectoryFunctions.FileExists(mpqPath)
            )
            {
                using (Parser mpq2 = new Parser())
                {
                    mpq2.LoadArchive(mpqPath);

                    using (Entry entry2 = mpq2.OpenEntry("36736A531012AFB9764C34ADA0AF2F285D3016FAC0589AD949794203A3D100CE"))
                    {
                        using (Data file2 = entry2?.Read())
                        {
                            if (file2 != null)
                            {
                                data_json = file2?.Read();
                            }
                        }
                    };

                    using (Entry entry2 = mpq2.OpenEntry("36736A531012AFB9764C34ADA0AF20000000000AC0589AD949794203A3D100CE"))
                    {
                        using (Data file2 = entry2?.Read())
                        {
                            if (file2 != null)
                            {
                                data_clear = file2?.Read();
                            }
                        }
                    };
                }

                if (data_json != null)
                {
                    // Both entries are decoded as UTF-8 text before Newtonsoft.Json deserialises
                    // them into the expected shapes.
                    ret.files = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, List<FileHashData>>>(Encoding.UTF8.GetString(data_json));
                }

                if (data_clear != null)
                {
                    ret.clear = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(Encoding.UTF8.GetString(data_clear));
                }
            }

            return ret;
        }

        #endregion MPQ

        #region Clear

        /// <summary>
        /// Default clear list, built as a new list on every get. The first character marks the
        /// kind, F for file or D for directory, and the rest is a path relative to the game folder.
        /// </summary>
        private List<string> tempFiles
        {
            get
            {
                return new List<string>
                {
                    "FWarcraft III.exe"
                    ,"FClientSdk.dll"
                    ,"F.product.db"
                    ,"FMss32.dll"
                    ,"F.build.info"
                    ,"FLauncher.db"
                    ,"Fx86_64\\Warcraft III.exe"
                    ,"Fx86_64\\ClientSdk.dll"
                    ,"Fx86_64\\.product.db"
                    ,"Fx86_64\\Mss32.dll"
                    ,"Fx86_64\\.build.info"
                    ,"Fx86_64\\Launcher.db"
                    ,"Fx86\\Warcraft III.exe"
                    ,"Fx86\\ClientSdk.dll"
                    ,"Fx86\\.product.db"
                    ,"Fx86\\Mss32.dll"
                    ,"Fx86\\.build.info"
                    ,"Fx86\\Launcher.db"
                    ,"Dswitcher.w3mod"
                    ,"Dwar3mod.mpq"
                    ,"DUnits"
                    ,"DScripts"
                    ,"Dwebui"
                    ,"D_balance"
                };
            }
        }

        /// <summary>
        /// Deletes each listed path relative to gameFolder. Items whose first character is neither
        /// D nor F are ignored. Each item needs at least one character, because item[0] is read
        /// unconditionally.
        /// </summary>
        protected void Clear(string gameFolder, List<string> files)
        {
            if (files == null)
            {
                files = tempFiles;
            }

            foreach (string item in files)
            {
                char first = item[0];
                string relative = item.Substring(1);

                if (!IsRelativeInsideFolder(relative))
                {
                    continue;
                }

                string path = FileDirectoryFunctions.PathCombine(gameFolder, relative);

                switch (first)
                {
                    case 'D':
                        if (FileDirectoryFunctions.DirectoryExists(path))
                        {
                            FileDirectoryFunctions.DirectoryDelete(path);
                        }
                        break;

                    case 'F':
                        if (FileDirectoryFunctions.FileExists(path))
                        {
                            FileDirectoryFunctions.FileDelete(path);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rejects null, empty and rooted paths, and any segment that contains ".." and is made up
        /// only of dots and spaces. Examples: "..\\x" and "a/ .. /b" are rejected, while "a..b\\c"
        /// and ".\\c" pass.
        /// </summary>
        private static bool IsRelativeInsideFolder(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath) || System.IO.Path.IsPathRooted(relativePath))
            {
                return false;
            }

            return !relativePath
                .Split('\\', '/')
                .Any(s => s.Contains("..") && s.Trim(' ', '.').Length == 0);
        }

        #endregion Clear
        #region getVer

        public string getVer(string folderPath) {
            var folderPath_s = folderPath;

            if (!string.IsNullOrWhiteSpace(folderPath_s) && FileDirectoryFunctions.DirectoryExists(folderPath_s)) {
                var files = folders
                    ?.Select(ss => parseFileInfo(FileDirectoryFunctions.PathCombine(folderPath_s, ss, "Warcraft III.exe")))
                    ?.Where(w => !string.IsNullOrWhiteSpace(w) && w != "1.0.0.1")
                    ?.ToArray();

                if (files == null || files.Length == 0) {
                    files = folders
                        ?.Select(ss => parseFileInfo(FileDirectoryFunctions.PathCombine(folderPath_s, ss, "War3.exe")))
                        ?.Where(w => !string.IsNullOrWhiteSpace(w))
                        ?.ToArray();
                }

                return files
                    ?.FirstOrDefault();
            }

            return string.Empty;
        }
        #endregion getVer

        #region GetRunPaths

        /// <summary>
        /// Subfolders probed in this order by getVer and GetRunPaths. The empty entry stands for
        /// the folder itself.
        /// </summary>
        private List<string> folders = new List<string> { string.Empty, "x86", "x86_64" };

        protected List<string> GetRunPaths(string folderPath, string ver = null) {
            var files = folders
                ?.Select(ss => FileDirectoryFunctions.PathCombine(folderPath, ss, "Warcraft III.exe"))
                ?.Where(w => (string.IsNullOrWhiteSpace(ver) || parseFileInfo(w) == ver) && parseFileInfo(w) != "1.0.0.1")
                ?.Select(ss => ss)
                ?.Where(w => !string.IsNullOrWhiteSpace(w) && FileDirectoryFunctions.FileExists(w))
                ?.ToList();

            if (files == null || files.Count == 0) {
                files = folders
                    ?.Select(ss => FileDirectoryFunctions.PathCombine(folderPath, ss, "War3.exe"))
                    ?.Where(w => string.IsNullOrWhiteSpace(ver) || parseFileInfo(w) == ver)
                    ?.Select(ss => ss)
                    ?.Where(w => !string.IsNullOrWhiteSpace(w) && FileDirectoryFunctions.FileExists(w))
                    ?.ToList();
            }

            return files;
        }

        protected string parseFileInfo(string path) {
            try {
                if (FileDirectoryFunctions.FileExists(path)) {
                    return System.Diagnostics.FileVersionInfo.GetVersionInfo(path)
                        ?.FileVersion
                        ?.Replace(",", ".")
                        ?.Replace(" ", string.Empty);
                }
            }
            catch (Exception ex) {
                ExceptionFunctions.Catch(ex, "SwitchGame.parseFileInfo");
            }

            return string.Empty;
        }

        #endregion GetRunPaths

        #region abstract

        protected abstract void _Run(string replayPath, bool needWait);
        /// <summary>
        /// Implementations set exePath and cmd. When replace_files is true, they also rewrite the
        /// game files for version, and a null version means latest.
        /// </summary>
        protected abstract void SwitchToVersion(Version version, VersionType vtype, SetReportProgress reportProgress, bool replace_files);
        public abstract string FixMapPath(string path);

        #endregion abstract
    }
}
