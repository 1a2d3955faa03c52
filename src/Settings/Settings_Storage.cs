/*
 * Gives map storage and replay storage their own saved folder lists, kept under the separate store
 * names "mstorage" and "rstorage" and loaded and saved by Settings_Base.
 */
using SyriZa.Settings.Tool;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SyriZa.Settings
{
    public abstract class Settings_Storage : Settings_Base
    {
        public List<ToolSettings_FolderInfo> folders { get; set; }
        public Settings_Storage() : base()
        {
            // A fresh instance starts with an empty list.
            this.folders = new List<ToolSettings_FolderInfo>();
        }
    }

    internal sealed class Settings_MapStorage : Settings_Storage
    {
        [JsonIgnore]
        public override string settings_filename => "mstorage";
    }

    internal sealed class Settings_ReplayStorage : Settings_Storage
    {
        [JsonIgnore]
        public override string settings_filename => "rstorage";
    }
}
