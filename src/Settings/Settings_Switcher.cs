/*
 * Holds saved game-switcher configuration: Settings_Switcher keeps four ToolSettings_Switcher
 * records, each with a game folder, an MPQ path and two command-argument strings, and
 * Settings_Base stores it under "settings_switcher".
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Settings.Tool;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SyriZa.Settings.Switcher
{
    public class ToolSettings_Switcher
    {
        [JsonProperty]
        public string gameFolderPath { get; set; }
        [JsonProperty]
        public string mpqPath { get; set; }
        [JsonProperty]
        public string cmd_args_old { get; set; }
        [JsonProperty]
        public string cmd_args_new { get; set; }
        /// <summary>
        /// Never written to JSON; with no constructor here, it is null on each new or loaded record
        /// until code assigns it.
        /// </summary>
        [JsonIgnore]
        public List<CheckSumData> checksum { get; set; }
        public class CheckSumData
        {
            public int id { get; set; }
            public long checksum { get; set; }
            public DateTime dt { get; set; }
        }
    }

    [Serializable]
    public sealed class Settings_Switcher : Settings_Base
    {
        [JsonIgnore]
        public override string settings_filename => "settings_switcher";
        public ToolSettings_Switcher switcherData_old { get; set; }
        public ToolSettings_Switcher switcherData_131 { get; set; }
        public ToolSettings_Switcher switcherData { get; set; }
        public ToolSettings_Switcher switcherData_netease { get; set; }
        /// <summary>
        /// All four records are created here so none is null on a fresh object; a loaded file can
        /// still replace them.
        /// </summary>
        public Settings_Switcher() : base()
        {
            this.switcherData_old = new ToolSettings_Switcher();
            this.switcherData_131 = new ToolSettings_Switcher();
            this.switcherData = new ToolSettings_Switcher();
            this.switcherData_netease = new ToolSettings_Switcher();
        }
    }
}
