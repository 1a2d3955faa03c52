/*
 * Launches replays through War3Proxy.exe in a game folder. IsValid_game requires the folder and
 * the proxy. IsValid_mpq requires an MPQ whose file size matches a checksum entry. SwitchToVersion
 * can unpack that MPQ, then sets exePath and cmd. _Run and FixMapPath both read exePath, so they
 * depend on SwitchToVersion having run first. _Run starts the game, holds its threads suspended
 * while the proxy is started with the plugin DLL path, then resumes them. FixMapPath copies
 * temp-folder maps into the game's Maps folder for 1.27 and 1.28 executables.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Delimon.Win32.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SyriZa.Model.DB;
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;
using SyriZa.Settings.Switcher;

namespace SyriZa.Switcher
{
    internal class SwitcherItem_Netease : SwitcherItem_Base
    {
        public SwitcherItem_Netease() : base(GlobalSettings.Instance.local_Switcher.switcherData_netease)
        {
        }

        public override bool IsValid_game()
        {
            // The folder must be non-blank and exist; a missing folder returns false without any
            // notification.
            var nRet = !string.IsNullOrWhiteSpace(settings.gameFolderPath) && settings.gameFolderPath.DirectoryExists();

            // An existing folder without War3Proxy.exe shows an error notification, both as a
            // popup and in the list, and fails validation.
            if (nRet && !settings.gameFolderPath.PathCombine("War3Proxy.exe").FileExists())
            {
                GlobalSettings.Instance.modules.notification.Notify(new Modules.Module_Notification.NotificationItem(Modules.Module_Notification.NotificationItem.NotificationType.error, Properties.Resources.switcher_netease_noproxy_error, Modules.Module_Notification.NotificationItem.DisplayMode.both));
                return false; //PLUGIN NOT FOUND
            }

            return nRet;
        }

        public override bool IsValid_mpq()
        {
            // The checksum list is loaded only once, from the remote database. If that database
            // object is null or returns null, an empty list is stored, and an empty list accepts
            // any MPQ below.
            if (settings.checksum == null)
            {
                settings.checksum = GlobalSettings.Instance.db_Remote_Common?.GetSwitcherData(DataBase_Remote_Common.MPQType.mpq_ne) ?? new List<ToolSettings_Switcher.CheckSumData>();
            }

            var checksumIsValid = false;

            if (!string.IsNullOrWhiteSpace(settings.mpqPath))
            {
                // The file size in bytes is what gets compared against each entry's checksum
                // field. Find returns the first entry with an equal value.
                var size = settings.mpqPath.FileSize();
                var checksum = settings.checksum.Find(w => w.checksum == size);

                // A match whose id is below the highest id means a newer MPQ is listed. This only
                // raises an info notification and does not fail validation. Example: entries with
                // ids 1 and 2, file size equal to entry 1's checksum, so the user is notified and
                // the file is still valid.
                if (checksum != null && checksum.id < settings.checksum.Max(m => m.id))
                {
                    GlobalSettings.Instance.modules.notification.Notify(new Modules.Module_Notification.NotificationItem(Modules.Module_Notification.NotificationItem.NotificationType.info, Properties.Resources.switcher_Netease + ": " + Properties.Resources.switcher_newMPQ, Modules.Module_Notification.NotificationItem.DisplayMode.both));
                }

                // Valid when the list is empty, when the size matched an entry, or when any entry
                // has checksum 0, which accepts every size.
                checksumIsValid = settings.checksum.Count == 0 || checksum != null || settings.checksum.Count(c => c.checksum == 0) > 0;
            }

            // A blank mpqPath returns false even if the checksum logic was skipped.
            return !string.IsNullOrWhiteSpace(settings.mpqPath) && settings.mpqPath.FileExists() && checksumIsValid;
        }

        protected override void SwitchToVersion(System.Version version, VersionType vtype, SetReportProgress reportProgress, bool replace_files)
        {
            if (replace_files)
            {
                // Unpacking happens only when replace_files is set. A null version passes a null
                // version string.
                Unpack(settings.gameFolderPath, settings.mpqPath, version?.ToString(), reportProgress);
            }

            // For 1.29.1.9160 the run paths are looked up under 1.29.2.9231 instead. The first
            // path found becomes exePath, or null if none is returned.
            exePath = GetRunPaths(settings.gameFolderPath, version?.ToString() == "1.29.1.9160" ? "1.29.2.9231" : version?.ToString())?.FirstOrDefault();
            cmd = settings.cmd_args_old;
        }

        protected override void _Run(string replayPath, bool needWait)
        {
            // For executables whose file version starts with 1.29, the replay path's UTF-8 bytes
            // are reinterpreted in the system default code page. Other versions get the path
            // unchanged.
            if (parseFileInfo(exePath).StartsWith("1.29"))
                replayPath = Encoding.Default.GetString(Encoding.UTF8.GetBytes(replayPath));

            var proxyPath = exePath.GetDirectoryName().PathCombine("War3Proxy.exe");
            var pluginPath = exePath.GetDirectoryName().PathCombine("dz_w3_plugin.dll");
            var args = " -loadfile \"" + replayPath + "\"";

            // The game is suspended as soon as Process.Start returns, so the proxy below is
            // started while the game's threads are held.
            var proccess = Process.Start(exePath, args);
            SuspendProcess(proccess);

            // The proxy gets the quoted plugin DLL path and is not waited on; the game is resumed
            // right after it is started.
            Process.Start(proxyPath, " \"" + pluginPath + "\"");
            ResumeProcess(proccess);
            // Only the game process is awaited, never the proxy.
            if (needWait)
                proccess.WaitForExit();
        }

        /// <summary>
        /// kernel32 thread functions, used by SuspendProcess and ResumeProcess to suspend and
        /// resume the game's threads one handle at a time.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern System.IntPtr OpenThread(ThreadAccess dwDesiredAccess, bool bInheritHandle, uint dwThreadId);
        [DllImport("kernel32.dll")]
        private static extern uint SuspendThread(System.IntPtr hThread);
        [DllImport("kernel32.dll")]
        private static extern int ResumeThread(System.IntPtr hThread);
        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool CloseHandle([In] System.IntPtr handle);

        /// <summary>
        /// Win32 thread access right flags; only SUSPEND_RESUME is requested in this class.
        /// </summary>
        [System.Flags]
        public enum ThreadAccess : int
        {
            TERMINATE = (0x0001),
            SUSPEND_RESUME = (0x0002),
            GET_CONTEXT = (0x0008),
            SET_CONTEXT = (0x0010),
            SET_INFORMATION = (0x0020),
            QUERY_INFORMATION = (0x0040),
            SET_THREAD_TOKEN = (0x0080),
            IMPERSONATE = (0x0100),
            DIRECT_IMPERSONATION = (0x0200)
        }

        private static void SuspendProcess(Process process)
        {
            // Threads whose handle cannot be opened are skipped. Each opened handle is closed
            // after a single SuspendThread call.
            foreach (ProcessThread t in process.Threads)
            {
                System.IntPtr pOpenThread = OpenThread(ThreadAccess.SUSPEND_RESUME, false, (uint)t.Id);
                if (pOpenThread == System.IntPtr.Zero)
                    continue;

                SuspendThread(pOpenThread);

                CloseHandle(pOpenThread);
            }
        }

        private static void ResumeProcess(Process process)
        {

            // A process with an empty name is left untouched.
            if (process.ProcessName == string.Empty)
                return;

            foreach (ProcessThread t in process.Threads)
            {
                System.IntPtr pOpenThread = OpenThread(ThreadAccess.SUSPEND_RESUME, false, (uint)t.Id);
                if (pOpenThread == System.IntPtr.Zero)
                    continue;

                int suspendCount = 0;
                // ResumeThread returns the suspend count from before the call, so the loop runs
                // until the thread is running (0) or the call fails (-1). Example: a count of 2
                // returns 2, then 1, then 0, taking three calls.
                do
                {
                    suspendCount = ResumeThread(pOpenThread);
                } while (suspendCount > 0);

                CloseHandle(pOpenThread);
            }
        }

        public override string FixMapPath(string path)
        {
            // Only maps under the global temp folder are relocated, and only after SwitchToVersion
            // has set exePath.
            if (!string.IsNullOrWhiteSpace(exePath) && path.StartsWith(GlobalSettings.tempFolderPath))
            {
                var fv = parseFileInfo(exePath);
                //to work correctly on Netease remake (1.27 to 1.28)
                if (fv.Contains("1.27") || fv.Contains("1.28"))
                {
                    // The SymeRa_Temp folder is created if needed and emptied on every call, so
                    // only the latest copy remains. Files that fail to delete are logged through
                    // Catch and skipped.
                    var temp_path = settings.gameFolderPath.PathCombine("Maps", "SymeRa_Temp");
                    if (!temp_path.DirectoryExists())
                        temp_path.CreateDirectory();

                    foreach (var file in FileDirectoryFunctions.GetFiles(temp_path, SearchOption.TopDirectoryOnly))
                    {
                        try
                        {
                            file.FileDelete();
                        }
                        catch (System.Exception ee)
                        {
                            ee.Catch("FixMapPath");
                        }
                    }

                    // The copy is named from the first five characters of the map file name plus
                    // .tmp. Example: abcdefgh.w3x becomes Maps\SymeRa_Temp\abcde.tmp under the
                    // game folder.
                    var tp = temp_path.PathCombine(path.GetFileName().Substring(0, 5) + ".tmp");
                    path.FileCopy(tp);
                    // The game folder prefix is removed and the rest cleaned by clearMapPath.
                    // Substring(1) then drops its first character, giving a path relative to the
                    // game folder.
                    return tp.Replace(settings.gameFolderPath, string.Empty).clearMapPath().Substring(1);
                }
            }
            return path;
        }
    }
}
