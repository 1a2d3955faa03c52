/*
 * Validates a game folder and an archive file for a two-version install, then switches version and
 * launches replays. IsValid_mpq checks the archive by comparing its byte size with a checksum list
 * that is loaded once and cached in settings. SwitchToVersion may unpack files, then stores
 * exePath and cmd. _Run reads both fields, so SwitchToVersion has to run before it.
 */
using SyriZa.Model.DB;
using SyriZa.Model.Helpers;
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace SyriZa.Switcher
{
    public class MPQData
    {
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FileHashData>> files;
        public System.Collections.Generic.List<string> clear;
    }

    /// <summary>
    /// Represents a box with 2 versions 1.29 and 1.31 and handles switching between them
    /// </summary>
    internal class SwitcherItem_129_131 : SwitcherItem_Base
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitcherItem_129_131"/> class.
        /// </summary>
        public SwitcherItem_129_131() : base(Settings.Global.GlobalSettings.Instance.local_Switcher.switcherData_131) { }
        /// <summary>
        /// Check if game folder is valid
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsValid_game()
        {
            // The folder counts as a game folder only when the path is non-blank, the folder
            // exists and it has a "Data" subfolder.
            bool b_game = !string.IsNullOrWhiteSpace(settings.gameFolderPath) && FileDirectoryFunctions.DirectoryExists(settings.gameFolderPath);
            bool b_data = FileDirectoryFunctions.DirectoryExists(FileDirectoryFunctions.PathCombine(settings.gameFolderPath, "Data"));
            return b_game && b_data;
        }
        /// <summary>
        /// Check if mpq folder is valid
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsValid_mpq()
        {
            if (settings.checksum == null)
            {
                // The list is loaded once and cached in settings. When the remote database is
                // absent, an empty list is cached instead.
                settings.checksum = Settings.Global.GlobalSettings.Instance.db_Remote_Common?.GetSwitcherData(DataBase_Remote_Common.MPQType.mpq_131) ?? new System.Collections.Generic.List<Settings.Switcher.ToolSettings_Switcher.CheckSumData>();
            }
            bool checksum_isValid = false;
            if (!string.IsNullOrWhiteSpace(settings.mpqPath))
            {
                long size = FileDirectoryFunctions.FileSize(settings.mpqPath);
                if (settings.checksum == null)
                {
                    checksum_isValid = true;
                }
                else
                {
                    // The stored checksum is compared with the file length in bytes, not with a
                    // hash of the file's contents.
                    Settings.Switcher.ToolSettings_Switcher.CheckSumData data = settings.checksum.Find((w) => { return w.checksum == size; });
                    int? i = data?.id;
                    // Example: the list has ids 1, 2 and 3, and the file matches id 2. Since 2 <
                    // 3, the user is told a newer archive exists. With no match, i is null, the
                    // lifted comparison is false, and no notice is shown.
                    if (settings.checksum.Count > 0 && i < settings.checksum.Max(m => m.id))
                    {
                        Settings.Global.GlobalSettings.Instance.modules?.notification?.Notify(new Modules.Module_Notification.NotificationItem(Modules.Module_Notification.NotificationItem.NotificationType.info, $"{Properties.Resources.switcher_129_131}: {Properties.Resources.switcher_newMPQ}", Modules.Module_Notification.NotificationItem.DisplayMode.both));
                    }
                    // An empty list accepts any file, while a non-empty list requires a size
                    // match.
                    checksum_isValid = settings.checksum.Count == 0 || data != null;
                }
            }
            return (!string.IsNullOrWhiteSpace(settings.mpqPath) && FileDirectoryFunctions.FileExists(settings.mpqPath)) && checksum_isValid;
        }

        /// <summary>
        /// Switches to the specified version.
        /// </summary>
        /// <param name="version">The version.</param>
        protected override void SwitchToVersion(Version version, VersionType vtype, SetReportProgress reportProgress, bool replace_files)
        {
            if (replace_files)
            {
                // Unpacking happens only when replace_files is set. Otherwise only the executable
                // and arguments are chosen.
                Unpack(settings.gameFolderPath, settings.mpqPath, version?.ToString(), reportProgress);
            }
            exePath = GetRunPaths(settings.gameFolderPath, version?.ToString())?.FirstOrDefault();
            // A null version selects the new arguments. Versions up to and including 1.30.4.11274
            // use the old ones, so 1.29.2 gets old and 1.31.1 gets new.
            cmd = version == null ? settings.cmd_args_new : version <= v1304 ? settings.cmd_args_old : settings.cmd_args_new;
        }

        private Version v1304 = new Version("1.30.4.11274");
        private Version v1300 = new Version("1.30.0.9900");
        /// <summary>
        /// Launches specified replay.
        /// </summary>
        /// <param name="replayPath">The replay path.</param>
        /// <param name="needWait">Need wait to end process.</param>
        protected override void _Run(string replayPath, bool needWait)
        {
            // The version is read from the executable chosen by SwitchToVersion, not taken from
            // the requested version.
            string version = parseFileInfo(exePath);
            Version v = string.IsNullOrWhiteSpace(version) ? null : new Version(version);
            if (v < v1300)
            {
                // Below 1.30.0.9900, the path's UTF-8 bytes are reread in the system default code
                // page before being passed.
                replayPath = Encoding.Default.GetString(Encoding.UTF8.GetBytes(replayPath));
            }
            Process process = Process.Start(exePath, cmd + " -loadfile \"" + replayPath + "\"");
            if (needWait)
            {
                // Without needWait, the method returns as soon as the process has started.
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Fix map path.
        /// </summary>
        public override string FixMapPath(string path) { return path; }
    }
}
