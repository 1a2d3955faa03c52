/*
 * Handles the newest game layout. Validation checks the game folder and its Data subfolder, and
 * matches the archive's size against a remote checksum list, possibly showing a notice that a
 * newer archive exists. SwitchToVersion optionally unpacks the archive and moves the chosen
 * balance mod's units and scripts files into the game folder, then picks the executable and
 * arguments that _Run later launches with the replay.
 */
using SyriZa.Model.DB;
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Notification;
using SyriZa.Settings.Global;
using SyriZa.Settings.Switcher;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Switcher
{
    class SwitcherItem_current : SwitcherItem_Base
    {
        #region IsValid

        /// <summary>
        /// Takes the globally stored switcher settings. The base constructor substitutes defaults
        /// if these are null.
        /// </summary>
        public SwitcherItem_current() : base(GlobalSettings.Instance.local_Switcher.switcherData) { }

        /// <summary>
        /// Requires both the configured game folder and its Data subfolder to exist.
        /// </summary>
        public override bool IsValid_game()
        {
            bool p_game_p = !string.IsNullOrWhiteSpace(settings.gameFolderPath) && FileDirectoryFunctions.DirectoryExists(settings.gameFolderPath);
            bool p_game_d = FileDirectoryFunctions.DirectoryExists(FileDirectoryFunctions.PathCombine(settings.gameFolderPath, "Data"));

            return p_game_p && p_game_d;
        }

        /// <summary>
        /// The stored checksum is compared with the archive's file size. For example, with entries
        /// {id 1, size 100} and {id 2, size 200}, a 100-byte file matches id 1, which triggers the
        /// newer-archive notice and passes. A 150-byte file matches nothing and fails. An empty
        /// list passes any existing file.
        /// </summary>
        public override bool IsValid_mpq()
        {
            if (settings.checksum == null)
            {
                // Fetched lazily once and cached in settings. It falls back to an empty list when
                // no remote database is available.
                settings.checksum = GlobalSettings.Instance.db_Remote_Common?.GetSwitcherData(DataBase_Remote_Common.MPQType.mpq_curr) ?? new List<ToolSettings_Switcher.CheckSumData>();
            }

            bool p_mpq_checksum = false;

            if (!string.IsNullOrWhiteSpace(settings.mpqPath))
            {
                long s_size = FileDirectoryFunctions.FileSize(settings.mpqPath);

                if (settings.checksum == null)
                {
                    p_mpq_checksum = true;
                }
                else
                {
                    ToolSettings_Switcher.CheckSumData un = settings.checksum?.Find(w => w != null && w.checksum == s_size);

                    int? max1 = un?.id;
                    int? max2 = settings.checksum?.Where(w => w != null)?.Max(m => m?.id);

                    if (max1 < max2 && max1 != null && max2 != null)
                    {
                        GlobalSettings.Instance.modules?.notification?.Notify(new NotificationItem(NotificationItem.NotificationType.info, SyriZa.Properties.Resources.switcher_132_current + ": " + SyriZa.Properties.Resources.switcher_newMPQ, NotificationItem.DisplayMode.both));
                    }

                    p_mpq_checksum = settings.checksum?.Count == 0 || un != null;
                }
            }

            bool p_mpq_p = !string.IsNullOrWhiteSpace(settings.mpqPath) && FileDirectoryFunctions.FileExists(settings.mpqPath);

            return p_mpq_p & p_mpq_checksum;
        }

        #endregion IsValid

        #region Switch

        protected override void SwitchToVersion(Version version, VersionType vtype, SetReportProgress reportProgress, bool replace_files)
        {
            if (replace_files)
            {
                // A null version makes Unpack take the newest manifest entry and leave the units,
                // scripts and mod folders untouched, which the balance move below then fills.
                Unpack(settings.gameFolderPath, settings.mpqPath, version?.ToString(), reportProgress);

                string file = null;

                switch (vtype)
                {
                    case VersionType.Custom_V0: file = "custom_v0.w3mod"; break;
                    case VersionType.Custom_V1: file = "custom_v1.w3mod"; break;
                    case VersionType.Melee_V0: file = "melee_v0.w3mod"; break;
                    case VersionType.Melee_V1: file = "melee_v1.w3mod"; break;
                }

                if (!string.IsNullOrWhiteSpace(file))
                {
                    // Only top-level files of the chosen mod's units and scripts subfolders are
                    // moved into the same-named folders under the game root. VersionType None or
                    // REPLAY moves nothing.
                    string path1 = FileDirectoryFunctions.PathCombine(settings.gameFolderPath, "switcher.w3mod", "_balance", file);

                    string[] folders = new string[] { "units", "scripts" };

                    foreach (string folder in folders)
                    {
                        string path2 = FileDirectoryFunctions.PathCombine(path1, folder);

                        if (FileDirectoryFunctions.DirectoryExists(path2))
                        {
                            string[] files = FileDirectoryFunctions.GetFiles(path2, Delimon.Win32.IO.SearchOption.TopDirectoryOnly);

                            if (files != null)
                            {
                                foreach (string file_path in files)
                                {
                                    FileDirectoryFunctions.FileMove(file_path, FileDirectoryFunctions.PathCombine(settings.gameFolderPath, folder, FileDirectoryFunctions.GetFileName(file_path)));
                                }
                            }
                        }
                    }
                }
            }

            // Picks the first executable whose file version equals version, or any executable when
            // version is null. If none is found, exePath stays null and Run does nothing.
            exePath = GetRunPaths(settings.gameFolderPath, version?.ToString())?.FirstOrDefault();
            cmd = settings.cmd_args_old;
        }

        protected override void _Run(string replayPath, bool needWait)
        {
            // Arguments are the configured cmd followed by the launch and load-file switches with
            // the replay path quoted. A null cmd concatenates as empty. Blocks until the game
            // exits only when needWait is true.
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(exePath, cmd + " -launch -loadfile \"" + replayPath + "\"");

            if (needWait)
            {
                proc.WaitForExit();
            }
        }

        #endregion Switch

        #region FixMapPath

        /// <summary>
        /// This layout needs no map path rewriting, so the path is returned unchanged.
        /// </summary>
        public override string FixMapPath(string path)
        {
            return path;
        }

        #endregion FixMapPath
    }
}
