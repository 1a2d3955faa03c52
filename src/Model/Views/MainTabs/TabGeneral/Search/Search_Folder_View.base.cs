/*
 * Shows and searches replay files in one local folder for a search tab. The constructor picks a
 * starting folder and builds a FolderWatcher whose two path callbacks replace the search item and
 * reopen the folder; only the first callback also saves the path to the tab's settings. OpenFolder
 * lists the folder on its own thread through the displayResult delegate and skips the work if that
 * folder is already being listed. _Search collects the folder's replays and checks each one in
 * parallel against the request, reusing cached records from the local replay database where a path
 * matches.
 */
using Delimon.Win32.IO;

using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site;

using EvmeRa.Model.Data;

using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;

using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

using static SyriZa.Model.Helpers.Search.searchParameters;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    public class Search_Folder_View : Search_Form
    {
        /// <summary>
        /// Replaced by a new folder item each time the watcher reports a path; it starts as a
        /// folder built from null.
        /// </summary>
        private Site.SearchItem _searchItem;
        private DoSmth checkSearchButton;

        private bool _IsInclSubFolders = false;

        protected override Site.SearchItem searchItem { get { return _searchItem; } }

        public override FolderViewerVM.Type type { get { return FolderViewerVM.Type.Local; } }


        public FolderWatcher folderWatcher { get; set; }

        /// <summary>
        /// Setting this reopens the folder, so the listing follows the new depth at once.
        /// </summary>
        public bool IsInclSubFolders
        {
            get
            {
                return _IsInclSubFolders;
            }
            set
            {
                _IsInclSubFolders = value;
                this.OnPropertyChanged("IsInclSubFolders");

                // The watcher is told first, so it uses the same subfolder setting as the listing
                // that follows.
                folderWatcher?.UpdateSubfolders(_IsInclSubFolders);
                OpenFolder();
            }
        }

        public SearchControlVM searchControl { get; set; }




        private void UpdateDicts()
        {
        }

        /// <summary>
        /// The search control is built and updated before the folder is chosen, and the watcher is
        /// created last so that its path is known when OpenFolder runs at the end.
        /// </summary>
        public Search_Folder_View(Guid parent_tab_id, DoSmth checkSearchButton, SetListItemViews displayResult)
        {
            this.parent_tab_id = parent_tab_id;
            this.displayResult = displayResult;
            this._searchItem = new folder(null);
            searchControl = new SearchControlVM(checkSearchButton, null);
            searchControl.Update(this.searchItem);

            UpdateDicts();


            string fpath = null;
            // A folder already saved for this tab wins over any default.
            if (GlobalSettings.Instance.app.tabs.ContainsKey(parent_tab_id))
            {
                fpath = GlobalSettings.Instance.app.tabs[parent_tab_id]?.folder;
            }

            string first_folder = null;

            if (!string.IsNullOrWhiteSpace(fpath))
            {
                first_folder = fpath;
            }
            else
            {
                // Fallback order: the first replay folder whose path contains "BattleNet" and no
                // \0\ segment, then any folder without that segment, then simply the first folder;
                // with no replay folders the watcher starts with null.
                first_folder = (GlobalSettings.Instance.folders_replay?.Where(w => w.Contains("BattleNet") && !w.Contains(@"\0\"))?.FirstOrDefault());
                if (string.IsNullOrWhiteSpace(first_folder))
                {
                    first_folder = GlobalSettings.Instance.folders_replay?.Where(w => !w.Contains(@"\0\"))?.FirstOrDefault();
                }
                if (string.IsNullOrWhiteSpace(first_folder))
                {
                    first_folder = GlobalSettings.Instance.folders_replay?.FirstOrDefault();
                }
            }


            this.checkSearchButton = checkSearchButton;

            // The first callback also saves the path for this tab; the second only swaps the
            // search item and reopens the folder.
            folderWatcher = new FolderWatcher(Resources.SelectReplaysFolder, first_folder, new SetString((p) => 
                { 
                    SavePath(p);
                    this._searchItem = new SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site.folder(p);
                    OpenFolder();
                }), WatcherMode.All, new SetString((p) => 
                    { 
                        this._searchItem = new SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site.folder(p);
                        OpenFolder();
                    }), null);
            OpenFolder();
        }

        /// <summary>
        /// Adds a settings entry for this tab if it has none, so the indexer on the next line finds
        /// a key.
        /// </summary>
        private void SavePath(string path)
        {
            if (!GlobalSettings.Instance.app.tabs.ContainsKey(parent_tab_id))
            {
                GlobalSettings.Instance.app.tabs.Add(parent_tab_id, new ToolSettings_SearchTab());
            }
            GlobalSettings.Instance.app.tabs[parent_tab_id].folder = path;
        }
        private Guid parent_tab_id;

        private SetListItemViews displayResult;



        /// <summary>
        /// The command can run only while the watcher path is non-blank and exists on disk.
        /// </summary>
        public WizardCommand IOpenFolder
        {
            get
            {
                return new WizardCommand(() =>
                {
                    OpenFolder();
                }, () => !string.IsNullOrWhiteSpace(folderWatcher?.path) && FileDirectoryFunctions.DirectoryExists(folderWatcher?.path));
            }
        }
        

        /// <summary>
        /// Pairs a folder path with the thread that lists it, so OpenFolder can tell whether that
        /// folder is already being listed.
        /// </summary>
        private class proc
        {
            public string path;
            public Thread process;

            /// <summary>
            /// True only while the thread state is exactly Running; a thread that is not yet
            /// started or has finished counts as idle.
            /// </summary>
            public bool in_proc
            {
                get
                {
                    return process?.ThreadState == ThreadState.Running;
                }
            }

            public proc(string path, Action process)
            {
                this.path = path;

               

                this.process = new Thread(() =>
                {
                    process?.Invoke();
                });
                this.process.Start();

            }

            public void Stop()
            {
                process.Abort();
            }
        }
        private List<proc> processes;

        /// <summary>
        /// Does nothing for a blank or missing folder, or when a listing of the same folder is
        /// still running; otherwise it stops every tracked thread and starts a new one.
        /// </summary>
        private void OpenFolder()
        {
            string selected_folder = folderWatcher?.path;
            if (string.IsNullOrWhiteSpace(selected_folder) || !FileDirectoryFunctions.DirectoryExists(selected_folder))
            {
                return;
            }

            if (processes == null)
            {
                processes = new List<proc>();
            }

            if (processes.Count(c => c.in_proc && c.path == selected_folder) > 0)
            {
                return;
            }

            foreach (proc process in processes)
            {
                process.Stop();
            }
            
            
            // Inside the thread, displayResult first gets null and then the explorer result for
            // the folder, using the subfolder setting read at that moment.
            processes.Add(new proc(selected_folder, () =>
            {
                displayResult?.Invoke(FolderViewerVM.Mode.View, FolderViewerVM.Type.Local, null);

                displayResult?.Invoke(FolderViewerVM.Mode.View, FolderViewerVM.Type.Local, FolderFileFunctions.FolderExplorer(selected_folder, IsInclSubFolders));

                // The list is replaced once listing ends, so finished threads are not kept.
                processes = new List<proc>();
            }));
        }


        protected override searchParameters GetRequestParams()
        {
            return searchControl?.CreateRequest(folderWatcher?.path);
        }

        public override bool CanSearch()
        {
            return searchControl?.CanSearch() ?? false;
        }

        public override void UpdateSearchPath(string path)
        {
            if (folderWatcher != null)
            {
                folderWatcher.path = path;
            }
        }

        /// <summary>
        /// Returns an empty list when no folder is set, and null when the search is cancelled or
        /// the app is closing at one of the checkpoints between stages.
        /// </summary>
        protected override List<Item_Base> _Search(CancellationToken cancel, SetReportProgress DoReportProgress)
        {
            if (string.IsNullOrWhiteSpace(folderWatcher?.path))
            {
                return new List<Item_Base>();
            }

            // Collects the replays in the folder once; every later step works from this list.
            List<Item_File_Local> listFiles = FolderFileFunctions.GetReplaysFromFolder(folderWatcher?.path, IsInclSubFolders);

            if (cancel.IsCancellationRequested || GlobalSettings.Instance.app.closing)
            {
                return null;
            }

            searchParameters sp = searchControl.CreateRequest(folderWatcher?.path);
            if (cancel.IsCancellationRequested || GlobalSettings.Instance.app.closing)
            {
                return null;
            }
            ConcurrentBag<string> result = new ConcurrentBag<string>();

            DoReportProgress?.Invoke(0, Resources.SearchInDb);
            // Cached records for the folder come from the local replay database when it exists;
            // otherwise every file is parsed.
            List<Search_Data> lchecked = new List<Search_Data>();
            if (GlobalSettings.Instance.db_local_replays != null)
            {
                lchecked = GlobalSettings.Instance.db_local_replays.ReplayStorage_Search(folderWatcher?.path, IsInclSubFolders);
            }

            if (cancel.IsCancellationRequested || GlobalSettings.Instance.app.closing)
            {
                return null;
            }

            DoReportProgress?.Invoke(0, Resources.SearchInFolder);

            int count = -1;

            // A full parse with descriptions is needed only for a chat message, a red flag set to
            // true, or a player filter that names heroes, units or a race.
            bool need_full = (!string.IsNullOrWhiteSpace(sp.chat_message) || sp.red == true  || (sp.players?.Count(c => (c.heroes?.Count > 0 || c.units?.Count > 0 || !string.IsNullOrWhiteSpace(c.race))) > 0));

            Helpers.ThreadFactory.Start(GlobalSettings.Instance.ProcessCount, listFiles, cancel, (f) =>
            {
                string filePath = f.filePath;

                try
                {
                    
                    if (cancel.IsCancellationRequested || GlobalSettings.Instance.app.closing)
                    {
                        return;
                    }

                    if (FileDirectoryFunctions.FileExists(filePath))
                    {
                        // Paths are compared in lower case, so a cached record matches regardless
                        // of letter case.
                        Search_Data checkd = lchecked.Find(e => e.path.ToLower() == filePath.ToLower());

                        if (checkd == null)
                        {
                            // With no cached record, the file is parsed here in the mode chosen
                            // above and wrapped with its list item for the check.
                            Replay replay_data = new Replay(filePath, need_full ? Replay.Mode.WithDescriptions : Replay.Mode.OnlyFullCheck);

                            if (SearchReplay.Search(new Search_Data(f, replay_data), sp))
                            {
                                result.Add(filePath);
                            }
                        }
                        else
                        {
                            if (SearchReplay.Search(checkd, sp))
                            {
                                result.Add(filePath);
                            }
                        }
                    }

                    // count starts at -1, so the first finished file makes it 0; the report shows
                    // count + 1, so after three files it reads 3 of the total.
                    Interlocked.Increment(ref count);

                    DoReportProgress?.Invoke(count, string.Format("[{0}] ({1}/{2}) {3}", result.Count, count + 1, listFiles.Count, listFiles[count].filePath));
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "Searching.Proceed (" + filePath + ")");
                }
            });


            // Filtering the original list keeps the matches in folder order, even though the
            // parallel workers add them to the bag in any order.
            return listFiles.Where(w => result.Contains(w.filePath)).Cast<Item_Base>().ToList();
        }
        public override void Dispose()
        {
            // Only the watcher is released here.
            folderWatcher?.Dispose();
        }
    }
}
