/*
 * Main window view model: it holds the main and sub tab lists, the content shown for the selected
 * tab, the language choice, panel and tray flags, the .w3g/.nwg file association state, the
 * connection mode, notifications and the loading screen. Most flags read and write
 * GlobalSettings.Instance.app directly rather than keeping their own copy. The constructor first
 * puts delegates into GlobalSettings uiControl, so other code can select a tab, show a loading
 * screen, flag the settings tab or highlight the association block; it then builds the tabs. It
 * finishes by starting a registry watcher and a background read of the current associations. Every
 * association change goes through AssocFormat, which runs the registry work on a BackgroundWorker,
 * then re-reads the real registry state and raises change notifications.
 */
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using SyriZa.Model.Switcher;
using SyriZa.Modules.Module_Notification;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral;
using SyriZa.Model.Views.MainTabs;
using SyriZa.Model.Views.MainTabs.TabAbout;
using SyriZa.Model.Views.MainTabs.TabIntegration;
using SyriZa.Model.Views.MainTabs.TabSettings;
using SyriZa.Model.Views.MainTabs.TabStorage;
using SyriZa.Model.Views.MainTabs.TabStorage.TabMapsStorage;
using SyriZa.Model.Views.MainTabs.TabStorage.TabReplayStorage;
using SyriZa.Model.Views.MainTabs.TabSwitcher;
using SyriZa.Model.Views.Notifications;
using SyriZa.Model.Views.MainTabs.TabAutoRename;
using SyriZa.Model.Views.Screen;
using SyriZa.Model.Helpers;
using System.Drawing;

namespace SyriZa.Model.Views
{
    public class MainWindowViewModel : OnPropertyChange
    {
        #region Const

        /// <summary>
        /// Languages offered in the UI; filled once in the constructor.
        /// </summary>
        ObservableCollection<lang> _languages;
        public ObservableCollection<lang> languages
        {
            get
            {
                return _languages;
            }
            set
            {
                _languages = value;
                OnPropertyChanged("languages");
            }
        }
        /// <summary>
        /// Language entry: name is the label shown, code is the culture name stored as the startup
        /// parameter and can only be set by the constructor.
        /// </summary>
        public class lang
        {
            public string name { get; set; }
            public string code { get; private set; }
            public lang(string name, string code)
            {
                this.name = name;
                this.code = code;
            }
        }

        private lang _SelectedLanguage = null;
        public lang SelectedLanguage
        {
            get
            {
                return _SelectedLanguage;
            }
            // Any non-null value stores the culture code, saves app settings, restarts the
            // application and kills the current process, so the change notification below only has
            // an effect when null is set. The constructor writes _SelectedLanguage directly so
            // that picking the initial language does not trigger a restart.
            set
            {
                _SelectedLanguage = value;
                if (_SelectedLanguage != null)
                {
                    RegistryOperations.SetToolStartUpParam(RegistryOperations.StartUpParamType.lang, _SelectedLanguage.code);
                    GlobalSettings.Instance.app.Save();

                    Application.Restart(); Process.GetCurrentProcess().Kill();
                }
                OnPropertyChanged("SelectedLanguage");
            }
        }

        /// <summary>
        /// No backing field: the value lives in the global app settings.
        /// </summary>
        public bool isTrayOn
        {
            get
            {
                return GlobalSettings.Instance.app.tray_on;
            }
            set
            {
                GlobalSettings.Instance.app.tray_on = value;
                OnPropertyChanged("isTrayOn");
            }
        }

        public bool run_in_game
        {
            get
            {
                return GlobalSettings.Instance.app.run_in_game;
            }
            // Turning in-game running on while neither format is associated turns both on through
            // the backing fields, not the setters, so AssocFormat runs once here and not three
            // times. For example, enabling with both flags false makes the message list ".w3g,
            // .nwg".
            set
            {
                GlobalSettings.Instance.app.run_in_game = value;

                if (GlobalSettings.Instance.app.run_in_game)
                {
                    if(!isAssocW3G && !isAssocNWG)
                    {
                        _isAssocW3G = true;
                        _isAssocNWG = true;
                    }
                }

                // Only used to build the completion message; AssocFormat decides what to register
                // from the flags.
                var listType = new List<string>();
                if (_isAssocW3G)
                    listType.Add(".w3g");

                if (_isAssocNWG)
                    listType.Add(".nwg");

                AssocFormat(GlobalSettings.Instance.app.run_in_game
                    ? string.Format(Properties.Resources.AssocStat_run_in_game_complited, string.Join(", ", listType))
                    : Properties.Resources.AssocStat_not_run_in_game_complited);
            }
        }
        /// <summary>
        /// Local mirror of the registry state; AssocFormat, the registry watcher and the
        /// constructor overwrite it with what the registry actually reports.
        /// </summary>
        private bool _isAssocW3G = false;
        public bool isAssocW3G
        {
            get
            {
                return _isAssocW3G;
            }
            set
            {
                // The change is raised at once for the UI; AssocFormat may later set the flag back
                // if the registry does not end up matching.
                _isAssocW3G = value;
                OnPropertyChanged("isAssocW3G");

                AssocFormat(string.Format(_isAssocW3G
                    ? Properties.Resources.AssocStat_complited
                    : Properties.Resources.AssocStat_unassoc_complited
                    , ".w3g"));
            }
        }
        private bool _isAssocNWG = false;
        public bool isAssocNWG
        {
            get
            {
                return _isAssocNWG;
            }
            set
            {
                _isAssocNWG = value;
                OnPropertyChanged("isAssocNWG");

                AssocFormat(string.Format(_isAssocNWG
                    ? Properties.Resources.AssocStat_complited
                    : Properties.Resources.AssocStat_unassoc_complited
                    , ".nwg"));
            }
        }

        /// <summary>
        /// Applies both association flags to the registry in the background and reports the result
        /// as one notification. Removals are done before additions, and additions pass the current
        /// run_in_game value. Each registry call returns a string; any non-blank string counts as
        /// an error message.
        /// </summary>
        private void AssocFormat(string complitedText)
        {
            var err = new List<string>();
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                // The flags are copied on the calling thread before the worker starts, so changes
                // made while it runs do not affect this pass.
                bool _w3g = isAssocW3G, _nwg = isAssocNWG;

                worker.DoWork += (ss, e) =>
                {
                    try
                    {
                        if (!_nwg) err.Add(RegistryOperations.UnAssocFile_NWG());
                        if (!_w3g) err.Add(RegistryOperations.UnAssocFile_W3G());

                        if (_nwg) err.Add(RegistryOperations.AssocFile_NWG(run_in_game));
                        if (_w3g) err.Add(RegistryOperations.AssocFile_W3G(run_in_game));
                        // err is reassigned to the filtered list; the completion handler captures
                        // the same variable, so it sees the filtered version.
                        err = err.Where(w => !(string.IsNullOrWhiteSpace(w))).ToList();
                    }
                    catch (Exception e1)
                    {
                        // An exception ends the remaining registry steps; its message is added to
                        // the errors already collected.
                        Helpers.ExceptionFunctions.Catch(e1, "AssocFormat");
                        err.Add(e1.Message);
                    }
                };

                worker.RunWorkerCompleted += (s, e) =>
                {
                    // One notification per run: all error lines joined with newlines, or the
                    // success text when nothing failed.
                    if (err.Count() > 0)
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, string.Join(Environment.NewLine, err), NotificationItem.DisplayMode.both));
                    else
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.ok, complitedText, NotificationItem.DisplayMode.both));

                    // The flags are re-read instead of trusting the requested values, so a failed
                    // association shows as off.
                    _isAssocW3G = RegistryOperations.CheckAssocFile_W3G();
                    _isAssocNWG = RegistryOperations.CheckAssocFile_NWG();
                    // In-game running stays on only while at least one format is really
                    // associated. For example, if both association calls fail, both checks return
                    // false and run_in_game becomes false.
                    if (run_in_game)
                        GlobalSettings.Instance.app.run_in_game = _isAssocW3G || _isAssocNWG;

                    // All three are raised because the backing fields and the run_in_game setting
                    // were changed without going through their setters.
                    OnPropertyChanged("run_in_game");
                    OnPropertyChanged("isAssocW3G");
                    OnPropertyChanged("isAssocNWG");
                };

                worker?.RunWorkerAsync();
            }
        }

        ObservableCollection<MainTabItem> _mainTabs;
        public ObservableCollection<MainTabItem> mainTabs
        {
            get
            {
                return _mainTabs;
            }
            set
            {
                _mainTabs = value;
                OnPropertyChanged("mainTabs");
            }
        }
        /// <summary>
        /// Main and sub tab selections exclude each other; selecting one clears the other and
        /// replaces content.
        /// </summary>
        MainTabItem _SelectedMainTabItem = null;
        public MainTabItem SelectedMainTabItem
        {
            get
            {
                return _SelectedMainTabItem;
            }
            set
            {
                _SelectedMainTabItem = value;
                OnPropertyChanged("SelectedMainTabItem");
                if (_SelectedMainTabItem != null)
                {
                    // Safe from recursion: the sub tab setter does nothing more when given null.
                    SelectedSubTabItem = null;
                    // Tabs without their own content, such as storage tabs whose database is not
                    // loaded, show the content of their selectedTab instead, which may itself be
                    // null.
                    if (_SelectedMainTabItem.content == null)
                        content = _SelectedMainTabItem.selectedTab?.content;
                    else content = _SelectedMainTabItem.content;
                }
            }
        }
        ObservableCollection<MainTabItem> _subTabs;
        public ObservableCollection<MainTabItem> subTabs
        {
            get
            {
                return _subTabs;
            }
            set
            {
                _subTabs = value;
                OnPropertyChanged("subTabs");
            }
        }
        MainTabItem _SelectedSubTabItem = null;
        /// <summary>
        /// Mirror of SelectedMainTabItem: a non-null sub tab clears the main selection and shows
        /// the sub tab's content directly.
        /// </summary>
        public MainTabItem SelectedSubTabItem
        {
            get
            {
                return _SelectedSubTabItem;
            }
            set
            {
                _SelectedSubTabItem = value;
                OnPropertyChanged("SelectedSubTabItem");
                if (_SelectedSubTabItem != null)
                {
                    SelectedMainTabItem = null;
                    content = _SelectedSubTabItem.content;
                }
            }
        }
        /// <summary>
        /// The view bound to the right-hand area; only the two selection setters and SetSubContent
        /// change it.
        /// </summary>
        IMainTabContent _content;
        public IMainTabContent content
        {
            get
            {
                return _content;
            }
            set
            {

                _content = value;
                OnPropertyChanged("content");
            }
        }


        /// <summary>
        /// Inverted mapping: the settings store whether the panel is hidden.
        /// </summary>
        public bool IsMenuOpened
        {
            get
            {
                return !GlobalSettings.Instance.app.hide_panel;
            }
            set
            {
                GlobalSettings.Instance.app.hide_panel = !value;
                OnPropertyChanged("IsMenuOpened");
            }
        }
        public bool IsSettingsMenuOpened
        {
            get
            {
                return !GlobalSettings.Instance.app.hide_sub_panel;
            }
            set
            {
                GlobalSettings.Instance.app.hide_sub_panel = !value;
                OnPropertyChanged("IsSettingsMenuOpened");
            }
        }

        /// <summary>
        /// A new command object is created on every read; each one just flips the menu flag.
        /// </summary>
        public WizardCommand IOpenMenu
        {
            get
            {
                return new WizardCommand(() =>
                {
                    IsMenuOpened = !IsMenuOpened;
                });
            }
        }
        public WizardCommand IOpenSettingsMenu
        {
            get
            {
                return new WizardCommand(() =>
                {
                    IsSettingsMenuOpened = !IsSettingsMenuOpened;
                });
            }
        }


        /// <summary>
        /// Connected means the global app mode is Full; there is no separate connection flag.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return GlobalSettings.Instance.app_mode == GlobalSettings.Mode.Full;
            }
        }
        public WizardCommand IConnect
        {
            get
            {
                // Disconnecting switches to Local at once. Connecting runs in the background, so
                // the notification raised here still shows the old state, and TryConnect raises it
                // again when it finishes.
                return new WizardCommand(() =>
                {
                    if (IsConnected) GlobalSettings.Instance.app_mode = GlobalSettings.Mode.Local;
                    else TryConnect(manual: true);
                    OnPropertyChanged("IsConnected");
                });
            }
        }
        /// <summary>
        /// Sets the app mode from the provider's connection check off the UI thread; manual is
        /// passed through to the check.
        /// </summary>
        private void TryConnect(bool manual)
        {
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += (ss, e) =>
                {
                    if (GlobalSettings.Instance.modules.provider.CheckConnection(manual))
                        GlobalSettings.Instance.app_mode = GlobalSettings.Mode.Full;
                    else GlobalSettings.Instance.app_mode = GlobalSettings.Mode.Local;
                };

                worker.RunWorkerCompleted += (s, e) =>
                {
                    OnPropertyChanged("IsConnected");
                };

                worker?.RunWorkerAsync();
            }
        }



        /// <summary>
        /// Last notification received; the constructor's callback sets it.
        /// </summary>
        NotificationItem _notification = null;
        public NotificationItem notification
        {
            get
            {
                return _notification;
            }
            set
            {
                _notification = value;
                OnPropertyChanged("notification");
            }
        }
        NotificationsVM _notificationWindow = null;
        public NotificationsVM notificationWindow
        {
            get
            {
                return _notificationWindow;
            }
            set
            {
                _notificationWindow = value;
                OnPropertyChanged("notificationWindow");
            }
        }

        public WizardCommand IOpenNoticePopup
        {
            get
            {
                return new WizardCommand(() =>
                {
                    IsNoticePopup = true;
                });
            }
        }
        /// <summary>
        /// Every time this is set to true a new NotificationsVM is built; setting it to false
        /// leaves the previous one in place.
        /// </summary>
        bool _IsNoticePopup = false;
        public bool IsNoticePopup
        {
            get
            {
                return _IsNoticePopup;
            }
            set
            {
                _IsNoticePopup = value;
                OnPropertyChanged("IsNoticePopup");
                if (_IsNoticePopup) notificationWindow = new NotificationsVM();
            }
        }

        /// <summary>
        /// Set from the uiControl delegate, which resets it to false first so the view sees a new
        /// change even when it is already true.
        /// </summary>
        bool _highlightAssociationBlock = false;
        public bool highlightAssociationBlock
        {
            get
            {
                return _highlightAssociationBlock;
            }
            set
            {
                _highlightAssociationBlock = value;
                OnPropertyChanged("highlightAssociationBlock");
            }
        }

        /// <summary>
        /// Overlay screen; null means no loading screen is shown.
        /// </summary>
        IScreen _screen = null;
        public IScreen screen
        {
            get
            {
                return _screen;
            }
            set
            {
                _screen = value;
                OnPropertyChanged("screen");
            }
        }

        #endregion

        /// <summary>
        /// Kept in a field so the started watcher stays referenced for the life of the view model.
        /// </summary>
        ManagementEventWatcher watcher = null;
        /// <summary>
        /// Subscribes through WMI to changes of the Progid value under the current user's FileExts
        /// UserChoice keys for .nwg and .w3g in HKEY_USERS, addressed by the user's SID. It catches
        /// association changes made outside the program. Any failure is logged and the watcher is
        /// left unstarted.
        /// </summary>
        private void InitializeRegistryCheck()
        {
            try
            {
                var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                                
                RegistryOperations.CreateKeyForCheck();

                // Backslashes are doubled because WQL string literals treat backslash as an escape
                // character.
                WqlEventQuery query = new WqlEventQuery($"SELECT * FROM RegistryValueChangeEvent \r\nWHERE Hive = 'HKEY_USERS' \r\nAND (KeyPath = '{identity.User.Value}\\\\SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Explorer\\\\FileExts\\\\.nwg\\\\UserChoice' \r\nOR KeyPath = '{identity.User.Value}\\\\SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Explorer\\\\FileExts\\\\.w3g\\\\UserChoice')\r\nAND ValueName='Progid'");
                watcher = new ManagementEventWatcher(query);
                // Runs on a WMI thread, not the UI thread; it only refreshes the mirrors and
                // raises notifications, and it does not call AssocFormat.
                watcher.EventArrived += (s, e) =>
                {
                    _isAssocW3G = RegistryOperations.CheckAssocFile_W3G();
                    _isAssocNWG = RegistryOperations.CheckAssocFile_NWG();
                    OnPropertyChanged("isAssocW3G");
                    OnPropertyChanged("isAssocNWG");
                };
                watcher.Start();
                
            }
            catch (Exception e)
            {
                ExceptionFunctions.Catch(e, "InitializeRegistryCheck");
                return;
            }
        }

        /// <summary>
        /// The uiControl delegates are assigned before any tab exists, but they only run later,
        /// when invoked. The last step selects the requested tab through one of them.
        /// </summary>
        public MainWindowViewModel(string filePath, MainTabItem.MainTabType tab, ShowNotification notify)
        {
            // Selects the first main tab of the given type; if none matches, null is set and the
            // setter leaves content unchanged.
            GlobalSettings.Instance.app.uiControl.selectMainTab = t => { SelectedMainTabItem = mainTabs.FirstOrDefault(f => f.type == t); };

            // i false hides the overlay; i true creates a LoadingVM with text t, or updates the
            // text of the one already shown.
            GlobalSettings.Instance.app.uiControl.setLoadingScreen = (i, t) =>
            {
                if (!i)
                    screen = null;
                else
                {
                    if (screen == null) screen = new LoadingVM(t);
                    else screen.Update(t);
                }
            };
            
            GlobalSettings.Instance.modules.CreateModule_Notification(i =>
            {
                // Clearing first means bound views see null and then the new item, even if the
                // same item is passed again.
                notification = null;
                notification = i;
                notify?.Invoke(i);
            });
            GlobalSettings.Instance.app.uiControl.setSettingsWarnIcon = img =>
            {
                // Only the sub tab list is searched, because the settings tab lives there; the
                // image must be a Bitmap for the cast.
                subTabs.FirstOrDefault(f => f.type == MainTabItem.MainTabType.SETTINGS)?.UpdateIcon((Bitmap)img);
            };

            GlobalSettings.Instance.app.uiControl.highlightAssociationBlock = () =>
            {
                highlightAssociationBlock = false;
                highlightAssociationBlock = true;
            };

            // EN has no culture code.
            languages = new ObservableCollection<lang>
            {
                {new lang("EN", "") },
                {new lang("RU", "ru-RU") },
                {new lang("CN", "zh-CN") }
            };

            // Picks the entry whose code equals the current UI culture name; for a culture such as
            // de-DE nothing matches and EN, the first entry, is used.
            _SelectedLanguage = languages.FirstOrDefault(f => f.code == Thread.CurrentThread.CurrentUICulture.Name);
            if (_SelectedLanguage == null)
                _SelectedLanguage = languages.FirstOrDefault();

            // Map and replay storage get null content when their local database is not loaded, so
            // selecting them falls back to their selectedTab content.
            mainTabs = new ObservableCollection<MainTabItem>
            {
                { new MainTabItem (MainTabItem.MainTabType.GENERAL_LOCAL,"grs0", Properties.Resources.folder_w ,Properties.Resources.Local_Folder,Properties.Resources.desc_General,
                new GeneralVM(FolderViewerVM.Type.Local))
                { } },
                { new MainTabItem (MainTabItem.MainTabType.GENERAL_REMOTE,"grs1", Properties.Resources.remsearch ,Properties.Resources.Search_sites,Properties.Resources.desc_General_Remote,
                new GeneralVM(FolderViewerVM.Type.Remote),1)
                { } },
                { new MainTabItem (MainTabItem.MainTabType.GENERAL_HISTORY,"grs1", Properties.Resources.histsearch ,Properties.Resources.RecentSearches,Properties.Resources.desc_General_SearchHistory,
                new GeneralVM(),1)
                { } },
                { new MainTabItem (MainTabItem.MainTabType.PROFILE,"grs0", Properties.Resources.profile1 ,Properties.Resources.Profile,Properties.Resources.desc_Profile,
                new MainTabs.TabProfile.ProfileVM()) },
                { new MainTabItem (MainTabItem.MainTabType.ANALYSIS,"grs0", Properties.Resources.analysis ,Properties.Resources.analytics,Properties.Resources.desc_analytics,
                new MainTabs.TabAnalytics.AnalyticsVM()) },
                { new MainTabItem (MainTabItem.MainTabType.ANALYSIS_TEMPLATE,"grs1", Properties.Resources.analysis ,Properties.Resources.analytics_templates,Properties.Resources.desc_analytics_templates,
                new MainTabs.TabAnalytics.ATemplate.ATemplateVM(),1) },
                { new MainTabItem (MainTabItem.MainTabType.RENAME,"grs0", Properties.Resources.rename_w ,Properties.Resources.AutoRename,Properties.Resources.desc_AutoRename,
                new RenameViewModel() ) },

                { new MainTabItem (MainTabItem.MainTabType.STORAGE,"grs0", Properties.Resources.storage1 ,Properties.Resources.Storage,Properties.Resources.Storage_desc,
                new StorageMainVM() )},
                { new MainTabItem (MainTabItem.MainTabType.STORAGE_MAP,"grs1", Properties.Resources.mapstorage, Properties.Resources.map_storage, Properties.Resources.desc_map_storage,
                GlobalSettings.Instance.db_local_maps!=null?new MapStorageViewModel():null,1) },
                { new MainTabItem (MainTabItem.MainTabType.STORAGE_REPLAYS,"grs1", Properties.Resources.replay, Properties.Resources.Storage_replays, Properties.Resources.Storage_replays_desc,
                GlobalSettings.Instance.db_local_replays!=null?new ReplayStorageVM():null,1) },

                { new MainTabItem (MainTabItem.MainTabType.INTEGRATION,"grs0", Properties.Resources.integration ,Properties.Resources.InGameIntegration,Properties.Resources.InGameIntegration_desc,
                new IntegrationVM()) },

                { new MainTabItem (MainTabItem.MainTabType.SWITCHER,"grs0", Properties.Resources.switcher,Properties.Resources.Game_Version_Tool,Properties.Resources.desc_Game_Version_Tool,
                new GameVersionSwitcherViewModel()) },
            };
            // Settings and About live apart from the main tabs; the settings warning icon is
            // looked up here.
            subTabs = new ObservableCollection<MainTabItem>
            {
                { new MainTabItem (MainTabItem.MainTabType.SETTINGS,"grs0",Properties.Resources.settings1 ,Properties.Resources.Settings,Properties.Resources.desc_Settings,
                new SettingsVM()) },
                { new MainTabItem (MainTabItem.MainTabType.ABOUT,"grs0", Properties.Resources.replaytool ,Properties.Resources.About,Properties.Resources.desc_About,
                new ReadmeVM())
                { } }
            };

            // Starts on the first main tab with no sub tab selected.
            SelectedSubTabItem = null;
            SelectedMainTabItem = mainTabs.FirstOrDefault();

            // The watcher is started before the first background read, so changes made during that
            // read are not missed.
            InitializeRegistryCheck();
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += (ss, e) =>
                {
                    // Backing fields are written directly so the initial read does not start
                    // AssocFormat or show a notification.
                    _isAssocW3G = RegistryOperations.CheckAssocFile_W3G();
                    _isAssocNWG = RegistryOperations.CheckAssocFile_NWG();
                };

                worker.RunWorkerCompleted += (s, e) =>
                {
                    OnPropertyChanged("isAssocW3G");
                    OnPropertyChanged("isAssocNWG");
                };

                worker?.RunWorkerAsync();
            }

            // Done last, after the tab lists exist, because the selectMainTab delegate searches
            // mainTabs.
            if (tab != MainTabItem.MainTabType.NONE)
                GlobalSettings.Instance.app.uiControl.selectMainTab?.Invoke(tab);
        }

        /// <summary>
        /// A value that does not implement IMainTabContent becomes null content.
        /// </summary>
        void SetSubContent(object content)
        {
            this.content = (content as IMainTabContent);
        }

    }
}
