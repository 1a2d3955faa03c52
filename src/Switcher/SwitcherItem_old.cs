/*
 * Runs the executable stored in gameFolderPath directly. The quoted replay path is followed by
 * cmd_args_old, and no version switching or unpacking is done.
 */
using System;
using System.Diagnostics;
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;

namespace SyriZa.Switcher
{
    internal class SwitcherItem_old : SwitcherItem_Base
    {
        public SwitcherItem_old() : base(GlobalSettings.Instance.local_Switcher.switcherData_old)
        {
        }

        public override string FixMapPath(string path)
        {
            return path;
        }

        public override bool IsValid_game()
        {
            // gameFolderPath holds the executable file here, not a folder, so both checks test
            // FileExists. It is valid only when that file exists.
            var big = !string.IsNullOrWhiteSpace(settings.gameFolderPath) && settings.gameFolderPath.FileExists();
            var small = settings.gameFolderPath.FileExists();
            return big && small;
        }

        public override bool IsValid_mpq()
        {
            // No MPQ check is made for this switcher item.
            return true;
        }

        protected override void SwitchToVersion(Version version, VersionType vtype, SetReportProgress reportProgress, bool replace_files)
        {
            // The stored executable is used as-is whatever version is requested.
            exePath = settings.gameFolderPath;
            cmd = settings.cmd_args_old;
        }

        protected override void _Run(string replayPath, bool needWait)
        {
            Process.Start(exePath, "\"" + replayPath + "\" " + cmd);
        }
    }
}
