/*
 * Shows details of one selected replay in a set of tabs, working either on a local replay file,
 * parsed into a replay model and a view wrapper, or on a remote replay item whose data comes from
 * a provider site. DisplayReplay, DisplayFileData and DisplaySiteData each call Clear first, then
 * fill the header name and path, choose the file tab set (six tabs) or the site tab set (one tab),
 * and select a tab. Selecting a tab runs DisplayTabData, which generates that tab's data on a
 * background worker and shows it on completion. Each tab type generates only once until the next
 * Clear resets openedTabs. A request counter keeps slow site lookups from overwriting a newer
 * selection.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabAPM;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabChat;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabGeneralInfo;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabHeatmap;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabTiming;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site;
using SyriZa.Model.Window;
using SyriZa.Modules.Module_Notification;
using SyriZa.Modules.Module_Provider.Providers.ThirdParty;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using EvmeRa.Model.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.InfoTab;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs
{
    public class ReplayInfoTabsViewModel : OnPropertyChange, ISimpleWindow
    {
        /// <summary>
        /// Callback that shows or hides the shared loading screen, invoked with true and a message
        /// before tab generation and with false and null after it; only the parameterless
        /// constructor and UpdateView set it, so other instances skip it through the
        /// null-conditional call.
        /// </summary>
        SetProgressLoad setLoadingScreen;

        string _replayFileName;
        public string replayFileName
        {
            get => _replayFileName;
            set
            {
                _replayFileName = value;
                OnPropertyChanged("replayFileName");
            }
        }

        string _replayFilePath;
        public string replayFilePath
        {
            get => _replayFilePath;
            set
            {
                _replayFilePath = value;
                OnPropertyChanged("replayFilePath");
            }
        }

        /// <summary>
        /// Never set by the parameterless constructor, so there it keeps the enum default Visible;
        /// the other constructors set Collapsed, as a window opened from this view needs no further
        /// button.
        /// </summary>
        Visibility _VisOpenSeparateWindow;
        public Visibility VisOpenSeparateWindow
        {
            get
            {
                // Even when it was set Visible, the button stays collapsed while no replay or site
                // item is shown, i.e. after Clear or before anything was displayed.
                if (_VisOpenSeparateWindow == Visibility.Visible
                &&
                mode == Controls.FolderViewerVM.Type.None)
                    return Visibility.Collapsed;

                return _VisOpenSeparateWindow;
            }
            private set
            {
                _VisOpenSeparateWindow = value;
                OnPropertyChanged("VisOpenSeparateWindow");
            }
        }
        /// <summary>
        /// Each read builds a new command, which opens a separate window holding a fresh view model
        /// built from the currently shown data.
        /// </summary>
        public WizardCommand IOpenSeparateWindow
        {
            get => new WizardCommand(() =>
            {
                try
                {
                    // In Local mode the new view model gets the parsed replay and view wrapper; in
                    // any other mode it gets the remote item and its site data. replayFilePath is
                    // passed as the first argument.
                    SimpleWindow window = new SimpleWindow(
                        replayFilePath,
                        // args
                        mode == Controls.FolderViewerVM.Type.Local
                        ?
                        new ReplayInfoTabsViewModel(replay, replayView)
                        :
                        new ReplayInfoTabsViewModel(item, data)
                        );
                    window.Show();
                    window.Focus();
                }
                catch (Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "IOpenSeparateWindow");
                    GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(
                        NotificationItem.NotificationType.error,
                            ex.Message,
                            NotificationItem.DisplayMode.both
                        ));
                }
            });
        }

        ObservableCollection<InfoTab> _tabs;

        public ObservableCollection<InfoTab> tabs
        {
            get => _tabs;
            set
            {
                _tabs = value;
                OnPropertyChanged("tabs");
            }
        }

        /// <summary>
        /// Type of the last non-null selected tab, kept across Clear so a newly shown replay
        /// reopens on the same kind of tab.
        /// </summary>
        InfoTabType prevselectedTab;
        InfoTab _selectedTab;
        public InfoTab selectedTab
        {
            get => _selectedTab;
            set
            {
                _selectedTab = value;

                // Clear sets the selection to null; skipping that case keeps prevselectedTab and
                // avoids generating data for no tab.
                if (_selectedTab != null)
                {
                    prevselectedTab = _selectedTab?.type ?? InfoTabType.None;

                    // Selecting a tab is what triggers its data generation, so assigning
                    // selectedTab in the Display methods starts the first load.
                    DisplayTabData();
                }

                OnPropertyChanged("selectedTab");
            }
        }

        // file
        ObservableCollection<InfoTab> tabs_file;

        // site
        ObservableCollection<InfoTab> tabs_site;


        /// <summary>
        /// Builds both tab sets but shows nothing until DisplayReplay is called.
        /// </summary>
        public ReplayInfoTabsViewModel()
        {
            setLoadingScreen = GlobalSettings.Instance.app.uiControl.setLoadingScreen;

            tabs_file = new ObservableCollection<InfoTab>()
            {
                new InfoTab(
                    InfoTabType.General,
                    Resources.general_info,
                    new TabGeneralInfo.General_File()),

                new InfoTab(
                    InfoTabType.Statistic,
                    Resources.Statistic,
                new TabStatistic.FullStatViewModel()),

                new InfoTab(
                    InfoTabType.Timing,
                    Resources.Timing_Info,
                new TabTiming.Statistics()),

                new InfoTab(
                    InfoTabType.HeatMap,
                    Resources.HeatMap,
                new TabHeatmap.RoutesViewModel()),

                new InfoTab(
                    InfoTabType.APM,
                    Resources.APM,
                new TabAPM.GraphicsView()),

                new InfoTab(
                    InfoTabType.Chat,
                    Resources.Chat,
                new TabChat.ChatControl()),
            };

            // Site replays offer only the general info tab.
            tabs_site = new ObservableCollection<InfoTab>()
            {
                new InfoTab(
                    InfoTabType.General,
                    Resources.general_info,
                new TabGeneralInfo.General_Web()),
            };
        }

        /// <summary>
        /// Only the file tab set is built here, so this instance can show local files only.
        /// </summary>
        public ReplayInfoTabsViewModel(string filePath)
        {
            VisOpenSeparateWindow = Visibility.Collapsed;

            tabs_file = new ObservableCollection<InfoTab>() {
                new InfoTab(
                    InfoTabType.General,
                    Resources.general_info,
                    new TabGeneralInfo.General_File()),

                new InfoTab(
                    InfoTabType.Statistic,
                    Resources.Statistic,
                    new TabStatistic.FullStatViewModel()),

                new InfoTab(
                    InfoTabType.Timing,
                    Resources.Timing_Info,
                    new TabTiming.Statistics()),

                new InfoTab(
                    InfoTabType.HeatMap,
                    Resources.HeatMap,
                    new TabHeatmap.RoutesViewModel()),

                new InfoTab(
                    InfoTabType.APM,
                    Resources.APM,
                    new TabAPM.GraphicsView()),

                new InfoTab(
                    InfoTabType.Chat,
                    Resources.Chat,
                    new TabChat.ChatControl()),
            };

            // Shows the file at once; the caller gets a populated view model or the error header.
            DisplayFileData(filePath);
        }

        /// <summary>
        /// Used for a separate window opened from a local replay that is already parsed.
        /// </summary>
        public ReplayInfoTabsViewModel(
            EvmeRa.Model.Data.Replay replay,
            Replay replayView
            )
        {
            VisOpenSeparateWindow = Visibility.Collapsed;

            tabs_file = new ObservableCollection<InfoTab>() {
                new InfoTab(
                    InfoTabType.General,
                    Resources.general_info,
                new TabGeneralInfo.General_File()),

                new InfoTab(
                    InfoTabType.Statistic,
                    Resources.Statistic,
                new TabStatistic.FullStatViewModel()),

                new InfoTab(
                    InfoTabType.Timing,
                    Resources.Timing_Info,
                new TabTiming.Statistics()),

                new InfoTab(
                    InfoTabType.HeatMap,
                    Resources.HeatMap,
                new TabHeatmap.RoutesViewModel()),

                new InfoTab(
                    InfoTabType.APM,
                    Resources.APM,
                new TabAPM.GraphicsView()),

                new InfoTab(
                    InfoTabType.Chat,
                    Resources.Chat,
                new TabChat.ChatControl()),
            };

            this.replay = replay;
            this.replayView = replayView;

            // DisplayFileData starts with Clear, which drops the two fields assigned just above,
            // so the replay is parsed again from its filePath.
            DisplayFileData(replay.filePath);
        }

        /// <summary>
        /// Used for a separate window opened from a site replay; only the site tab set exists here.
        /// </summary>
        public ReplayInfoTabsViewModel(
            Item_File_Remote item,
            Item_File_Remote_Replay.ReplayDataFromSite data)
        {
            VisOpenSeparateWindow = Visibility.Collapsed;

            tabs_site = new ObservableCollection<InfoTab>() {
                    new InfoTab(
                    InfoTabType.General,
                    Resources.general_info,
                    new TabGeneralInfo.General_Web()),
            };

            DisplaySiteData(item, data);
        }

        // setters 

        public void UpdateView(SetProgressLoad setLoadingScreen)
            => this.setLoadingScreen = setLoadingScreen;

        /// <summary>
        /// Incremented for each DisplayReplay call; a worker's handlers compare their captured
        /// number with it and stop if a newer request has started since.
        /// </summary>
        int infoCardRequest;

        /// <summary>
        /// Entry point for a list selection. A remote replay with cached site data is shown at
        /// once; one without data is fetched from the matching provider in the background. A local
        /// file that exists and is not a folder is parsed. Any other item leaves the view cleared.
        /// </summary>
        public void DisplayReplay(Item_Base item)
        {
            // Clear runs before the null check, so selecting nothing empties the view.
            Clear();

            // Example: the user picks replay A (request 1), then replay B (request 2) before A's
            // lookup finishes; A's handlers see 1 != 2 and discard their result.
            int request = ++infoCardRequest;

            if (item == null)
                return;

            if (item is Item_File_Remote_Replay)
            {
                Item_File_Remote_Replay item_remote
                    =
                    item as Item_File_Remote_Replay;

                // Site data already fetched for this item is reused without a network call.
                if (item_remote.data != null)
                {
                    DisplaySiteData(item_remote, item_remote.data);
                    return;
                }

                BackgroundWorker bwInfoCard
                         =
                         new BackgroundWorker()
                         {
                             WorkerReportsProgress = true
                         };

                try
                {
                    bwInfoCard.DoWork += (ss, e) =>
                    {
                        // Maps the item's source type to one of four providers; any other source
                        // type gives null, so the result is null and the empty-data branch below
                        // is taken.
                        Provider_Base site
                            =
                            item_remote.sourceType == SearchItem.SourceType.warcraft3info ? GlobalSettings.Instance.modules.provider.site_w3info
                    : (item_remote.sourceType == SearchItem.SourceType.toomio ? GlobalSettings.Instance.modules.provider.site_hostbots
                    : (item_remote.sourceType == SearchItem.SourceType.w3replayerscom ? GlobalSettings.Instance.modules.provider.site_w3replays_roc
                    : (item_remote.sourceType == SearchItem.SourceType.tftw3replayerscom ? GlobalSettings.Instance.modules.provider.site_w3replays_tft
                    : null)));

                        // Runs on the worker thread; the provider reports progress through the
                        // worker, which raises ProgressChanged on the thread that started it.
                        e.Result
                        =
                        site
                        ?
                        .GetReplayInfo(item_remote.parsedDataPath, item_remote.parsedDataPathSub, (v, i) => { bwInfoCard.ReportProgress(v, i); });
                    };

                    bwInfoCard.ProgressChanged += (s, e) =>
                    {
                        if (request != infoCardRequest)
                            return;
                        // Any progress report shows the shared loading page data as a placeholder
                        // while the lookup continues.
                        DisplaySiteData(item_remote, GlobalParams.Instance.loadingPage);
                    };

                    bwInfoCard.RunWorkerCompleted += (s, e) =>
                    {
                        if (request != infoCardRequest)
                            return;
                        // A non-null result is turned to a string and wrapped with the item's file
                        // path; a missing result still shows the item, with empty strings.
                        if (e?.Result != null)
                            DisplaySiteData(item_remote, new Item_File_Remote_Replay.ReplayDataFromSite(e.Result?.ToString(), item_remote.filePath, false));
                        else
                            DisplaySiteData(item_remote, new Item_File_Remote_Replay.ReplayDataFromSite(string.Empty, string.Empty, false));
                    };

                    // Starts the lookup and returns; the header and tabs are filled later by the
                    // completion handler.
                    bwInfoCard?.RunWorkerAsync();
                }
                finally
                {
                    bwInfoCard?.Dispose();
                }

                return;
            }

            // Folders also count as local items, so they are excluded explicitly, as is a path
            // that no longer exists.
            if (item is Item_File_Local
                &&
                !(item is Item_Folder)
                &&
                FileDirectoryFunctions.FileExists(item.filePath))
                DisplayFileData(item.filePath);

            // Refreshes the separate-window button, whose visibility depends on the mode set by
            // the branch taken.
            OnPropertyChanged("VisOpenSeparateWindow");
        }

        // ISimpleWindow
        Guid id;
        /// <summary>
        /// Stores the id handed in by the hosting window.
        /// </summary>
        public void SetCurrentTabId(Guid id)
            => this.id = id;

        /// <summary>
        /// Parsed replay model and its view wrapper for Local mode; both must be non-null before a
        /// file tab can generate data.
        /// </summary>
        EvmeRa.Model.Data.Replay replay;
        Replay replayView;
        /// <summary>
        /// None after Clear, Local after a file is shown, Remote after site data is shown; it
        /// decides which data the tabs receive and whether the separate-window button may show.
        /// </summary>
        Controls.FolderViewerVM.Type mode;

        /// <summary>
        /// Tab types whose data was generated and shown since the last Clear; replaced with a new
        /// empty list by Clear.
        /// </summary>
        List<InfoTabType> openedTabs { get; set; }

        /// <summary>
        /// Empty or whitespace paths leave the view cleared. A parse exception is logged and shows
        /// the error header; otherwise Local mode is set, the header is filled and the file tab set
        /// is shown.
        /// </summary>
        void DisplayFileData(string path)
        {
            try
            {
                // Resets everything first, including the replay fields checked just below.
                Clear();

                bool errorb = false;

                if (string.IsNullOrWhiteSpace(path))
                    return;

                else
                {
                    try
                    {
                        // Builds a new parsed replay and view wrapper unless the current pair
                        // already belongs to this path; a parse failure is logged and flagged
                        // instead of being thrown.
                        if (path != replay?.filePath
                            ||
                            replay == null
                            ||
                            replayView == null
                            )
                        {
                            replay = new EvmeRa.Model.Data.Replay(path, EvmeRa.Model.Data.Replay.Mode.None);
                            replayView = new Replay(replay);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "DisplayReplay");
                        errorb = true;
                    }
                }

                // Set even when parsing failed, so the tab generation guards see Local mode with a
                // null replay and return early.
                mode = Controls.FolderViewerVM.Type.Local;

                if (replay == null
                    ||
                    replayView == null)
                {
                    // The error header appears only when parsing threw; otherwise the cleared
                    // empty header stays.
                    if (errorb)
                        SetError();
                }
                else
                {
                    replayFilePath = replay.filePath;
                    replayFileName = FileDirectoryFunctions.GetFileName(replayFilePath);

                    tabs = tabs_file;
                    // Example: if the Chat tab was selected for the previous replay, the Chat tab
                    // is selected again; with no earlier selection the first tab, General, is
                    // chosen.
                    selectedTab = tabs.FirstOrDefault(f => prevselectedTab == InfoTabType.None || f.type == prevselectedTab);
                }
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "ReplayInfoTabsViewModel.DisplayFileData");
                SetError();
            }

            OnPropertyChanged("VisOpenSeparateWindow");
        }

        /// <summary>
        /// Remote item and its site data for Remote mode, kept so tab generation and the separate
        /// window can use them.
        /// </summary>
        Item_File_Remote item { get; set; }
        Item_File_Remote_Replay.ReplayDataFromSite data { get; set; }
        /// <summary>
        /// Stores the pair even when one part is null; a null part shows the error header and
        /// leaves the mode None, so no tab is generated.
        /// </summary>
        void DisplaySiteData(
                Item_File_Remote item,
                Item_File_Remote_Replay.ReplayDataFromSite data)
        {
            try
            {
                Clear();

                this.item = item;
                this.data = data;

                if (item == null
                    ||
                    data == null)
                    SetError();
                else
                {
                    mode = Controls.FolderViewerVM.Type.Remote;

                    replayFilePath = item.pagePath;
                    replayFileName = item.fileName;

                    tabs = tabs_site;
                    // The site tab set has one tab, so this always selects general info, whatever
                    // was selected before.
                    selectedTab = tabs.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "ReplayInfoTabsViewModel.DisplaySiteData");
                SetError();
            }

            OnPropertyChanged("VisOpenSeparateWindow");
        }

        /// <summary>
        /// Reuses the header fields to show error text instead of a name and path.
        /// </summary>
        void SetError()
        {
            replayFileName = Resources.Error;
            replayFilePath = Resources.Parsing_Error;
        }

        /// <summary>
        /// Called from the selectedTab setter. Returns early when the current mode's data is
        /// missing; otherwise shows the loading screen, generates the tab's data on a worker thread
        /// and calls ShowData on completion, both once per tab type until the next Clear.
        /// </summary>
        void DisplayTabData()
        {
            if (selectedTab == null)
                return;

            // In mode None neither guard applies and the worker's switch has no matching case, so
            // nothing is generated.
            if (mode == Controls.FolderViewerVM.Type.Local)
                if (replay == null
                    ||
                    replayView == null)
                    return;

            if (mode == Controls.FolderViewerVM.Type.Remote)
                if (item == null
                    ||
                    data == null)
                    return;

            setLoadingScreen?.Invoke(true, Resources.loading_replay_data);

            // universal way to generate tab
            InfoTabType currentTab = selectedTab?.type ?? InfoTabType.None;
            // The tab type is read before the worker starts, so the openedTabs checks and the Add
            // use the tab that was selected at the start of this load.
            using (BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true })
            {
                bw.DoWork += (s, e) =>
                {
                    try
                    {
                        // A tab type already in openedTabs keeps the data generated for it earlier
                        // and skips generation.
                        if (!openedTabs.Contains(currentTab))
                        {
                            switch (mode)
                            {
                                case Controls.FolderViewerVM.Type.Local:
                                    selectedTab?.content?.GenerateData(replay, replayView);
                                    break;

                                case Controls.FolderViewerVM.Type.Remote:
                                    selectedTab?.content?.GenerateData(item, data);
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "ReplayInfoTabsViewModel.DisplayTabData");

                        SetError();
                    }
                };
                // Raised on the thread that started the worker, where ShowData can update the
                // tab's controls.
                bw.RunWorkerCompleted += (s, e) =>
                {
                    // The type is recorded only after ShowData, so a tab whose generation failed
                    // is still marked opened and is not generated again until the next Clear.
                    if (!openedTabs.Contains(currentTab))
                    {
                        selectedTab?.content?.ShowData();
                        openedTabs.Add(currentTab);
                    }

                    // Hidden whether or not generation ran, so the loading screen never stays up
                    // after a tab switch.
                    setLoadingScreen?.Invoke(false, null);
                };

                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Drops every reference to the previous replay or site item, empties the header and tabs,
        /// and sets mode None, so each Display method starts from the same blank state.
        /// </summary>
        void Clear()
        {
            replay = null;
            replayView = null;

            item = null;
            data = null;

            // A new list, so tabs of the next replay are generated afresh rather than reusing the
            // previous replay's shown data.
            openedTabs = new List<InfoTabType>();

            replayFilePath = string.Empty;
            replayFileName = string.Empty;

            tabs = null;
            selectedTab = null;

            mode = Controls.FolderViewerVM.Type.None;

            // Forces a collection right after the previous replay's model, wrapper and tab
            // references are released.
            GC.Collect();

            OnPropertyChanged("VisOpenSeparateWindow");
        }
    }
}
