
/*
 * Fills the general-info tab for a replay file. Generate turns the replay's summary into a
 * label-to-value dictionary, wraps each team and its players in Team objects sorted by team
 * number, and loads the map preview; ClearBeforeGenerate nulls all three first. Show starts a
 * profile search for each non-computer player when the auto-search setting is on. The checkbox
 * properties read and write the global app settings, and the site ones also rebuild every player's
 * links. Two commands start this same executable on the stored replay path and can run only while
 * that file exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;

using SyriZa.Settings.Global;

using EvmeRa.Actions;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;

using SyriZa.Properties;
using SyriZa.Modules.Module_Notification;
using SyriZa.Model.Helpers;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabGeneralInfo {
    /// <summary>
    /// The names passed to OnPropertyChanged are literal strings and must be changed along with a
    /// property's name.
    /// </summary>
    public class General_File : InfoTabContent_File {
        #region DataReplay_File

        #region props
        /// <summary>
        /// The setters do no range check, so any double, including a negative value or NaN, is
        /// stored and announced.
        /// </summary>
        private double _wcol1 = 30;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol1 {
            get {
                return _wcol1;
            }
            set {
                _wcol1 = value;
                OnPropertyChanged("wcol1");
            }
        }

        /// <summary>
        /// _wcol2 alone starts as NaN instead of a fixed number; in WPF a NaN width means Auto
        /// sizing.
        /// </summary>
        private double _wcol2 = double.NaN;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol2 {
            get {
                return _wcol2;
            }
            set {
                _wcol2 = value;
                OnPropertyChanged("wcol2");
            }
        }

        private double _wcol3 = 200;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol3 {
            get {
                return _wcol3;
            }
            set {
                _wcol3 = value;
                OnPropertyChanged("wcol3");
            }
        }

        private double _wcol4 = 150;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol4 {
            get {
                return _wcol4;
            }
            set {
                _wcol4 = value;
                OnPropertyChanged("wcol4");
            }
        }

        private double _wcol5 = 100;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol5 {
            get {
                return _wcol5;
            }
            set {
                _wcol5 = value;
                OnPropertyChanged("wcol5");
            }
        }

        private double _wcol6 = 100;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol6 {
            get {
                return _wcol6;
            }
            set {
                _wcol6 = value;
                OnPropertyChanged("wcol6");
            }
        }

        private double _wcol7 = 100;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol7 {
            get {
                return _wcol7;
            }
            set {
                _wcol7 = value;
                OnPropertyChanged("wcol7");
            }
        }

        private double _wcol8 = 100;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol8 {
            get {
                return _wcol8;
            }
            set {
                _wcol8 = value;
                OnPropertyChanged("wcol8");
            }
        }

        private double _wcol9 = 70;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol9 {
            get {
                return _wcol9;
            }
            set {
                _wcol9 = value;
                OnPropertyChanged("wcol9");
            }
        }

        private double _wcol10 = 100;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol10 {
            get {
                return _wcol10;
            }
            set {
                _wcol10 = value;
                OnPropertyChanged("wcol10");
            }
        }

        private double _wcol11 = 100;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public double wcol11 {
            get {
                return _wcol11;
            }
            set {
                _wcol11 = value;
                OnPropertyChanged("wcol11");
            }
        }

        /// <summary>
        /// Keys are localized Resources strings and must differ from one another, because the
        /// initializer in Generate adds them with Add, which throws on a duplicate key.
        /// </summary>
        Dictionary<string, string> _generalData;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public Dictionary<string, string> generalData {
            get {
                return _generalData;
            }
            set {
                _generalData = value;
                OnPropertyChanged("generalData");
            }
        }

        /// <summary>
        /// Generate sets this to a fresh collection and ClearBeforeGenerate sets it to null;
        /// UpdateUrls and Show both tolerate the null.
        /// </summary>
        ObservableCollection<Team> _playersData;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public ObservableCollection<Team> playersData {
            get {
                return _playersData;
            }
            set {
                _playersData = value;
                OnPropertyChanged("playersData");
            }
        }

        /// <summary>
        /// ClearBeforeGenerate sets this to null, and it stays null if Generate throws before the
        /// preview step.
        /// </summary>
        ImageSource _mapPreview;
        /// <summary>
        /// !!! НЕ ТРОГАТЬ !!!
        /// </summary>
        public ImageSource mapPreview
        {
            get
            {
                return _mapPreview;
            }
            set
            {
                _mapPreview = value;
                OnPropertyChanged("mapPreview");
            }
        }
        #endregion
        
        /// <summary>
        /// The value lives in the shared global settings, not in this object. Setting it starts no
        /// search by itself; Show reads it later.
        /// </summary>
        public bool IsChecked_AutoProfileSearch {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_AutoProfileSearch;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_AutoProfileSearch = value;
                OnPropertyChanged("IsChecked_AutoProfileSearch");
            }
        }

        /// <summary>
        /// This is nullable like the settings field it wraps. Each site setter stores the value,
        /// raises the notification and then asks every player to rebuild its links.
        /// </summary>
        public bool? IsChecked_Northrend {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_Northrend;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_Northrend = value;
                OnPropertyChanged("IsChecked_Northrend");

                UpdateUrls();
            }
        }

        public bool? IsChecked_Lordaeron {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_Lordaeron;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_Lordaeron = value;
                OnPropertyChanged("IsChecked_Lordaeron");

                UpdateUrls();
            }
        }

        public bool? IsChecked_Azeroth {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_Azeroth;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_Azeroth = value;
                OnPropertyChanged("IsChecked_Azeroth");

                UpdateUrls();
            }
        }

        public bool? IsChecked_Kalimdor {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_Kalimdor;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_Kalimdor = value;
                OnPropertyChanged("IsChecked_Kalimdor");

                UpdateUrls();
            }
        }

        public bool? IsChecked_wc3info {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_wc3info;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_wc3info = value;
                OnPropertyChanged("IsChecked_wc3info");

                UpdateUrls();
            }
        }
        
        public bool? IsChecked_rubnet {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_rubnet;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_rubnet = value;
                OnPropertyChanged("IsChecked_rubnet");

                UpdateUrls();
            }
        }

        public bool? IsChecked_Netease {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_Netease;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_Netease = value;
                OnPropertyChanged("IsChecked_Netease");

                UpdateUrls();
            }
        }

        public bool? IsChecked_EuroBNet {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_EuroBNet;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_EuroBNet = value;
                OnPropertyChanged("IsChecked_EuroBNet");

                UpdateUrls();
            }
        }
        
        public bool? IsChecked_w3booster {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_w3booster;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_w3booster = value;
                OnPropertyChanged("IsChecked_w3booster");

                UpdateUrls();
            }
        }

        public bool? IsChecked_w3champions {
            get
            {
                return Settings.Global.GlobalSettings.Instance.app.IsChecked_w3champions;
            }
            set
            {
                Settings.Global.GlobalSettings.Instance.app.IsChecked_w3champions = value;
                OnPropertyChanged("IsChecked_w3champions");

                UpdateUrls();
            }
        }
        
        /// <summary>
        /// Walks every team and player, skipping a null collection at either level, and leaves
        /// building each link to the player's own UpdateUrls. Before the first Generate,
        /// playersData is null and nothing happens.
        /// </summary>
        void UpdateUrls()
        {
            if(playersData != null)
            {
                foreach(var g in playersData)
                {
                    if(g.players != null)
                    {
                        foreach (var p in g.players)
                        {
                            p.UpdateUrls();
                        }
                    }
                }
            }
        }
        #endregion

        #region Manage

        protected override void ClearBeforeGenerate()
        {
            // The values are cleared through the properties rather than the fields, so each
            // cleared value raises its notification.
            generalData = null;
            playersData = null;
            mapPreview = null;
        }
        /// <summary>
        /// Kept for the watch commands, which build their command line from its filePath.
        /// </summary>
        EvmeRa.Model.Data.Replay replay;
        protected override void Generate(EvmeRa.Model.Data.Replay replay, Replay replayView)
        {
            try {
                // Stored first, so the watch commands use this replay even if a later step throws.
                this.replay = replay;
                // The values come already formatted from replayView; only the two lengths are
                // converted here, through TimeSpanToString.
                generalData = new Dictionary<string, string>() {
                        { Resources.Game_Version, replayView.GameVersion },
                        { Resources.ReplayVersion, replayView.ReplayVersion },
                        { Resources.File_Size, replayView.FileSize },
                        { Resources.Game_Name, replayView.GameName },
                        { Resources.Game_Length, Model.Helpers.Converters.TimeSpanToString(replayView.GameLength)},
                        { Resources.Summary_Pause_Time, Model.Helpers.Converters.TimeSpanToString(replayView.SummPauseLength)},
                        { Resources.Creator, replayView.Creator },
                        { Resources.Game_Type, replayView.GameType },
                        { Resources.Is_Public_Game, replayView.PublicGame },
                        { Resources.Player_Count, replayView.PlayerCount },
                        { Resources.Map_Name, replayView.MapName }
                    };

                // Each player view is built from the player, its team's gameResult and true. The
                // teams are then ordered by team number.
                playersData = new ObservableCollection<Team>(replay.teams.Select(s => new Team() { 
                    gameResult = s.gameResult.ToString(),
                    team = s.team,
                    IsObs = s.IsObs,
                    players = s.players.Select(p => new TabGeneralInfo.GeneralFileInfo.Player(p, s.gameResult, true)).ToList()
                }).OrderBy(o => o.team));

                // The preview is looked up from the map's hash together with its checksum from the
                // game settings.
                mapPreview = Helpers.ImageHelper.GetMapImg(replay.generalInfo.mapSHA, replay.generalInfo.gameSettings.mapChecksum);
            }
            catch (Exception ee) {
                // The failure is logged under General_File.Generate and swallowed, so any fields
                // set before it keep their values.
                Model.Helpers.ExceptionFunctions.Catch(ee, nameof(General_File)+"."+nameof(General_File.Generate));
            }
        }


        /// <summary>
        /// There is nothing to reset, because Show only starts searches.
        /// </summary>
        protected override void ClearBeforeShow()
        {}

        protected override void Show()
        {
            // The null-conditional covers a Show that runs before any data exists. Computer
            // players are skipped, and each remaining player's search runs through its command
            // with a null parameter.
            if (IsChecked_AutoProfileSearch)
                playersData?.SelectMany(s => s.players).Where(w => !w.IsPC).ToList().ForEach(p => p.IProfilesSearch.Execute(null));
        }
        #endregion





        /// <summary>
        /// Starts a new process of this executable with -run and the replay path. The path is
        /// wrapped in quotes so that spaces in it stay part of one argument.
        /// </summary>
        public WizardCommand IWatchInGame
        {
            get
            {
                return new WizardCommand(() => {
                    try {

                        // The check is repeated here because the file can disappear between the
                        // can-run test and execution.
                        if(canWatch()) {
                            Process.Start(System.Windows.Forms.Application.ExecutablePath, "-run \"" + replay.filePath + "\"");
                        }
                    }
                    catch (Exception ee) {
                        Model.Helpers.ExceptionFunctions.Catch(ee, nameof(General_File)+"."+nameof(General_File.IWatchInGame));
                        // Besides being logged, the error's message is shown to the user as an
                        // error notification.
                        Settings.Global.GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, ee.Message, NotificationItem.DisplayMode.both));
                    }
                }, 
                () =>
                {
                    return canWatch();
                });
            }
        }

        /// <summary>
        /// This works the same as IWatchInGame but passes -runnoswitch instead of -run.
        /// </summary>
        public WizardCommand IWatchInGame_Current
        {
            get
            {
                return new WizardCommand(() => {
                    try {

                        if (canWatch()) {
                            Process.Start(System.Windows.Forms.Application.ExecutablePath, "-runnoswitch \"" + replay.filePath + "\"");
                        }
                    }
                    catch (Exception ee) {
                        Model.Helpers.ExceptionFunctions.Catch(ee, nameof(General_File)+"."+nameof(General_File.IWatchInGame_Current));
                        Settings.Global.GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, ee.Message, NotificationItem.DisplayMode.both));
                    }
                },
                () =>
                {
                    return canWatch();
                });
            }
        }

        /// <summary>
        /// With no replay stored yet, null is passed on to FileExists.
        /// </summary>
        private bool canWatch()
        {
            return Model.Helpers.FileDirectoryFunctions.FileExists(replay?.filePath);
        }
    }

    /// <summary>
    /// Display model for one team row; players holds the player views built in Generate.
    /// </summary>
    public class Team {

        public int team { get; set; }
        public bool IsObs { get; set; }

        /// <summary>
        /// Teams are numbered from 0 in the data and shown from 1, so team 2 shows as "3". An
        /// observer team shows the Observers label instead.
        /// </summary>
        public string teamStr
        {
            get
            {
                if (!IsObs)
                    return (team + 1).ToString();

                return Resources.Observers;
            }
        }

        public List<SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabGeneralInfo.GeneralFileInfo.Player> players { get; set; }
        public string gameResult { get; set; }
    }
}
