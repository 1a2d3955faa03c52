/*
 * Defines the data kept in the main "settings" store and the smaller records nested in it: window
 * layout, source checkboxes, profile and rename options, search history, analytics templates and
 * folders. ToolSettings is loaded through Settings_Base. Its constructor creates each nested
 * object and collection, so a fresh instance has none of them null. Fields marked JsonIgnore hold
 * runtime state, such as UI callbacks, that is never written to disk. TS_SearchData.Create turns a
 * set of found items into a saved search entry, and SiteFilter exposes lists that read as empty
 * rather than null.
 */
using SyriZa.Model.Views.MainTabs.TabProfile;
using SyriZa.Model.Helpers;
using SyriZa.Model.FileOrFolder;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Windows;
using SyriZa.Modules.Module_Provider.Providers.ThirdParty;
using System.Linq;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data;
using SyriZa.Settings.Tool;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site;

namespace SyriZa.Settings.Tool
{
    public class ToolSettings_aTemplate
    {
        /// <summary>
        /// Each new template gets a fresh id from GetGuid; a loaded template takes the id stored in
        /// its JSON instead.
        /// </summary>
        public string id { get; set; } = FileDirectoryFunctions.GetGuid();
        public string name { get; set; } = "New Template";
        public bool locked { get; set; } = false;
        public bool template_on { get; set; }
        /// <summary>
        /// param and data start empty, so a template built in code can be appended to at once.
        /// </summary>
        public List<EParamsType> param { get; set; } = new List<EParamsType>();
        public EVSType vs_left { get; set; }
        public EVSType vs_right { get; set; }
        public List<EDataType> data { get; set; } = new List<EDataType>();
    }

    public class ToolSettings_FolderInfo
    {
        public string path { get; set; }
        /// <summary>
        /// The hash comes from path alone, so two entries with the same path hash alike; a null
        /// path makes this throw a NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return this.path.GetHashCode();
        }
    }
    public class ToolSettings_Integration
    {
        public string gameFolderPath { get; set; }
        public bool isLastReplayNotify { get; set; }
        public string lastreplayFolderPath { get; set; }
    }
    public class ToolSettings_Analytics
    {
        /// <summary>
        /// Both lists start empty.
        /// </summary>
        public List<ToolSettings_FolderInfo> folders { get; set; } = new List<ToolSettings_FolderInfo>();

        public List<MapData> maps { get; set; } = new List<MapData>();
    }

    public class ToolSettings_UIControl
    {
        /// <summary>
        /// These hooks are fields marked JsonIgnore, so they are never saved; after a load they
        /// stay unset until UI code assigns them.
        /// </summary>
        [JsonIgnore]
        internal SetMainTabItem selectMainTab;
        [JsonIgnore]
        internal SetProgressLoad setLoadingScreen;
        [JsonIgnore]
        internal ShowReplayFileInfo showReplayFileInfo;
        [JsonIgnore]
        internal ShowReplaySiteInfo showReplaySiteInfo;
        [JsonIgnore]
        internal SetGuid clearReplayInfoTabs;
        [JsonIgnore]
        public SetString parseAndShowReplayDataInTab;
        [JsonIgnore]
        internal SetObject setSettingsWarnIcon;
        [JsonIgnore]
        internal DoSmth highlightAssociationBlock;
    }

    public class ToolSettings_RenameTemplate
    {
        public List<string> custom_file_tags { get; set; }
        public List<string> custom_player_tags { get; set; }
        public int maxPlayersCount { get; set; }
        public List<TagItem> selected_file_tags { get; set; }
        public List<TagItem> selected_player_tags { get; set; }
        public class TagItem
        {
            public bool custom { get; set; }
            public string name { get; set; }
        }
        public string allySeparator { get; set; }
        public string enemySeparator { get; set; }
        public string examplePath { get; set; }
        public string folderPath { get; set; }
        public string folderPath_lastReplay { get; set; }
        public string folderPath_lastReplay_new { get; set; }
        public bool lastReplay_autoRename { get; set; }

        /// <summary>
        /// Defaults are a maxPlayersCount of 4, allies joined by "_" and opposing sides by "_VS_",
        /// and empty tag lists. The folder paths get no default, so they start null, and
        /// lastReplay_autoRename starts false.
        /// </summary>
        public ToolSettings_RenameTemplate()
        {
            this.maxPlayersCount = 4;
            this.allySeparator = "_";
            this.enemySeparator = "_VS_";
            this.custom_file_tags = new List<string>();
            this.custom_player_tags = new List<string>();
            this.selected_file_tags = new List<TagItem>();
            this.selected_player_tags = new List<TagItem>();
        }
    }
    
    public class ToolSettings_SearchTab
    {
        public string folder { get; set; }
    }

    public class ProfileData
    {
        public string accounts { get; set; }
        public string folderPath { get; set; }
        public string exclude_players_PS { get; set; }
        public string exclude_players_SS { get; set; }
        /// <summary>
        /// ProfileData has no constructor, so mapFilter and every string start null on a new
        /// instance.
        /// </summary>
        public List<MapData> mapFilter { get; set; }
    }

    public class TS_SearchData
    {
        public Guid guid { get; set; }
        public string Name { get; set; }
        public string sourceType { get; set; }
        public string search_params { get; set; }
        public List<TS_SD_ReplayItem> listReplays { get; set; }
        /// <summary>
        /// Private, so code outside the class builds entries only through Create.
        /// </summary>
        private TS_SearchData()
        {

        }
        /// <summary>
        /// Returns null when items is null or empty, so callers must check before storing. Count()
        /// walks the sequence once and Select walks it again, so items must be re-enumerable with
        /// stable contents.
        /// </summary>
        public static TS_SearchData Create(IEnumerable<Item_Base> items, string title, SearchItem.SourceType sourceType, string search_params)
        {
            if (items != null && items.Count() > 0)
            {
                // The name is the current time from Converters.DateTimeToString with false, a
                // space, then title, and sourceType is kept as the enum's name. Local files record
                // their extension. Remote files set isFromSite and carry the parsed-data and page
                // paths. Items of any other kind leave those values null or false.
                return new TS_SearchData()
                {
                    guid = Guid.NewGuid(),
                    Name = Converters.DateTimeToString(DateTime.Now, false) + " " + title,
                    sourceType = sourceType.ToString(),
                    search_params = search_params,
                    listReplays = items.Select(s => new TS_SD_ReplayItem()
                    {
                        fileExt = s is Model.FileOrFolder.Item_File_Local s_file ? s_file.fileExt.ToString() : null,
                        isFromSite= s is Model.FileOrFolder.Item_File_Remote,
                        name = s.fileName,
                        path = s.filePath,
                        path_data = (s as Model.FileOrFolder.Item_File_Remote)?.parsedDataPath,
                        path_data_sub = (s as Model.FileOrFolder.Item_File_Remote)?.parsedDataPathSub,
                        pagePath = (s as Model.FileOrFolder.Item_File_Remote)?.pagePath,
                        path_relative = s.filePath_relative
                    }).ToList()
                };
            }
            return null;
        }
    }

    /// <summary>
    /// Holds only strings and a flag copied from an Item_Base by TS_SearchData.Create, so it
    /// serializes without the item objects.
    /// </summary>
    public class TS_SD_ReplayItem
    {
        public string name { get; set; }
        public string path { get; set; }
        public string path_relative { get; set; }
        public string path_data { get; set; }
        public string path_data_sub { get; set; }
        public string pagePath { get; set; }
        public bool isFromSite { get; set; }
        public string fileExt { get; set; }

    }

    /// <summary>
    /// Seventeen filter lists share one lazy pattern: a getter that finds null stores and returns a
    /// new empty List. Readers therefore never get null, even after a null assignment or a JSON
    /// file that omits the list.
    /// </summary>
    public class SiteFilter
    {
        private IEnumerable<idname> _versions;
        private IEnumerable<idname> _servers;
        private IEnumerable<idname> _creators;
        private IEnumerable<idname> _game_types;
        private IEnumerable<idname> _races;
        private IEnumerable<idname> _teams;
        private IEnumerable<idname> _heroes;
        private IEnumerable<idname> _skills;
        private IEnumerable<idname> _categories;
        private IEnumerable<idname> _tags;
        private IEnumerable<idname> _maps;
        private IEnumerable<idname> _events;
        private IEnumerable<idname> _uploaders;
        private IEnumerable<idname> _names;
        private IEnumerable<idname> _herolvls;
        private IEnumerable<idname> _heroslots;
        private IEnumerable<idname> _units;

        public IEnumerable<idname> versions
        {
            get
            {
                // The get writes the new list back, so reading a property changes the object;
                // after a set, get returns the assigned sequence itself, which may not be a List.
                if (_versions == null)
                {
                    _versions = new List<idname>();
                }
                return this._versions;
            }
            set
            {
                // Null is accepted here; the next get replaces it with an empty list.
                this._versions = value;
            }
        }
        public IEnumerable<idname> servers
        {
            get
            {
                if (_servers == null)
                {
                    _servers = new List<idname>();
                }
                return this._servers;
            }
            set
            {
                this._servers = value;
            }
        }
        public IEnumerable<idname> creators
        {
            get
            {
                if (_creators == null)
                {
                    _creators = new List<idname>();
                }
                return this._creators;
            }
            set
            {
                this._creators = value;
            }
        }
        public IEnumerable<idname> game_types
        {
            get
            {
                if (_game_types == null)
                {
                    _game_types = new List<idname>();
                }
                return this._game_types;
            }
            set
            {
                this._game_types = value;
            }
        }
        public IEnumerable<idname> races
        {
            get
            {
                if (_races == null)
                {
                    _races = new List<idname>();
                }
                return this._races;
            }
            set
            {
                this._races = value;
            }
        }
        public IEnumerable<idname> teams
        {
            get
            {
                if (_teams == null)
                {
                    _teams = new List<idname>();
                }
                return this._teams;
            }
            set
            {
                this._teams = value;
            }
        }
        public IEnumerable<idname> heroes
        {
            get
            {
                if (_heroes == null)
                {
                    _heroes = new List<idname>();
                }
                return this._heroes;
            }
            set
            {
                this._heroes = value;
            }
        }
        public IEnumerable<idname> skills
        {
            get
            {
                if (_skills == null)
                {
                    _skills = new List<idname>();
                }
                return this._skills;
            }
            set
            {
                this._skills = value;
            }
        }
        public IEnumerable<idname> categories
        {
            get
            {
                if (_categories == null)
                {
                    _categories = new List<idname>();
                }
                return this._categories;
            }
            set
            {
                this._categories = value;
            }
        }
        public IEnumerable<idname> tags
        {
            get
            {
                if (_tags == null)
                {
                    _tags = new List<idname>();
                }
                return this._tags;
            }
            set
            {
                this._tags = value;
            }
        }
        /// <summary>
        /// As with the other lists, an assignment stores the given reference without copying, so
        /// later changes to the passed collection show through.
        /// </summary>
        public IEnumerable<idname> maps
        {
            get
            {
                if (_maps == null)
                {
                    _maps = new List<idname>();
                }
                return this._maps;
            }
            set
            {
                this._maps = value;
            }
        }
        public IEnumerable<idname> events
        {
            get
            {
                if (_events == null)
                {
                    _events = new List<idname>();
                }
                return this._events;
            }
            set
            {
                this._events = value;
            }
        }
        public IEnumerable<idname> uploaders
        {
            get
            {
                if (_uploaders == null)
                {
                    _uploaders = new List<idname>();
                }
                return this._uploaders;
            }
            set
            {
                this._uploaders = value;
            }
        }
        public IEnumerable<idname> names
        {
            get
            {
                if (_names == null)
                {
                    _names = new List<idname>();
                }
                return this._names;
            }
            set
            {
                this._names = value;
            }
        }
        public IEnumerable<idname> herolvls
        {
            get
            {
                if (_herolvls == null)
                {
                    _herolvls = new List<idname>();
                }
                return this._herolvls;
            }
            set
            {
                this._herolvls = value;
            }
        }
        public IEnumerable<idname> heroslots
        {
            get
            {
                if (_heroslots == null)
                {
                    _heroslots = new List<idname>();
                }
                return this._heroslots;
            }
            set
            {
                this._heroslots = value;
            }
        }
        public IEnumerable<idname> units
        {
            get
            {
                if (_units == null)
                {
                    _units = new List<idname>();
                }
                return this._units;
            }
            set
            {
                this._units = value;
            }
        }
        
        /// <summary>
        /// Private and marked JsonConstructor, so Json.NET can build a SiteFilter while code
        /// outside the class cannot create one directly; nothing is set here, which leaves every
        /// list to the lazy getters.
        /// </summary>
        [JsonConstructor]
        private SiteFilter() { }
    }

    /// <summary>
    /// Stored under "settings", the same name LoadFromSave tries as its second choice for every
    /// Settings_Base subclass, so a subclass with no entry of its own is tried against this one.
    /// </summary>
    [Serializable]
    sealed class ToolSettings : Settings_Base
    {
        /// <summary>
        /// Runtime-only; Json.NET runs the constructor before filling properties, so a loaded
        /// ToolSettings keeps the fresh UIControl created there.
        /// </summary>
        [JsonIgnore]
        internal ToolSettings_UIControl uiControl;
        [JsonIgnore]
        public override string settings_filename => "settings";
        /// <summary>
        /// closing and selectedTiming are runtime flags, never saved, and start false and 0 after
        /// each load.
        /// </summary>
        [JsonIgnore]
        public bool closing;
        [JsonIgnore]
        public int selectedTiming;

        #region settings
        //save
        public double windowWidth { get; set; }
        public double windowHeight { get; set; }
        /// <summary>
        /// part1_1 defaults to 200, while windowWidth and windowHeight default to 0 when no saved
        /// value exists.
        /// </summary>
        public double part1_1 { get; set; } = 200;
        public bool tray_on { get; set; }
        public bool run_in_game { get; set; }
        public bool hide_panel { get; set; }
        public bool hide_sub_panel { get; set; }
        public ProfileData profileData { get; set; }
        public List<TS_SearchData> searchData { get; set; }
        public ToolSettings_RenameTemplate rename_template { get; set; }
        /// <summary>
        /// Keyed by Guid; Json.NET writes the keys as strings and parses them back to Guid on load.
        /// </summary>
        public Dictionary<Guid, ToolSettings_SearchTab> tabs { get; set; }
        public ToolSettings_Analytics analtyicsData { get; set; }
        public ToolSettings_Integration integrationData { get; set; }
        public double aTemplate_gridsplitter_left { get; set; }
        public List<ToolSettings_aTemplate> aTemplate { get; set; }

        /// <summary>
        /// Nullable, so a saved null stays distinct from false; a source missing from the file
        /// loads as null, not as unchecked.
        /// </summary>
        public bool? IsChecked_Northrend { get; set; }
        public bool? IsChecked_Lordaeron { get; set; }
        public bool? IsChecked_Azeroth { get; set; }
        public bool? IsChecked_Kalimdor { get; set; }
        public bool? IsChecked_wc3info { get; set; }
        public bool? IsChecked_rubnet { get; set; }
        public bool? IsChecked_Netease { get; set; }
        public bool? IsChecked_EuroBNet { get; set; }
        public bool? IsChecked_w3booster { get; set; }
        public bool? IsChecked_w3champions { get; set; }
        /// <summary>
        /// Unlike the source flags above, this is a plain bool and defaults to false.
        /// </summary>
        public bool IsChecked_AutoProfileSearch { get; set; }

        #endregion

        //constructor
        public ToolSettings() : base()
        {
            // Every nested object and collection is created here, so code can use them at once on
            // a fresh instance; a loaded file can still set any of them to null through an
            // explicit null value.
            this.profileData = new ProfileData();
            this.analtyicsData = new ToolSettings_Analytics();
            this.integrationData = new ToolSettings_Integration();
            this.searchData = new List<TS_SearchData>();
            this.rename_template = new ToolSettings_RenameTemplate();
            this.tabs = new Dictionary<Guid, ToolSettings_SearchTab>();
            this.uiControl = new ToolSettings_UIControl();
            this.aTemplate = new List<ToolSettings_aTemplate>();
        }
    }
}
