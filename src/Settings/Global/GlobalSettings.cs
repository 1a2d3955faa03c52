/*
 * Keeps application-wide state in one lazily created GlobalSettings instance: icons, local and
 * remote databases, local settings, remote lookup data, game folder and extension lists, and
 * capability flags. The constructor builds only the modules and the folder and format lists, so
 * the Load methods must be called afterwards to fill the rest. When a load fails and its error is
 * caught, the matching field stays null. The Can properties test those fields, so a failed load
 * turns off its feature instead of stopping startup.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Media.Imaging;
using SyriZa.Modules;
using SyriZa.Model.DB;
using SyriZa.Model.Helpers;
using SyriZa.Properties;

using SyriZa.Settings.Tool;
using SyriZa.Model.Switcher;
using EvmeRa.Model.Data;
using SyriZa.Settings.Switcher;

#endregion

namespace SyriZa.Settings.Global {
  #region

  

  #endregion

  internal sealed class GlobalSettings {
    #region Fields

    /// <summary>
    /// volatile so that the double-checked read in Instance sees a fully constructed object.
    /// </summary>
    private static volatile GlobalSettings instance;
    private static readonly object syncRoot = new object();

    public static string currFolder = AppDomain.CurrentDomain.BaseDirectory;

    public static string currAppPath = FileDirectoryFunctions.PathCombine(AppDomain.CurrentDomain.BaseDirectory,
                                                                          AppDomain.CurrentDomain.FriendlyName);
    
    #endregion

    #region Properties

    public Dictionary<Race, BitmapSource> races { get; private set; }

    public void LoadIcons()
    {
      try
      {
        // Makes one entry per Race value. Freeze makes each bitmap immutable so threads other than
        // its creator can read it. A null image is stored as null.
        races = Enum.GetValues(typeof(Race)).Cast<Race>().ToDictionary(d => d, d => {
          var img = ImageHelper.GetRaceImg(d);
          img?.Freeze();
          return img;
        });
      }
      catch (Exception) { throw; }
    }

    public enum Mode {
      Full,
      Local
    }

    internal bool alreadyRun;
    internal Mode app_mode;
    internal Modules.Modules modules;

    #region LocalDB

    internal DataBase_Local_Maps db_local_maps { get; private set; }
    internal DataBase_Local_Replays db_local_replays { get; private set; }

    public void LoadLocalDB(bool watchOnly)
    {
      // Each database loads in its own try, so a failure in one does not block the other. In
      // watch-only mode the replay database is never created and stays null.
      try { db_local_maps = new DataBase_Local_Maps(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadLocalDB"); }
      try { if (!watchOnly) db_local_replays = new DataBase_Local_Replays(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadLocalDB"); }
    }

    #endregion

    #region LocalSettings

    internal Settings_Switcher local_Switcher { get; private set; }
    internal Settings_MapStorage local_MapStorage { get; private set; }
    internal Settings_ReplayStorage local_ReplayStorage { get; private set; }
    internal ToolSettings app { get; private set; }

    /// <summary>
    /// In watch-only mode only the switcher settings load, and a failure there is rethrown.
    /// Otherwise failures for the switcher, map and replay storage are caught and leave the
    /// property null, while a ToolSettings failure is always rethrown.
    /// </summary>
    public void LoadLocalSettings(bool watchOnly)
    {
      try { local_Switcher = Settings_Base.Create<Settings_Switcher>(); } catch (Exception e) { if (watchOnly) throw; ExceptionFunctions.Catch(e, "LoadLocalSettings"); }
      try { if (!watchOnly) local_MapStorage = Settings_Base.Create<Settings_MapStorage>(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadLocalSettings"); }
      try { if (!watchOnly) local_ReplayStorage = Settings_Base.Create<Settings_ReplayStorage>(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadLocalSettings"); }
      try { if (!watchOnly) app = Settings_Base.Create<ToolSettings>(); } catch (Exception) { throw; }
    }

    #endregion

    #region RemoteDB

    internal DataBase_MapsStorage_Remote db_Remote_MapStorage { get; private set; }

    public void LoadRemoteDB_Maps(SetReportProgress report, bool watchOnly)
    {
      try { db_Remote_MapStorage = new DataBase_MapsStorage_Remote(report); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadRemoteDB_Maps"); }
    }

    internal DataBase_Remote_Common db_Remote_Common { get; private set; }

    public void LoadRemoteDB_Common(SetReportProgress report, bool watchOnly)
    {
      // A failure here is rethrown, so the lookups below run only after the common database is
      // built. Each lookup has its own try, so one failure leaves only its own field null.
      try { db_Remote_Common = new DataBase_Remote_Common(report); } catch (Exception) { throw; }

      if (db_Remote_Common != null)
      {
        try { if (!watchOnly) aka = db_Remote_Common.GetAka(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadRemoteDB_Common"); }
        try { replayVersions = db_Remote_Common.GetVersions(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadRemoteDB_Common"); }
        try { if (!watchOnly) site_filter = db_Remote_Common.GetFilterData(); } catch (Exception e) { ExceptionFunctions.Catch(e, "LoadRemoteDB_Common"); }
      }
    }

    public SiteFilter site_filter { get; private set; }

    public List<ReplayVersion> replayVersions { get; private set; }

    public List<ReplayVersion> FindVersions(UInt32 verNum, int buildNum)
    {
      // Returns an empty list rather than null before versions load. Otherwise both the version
      // number and the build number must match.
      if (replayVersions == null) return new List<ReplayVersion>();
      return replayVersions?.Where(w => w.verNumber == verNum && w.replayBuildNum == buildNum)?.ToList();
    }

    private Dictionary<string, string> aka { get; set; }

    /// <summary>
    /// The input is lowercased for the lookup, so a map holding foo to Bar turns Foo into Bar.
    /// Unknown names, and any name before the map loads, come back unchanged, and null becomes an
    /// empty string.
    /// </summary>
    public string GetAka(string aka)
    {
      if (aka == null) return string.Empty;
      if (this.aka == null) return aka;
      return this.aka.ContainsKey(aka.ToLower()) ? this.aka[aka.ToLower()] : aka;
    }

    #endregion

    private GlobalSettings()
    {
      modules = new Modules.Modules();
      
      folders_map = new List<string>();
      // Results for true are added before those for false, so those folders come first.
      folders_map.AddRange(Helper.GetBaseGameFolders(Helper.BaseFolderType.Maps, true));
      folders_map.AddRange(Helper.GetBaseGameFolders(Helper.BaseFolderType.Maps, false));

      folders_replay = new List<string>();
      folders_replay.AddRange(Helper.GetBaseGameFolders(Helper.BaseFolderType.Replay, true));
      folders_replay.AddRange(Helper.GetBaseGameFolders(Helper.BaseFolderType.Replay, false));

      formats_map = new List<string> {".w3x", ".w3m"};
      formats_replay = new List<string> {".nwg", ".w3g"};
    }

    public static GlobalSettings Instance
    {
      get
      {
        if (instance == null)
          lock (syncRoot)
          {
            if (instance == null)
              instance = new GlobalSettings();
          }
        return instance;
      }
    }

    internal bool autoupdate
    {
      // 1 is passed as the default, and only a stored value of 1 counts as enabled.
      get { return Convert.ToInt32(RegistryOperations.GetToolStartUpParam(RegistryOperations.StartUpParamType.autoupdate, 1)) == 1; }
    }

    public List<string> folders_map { get; private set; }
    public List<string> folders_replay { get; private set; }

    public List<string> formats_map { get; private set; }
    public List<string> formats_replay { get; private set; }


    #endregion

    #region ToolSettings

    public int ProcessCount
    {
      get { return Math.Max(Environment.ProcessorCount, 1); }
    }

    public static string tempFolderPath
    {
      get { return FileDirectoryFunctions.PathCombine(documentsFolderPath, "Temp"); }
    }

    public static string documentsFolderPath
    {
      get {
        return FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                                 "SyriZa");
      }
    }

    public static string tempDBFolderPath {
      get { return FileDirectoryFunctions.PathCombine(documentsFolderPath, "Partial"); }
    }

    public static string currentVer {
      get { return "2.0.2"; }
    }

    #endregion

    #region Other

    public bool CanSwitcher
    {
      get { return (db_Remote_MapStorage != null && local_Switcher != null && db_Remote_Common != null); }
    }

    public bool CanMapStorage
    {
      // Calls CheckConnection on every read, so each read costs a connection test and the result
      // can change between reads.
      get { return (db_local_maps != null && local_MapStorage != null && app_mode == Mode.Full && modules.provider.CheckConnection()); }
    }

    public bool CanCreepRoute
    {
      get { return (db_Remote_MapStorage != null); }
    }

    public bool CanMapPreview
    {
      get { return (db_Remote_MapStorage != null); }
    }

    public bool CanRemoteProfiles
    {
      get { return (db_Remote_Common != null && app_mode == Mode.Full && modules.provider.CheckConnection()); }
    }

    public bool CanAnalytics {
      get {
        // True only when the aka map has loaded and its first key is not blank. Since aka is
        // skipped in watch-only mode, this stays false there.
        var ff = this.aka?.Keys;
        var f = ff?.FirstOrDefault();
        return !string.IsNullOrWhiteSpace(f);
      }
    }

#endregion
  }
}
