/*
 * Wraps one replay player record for display, deriving text such as the name, race, played time
 * and leave reason from the underlying data on every read. It also holds a list of profile-link
 * sources, built from flags in the global settings. UpdateUrls fills url. The IProfilesSearch
 * command runs each source's Check on a BackgroundWorker and raises url and IProfileEnabled
 * notifications as the checks progress. The IProfile command toggles a popup that only reads as
 * open while url has entries.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Profiles;
using SyriZa.Settings.Global;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabGeneralInfo.GeneralFileInfo
{
    public class Player : OnPropertyChange
    {
        /// <summary>
        /// This is the outcome passed to the constructor, kept apart from data.gameResult.
        /// leaveReason reads it to hide losing reasons, and the gameResult property exposes it.
        /// </summary>
        private GameResult? _gameResult = null;
        private ObservableCollection<ProfileSource_Base> _url = null;

        private EvmeRa.Data.Model.Player data;

        public int slotNumber { get { return data.slotNumber; } }

        public string Name
        {
            get
            {
                // Computer players get the localized label plus the strength text. Human players
                // with a blank name fall back to their role and ID, e.g. an observer with ID 3
                // becomes d_Observer + " 3".
                if (data.IsPC)
                {
                    return Properties.Resources.d_Computer + " (" + Converters.PC_strength(data.PC_strength) + ")";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(data.Name))
                    {
                        return data.Name;
                    }
                    else
                    {
                        return (data.IsObs ? Properties.Resources.d_Observer : Properties.Resources.d_Player) + " " + data.ID;
                    }
                }
            }
        }
        public string raceStr
        {
            get
            {
                // For Random, both the picked value and the resolved race are shown, as "Random
                // (resolved)".
                return (data.race == Race.Random) ?
                    (data.race + " (" + data.randomrace + ")") :
                    (data.race.ToString());
            }
        }
        /// <summary>
        /// The format is hours:minutes:seconds:hundredths, with the colons escaped. It is empty
        /// when no time is recorded.
        /// </summary>
        public string playedTimeStr { get { return (data.playedTime != null) ? (data.playedTime.Value.ToString("hh\\:mm\\:ss\\:ff")) : string.Empty; } }
        public string leaveReason
        {
            get
            {
                // No reason is shown for observers. None is shown either when the passed result is
                // Win while this player's own record holds one of the four losing states.
                if (data.IsObs || (_gameResult != null && _gameResult == GameResult.Win &&
                    (data.gameResult == GameResult.Lose ||
                    data.gameResult == GameResult.LostBuildings ||
                    data.gameResult == GameResult.LoseButStay ||
                    data.gameResult == GameResult.LeftLost)))
                {
                    return "";
                }

                // Several values share a text. All four Left* values give the voluntary-leave
                // text, Lose and LoseButStay give the lose text, and None, WinOrLostBuilds and any
                // unlisted value give an empty string.
                switch (data.gameResult)
                {
                    case GameResult.Disconnected:
                        return Properties.Resources.d_Disconnected;
                    case GameResult.Left:
                        return Properties.Resources.d_Left_voluntarily;
                    case GameResult.LeftLost:
                        return Properties.Resources.d_Left_voluntarily;
                    case GameResult.LeftNone:
                        return Properties.Resources.d_Left_voluntarily;
                    case GameResult.LeftObs:
                        return Properties.Resources.d_Left_voluntarily;
                    case GameResult.Lose:
                        return Properties.Resources.d_Lose;
                    case GameResult.LoseButStay:
                        return Properties.Resources.d_Lose;
                    case GameResult.LostBuildings:
                        return Properties.Resources.d_Lose_lost_all_buildings;
                    case GameResult.None:
                        return "";
                    case GameResult.Tie:
                        return Properties.Resources.d_Tie;
                    case GameResult.Win:
                        return Properties.Resources.d_Win;
                    case GameResult.WinOrLostBuilds:
                        return "";
                    default:
                        return "";
                }
            }
        }
        public int actions { get { return data.actions; } }
        public double APM { get { return data.APM; } }
        public string playerType { get { return (data.IsObs) ? Properties.Resources.d_Observer : Properties.Resources.d_Player; } }
        public int handicap { get { return data.handicap; } }

        public bool IsSaver { get { return data.IsSaver; } }
        public bool IsPC { get { return data.IsPC; } }
        public string ColorCode { get { return data.ColorCode; } }
        public Brush ColorBrush { get; private set; }

        public ObservableCollection<ProfileSource_Base> url
        {
            get { return _url; }
            set { _url = value; OnPropertyChanged("url"); }
        }

        /// <summary>
        /// This is null when no result was passed, otherwise the enum name.
        /// </summary>
        public string gameResult { get { return (_gameResult == null) ? null : _gameResult.ToString(); } }

        public Player(EvmeRa.Data.Model.Player data, GameResult? gameResult, bool SetUrls)
        {
            // Null data is rejected up front because every property reads data.
            if (data == null)
                throw new NullReferenceException("Player Data is empty");
            this.data = data;
            this._gameResult = gameResult;

            // The brush is computed once here, whereas ColorCode reads data on every access.
            ColorBrush = data.ColorCode.GetColorBrush(data.IsObs);

            // With SetUrls false, url stays null, so openPopup and IProfileEnabled both read false
            // until UpdateUrls runs.
            if (SetUrls)
            {
                UpdateUrls();
            }
        }

        public void UpdateUrls()
        {
            // Computer players get no links, and url keeps whatever it held before.
            if (!IsPC)
            {
                List<ProfileSource_Base> res = new List<ProfileSource_Base>();

                // Sources are added in a fixed order, each only when its setting equals true. The
                // result can be empty if no flag is set.
                if (GlobalSettings.Instance.app.IsChecked_w3champions == true) res.Add(new ProfileSource_W3C(this.Name));
                if (GlobalSettings.Instance.app.IsChecked_w3booster == true) res.Add(new ProfileSource_W3Booster(this.Name));
                if (GlobalSettings.Instance.app.IsChecked_wc3info == true) res.Add(new ProfileSource_W3Info(this.Name));
                if (GlobalSettings.Instance.app.IsChecked_Netease == true) res.Add(new ProfileSource_Netease(this.Name));
                if (GlobalSettings.Instance.app.IsChecked_rubnet == true) res.Add(new ProfileSource_RuBnet(this.Name));
                if (GlobalSettings.Instance.app.IsChecked_EuroBNet == true) res.Add(new ProfileSource_EuroBnet(this.Name));
                if (GlobalSettings.Instance.app.IsChecked_Northrend == true) res.Add(new ProfileSource_Blizzard_old(ProfileSource_Blizzard_old.Gateway.Northrend, this.Name));
                if (GlobalSettings.Instance.app.IsChecked_Lordaeron == true) res.Add(new ProfileSource_Blizzard_old(ProfileSource_Blizzard_old.Gateway.Lordaeron, this.Name));
                if (GlobalSettings.Instance.app.IsChecked_Azeroth == true) res.Add(new ProfileSource_Blizzard_old(ProfileSource_Blizzard_old.Gateway.Azeroth, this.Name));
                if (GlobalSettings.Instance.app.IsChecked_Kalimdor == true) res.Add(new ProfileSource_Blizzard_old(ProfileSource_Blizzard_old.Gateway.Kalimdor, this.Name));

                // Assigning through the property raises the url notification for the view.
                url = new ObservableCollection<ProfileSource_Base>(res);
            }
        }

        public WizardCommand IProfilesSearch
        {
            get
            {
                return new WizardCommand(new Action(() =>
                {
                    CheckProfiles();
                }));
            }
        }

        private void CheckProfiles()
        {
            using (BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true })
            {
                // The sources are checked one after another on the worker thread, with a progress
                // report after each so the view can refresh as it goes. The first exception stops
                // the remaining checks and goes to Catch, and a null url ends up there too.
                bw.DoWork += delegate (object s, DoWorkEventArgs e)
                {
                    try
                    {
                        foreach (ProfileSource_Base profile in url)
                        {
                            profile.Check();
                            bw.ReportProgress(0);
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Catch("player.CheckProfiles");
                    }
                };
                // BackgroundWorker raises ProgressChanged and RunWorkerCompleted on the thread
                // that started it, so these notifications reach the view from there, not from the
                // worker.
                bw.ProgressChanged += delegate (object s, ProgressChangedEventArgs e)
                {
                    OnPropertyChanged("url");
                    OnPropertyChanged("IProfileEnabled");
                };
                bw.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs e)
                {
                    OnPropertyChanged("url");
                    OnPropertyChanged("IProfileEnabled");
                };
                bw.RunWorkerAsync();
            }
        }

        private bool _openPopup=false;
        public bool openPopup
        {
            // The stored flag only counts while url holds entries, so the popup never reads as
            // open without links.
            get { return _openPopup && url != null && url.Count > 0; }
            set
            {
                _openPopup = value;
                OnPropertyChanged("openPopup");
            }
        }

        public WizardCommand IProfile
        {
            get
            {
                return new WizardCommand(new Action(() =>
                {
                    // The toggle starts from the computed value, so while url is empty each click
                    // stores true and the getter still returns false.
                    openPopup = !openPopup;
                }));
            }
        }

        /// <summary>
        /// This is true when at least one source's state is IS. A null url gives null, which
        /// compares as false.
        /// </summary>
        public bool IProfileEnabled { get { return url?.Count(c => c.state == ProfileSource_Base.LinkResult.IS) > 0; } }
    }
}
