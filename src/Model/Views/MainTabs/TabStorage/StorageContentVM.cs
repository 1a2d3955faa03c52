using SyriZa.Model.DB;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs;
using SyriZa.Model.Views.MainTabs.TabStorage.TabReplayStorage;
using SyriZa.Modules.Module_Notification;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace SyriZa.Model.Views.MainTabs.TabStorage
{
    /// <summary>
    /// View model of one storage tab. IStorage supplies the data and the settings. Three background
    /// jobs run here: Show reloads the list from the DB, Parse scans folders into the DB, and Send
    /// uploads to the server. Each job has at most one running worker plus one pending rerun,
    /// tracked in operations_queue.
    /// </summary>
    public class StorageContentVM : OnPropertyChange
    {
        IStorage storageData;

        public string folders_name { get { return storageData.folder_list_header; } }

        public string button_share_start_text { get { return storageData.button_share_start_text; } }
        public string button_share_stop_text { get { return storageData.button_share_stop_text; } }

        private ObservableCollection<FolderWatcherItem<ParseProcess>> _folders;
        public ObservableCollection<FolderWatcherItem<ParseProcess>> folders
        {
            get { return _folders; }
            set
            {
                _folders = value;
                OnPropertyChanged("folders");
            }
        }

        private int _selectedFolder;
        public int selectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                _selectedFolder = value;
                OnPropertyChanged("selectedFolder");
            }
        }

        /// <summary>
        /// Per-folder progress shown as "val/max". max starts at -1, so "0/-1" shows until a scan
        /// counts the folder's files.
        /// </summary>
        public class ParseProcess: OnPropertyChange
        {
            private int _max = -1;
            private int _val;

            public int val { get { return _val; } set { _val = value; OnPropertyChanged("val"); OnPropertyChanged("progressBarData"); } }
            public int max { get { return _max; } set { _max = value; OnPropertyChanged("max"); OnPropertyChanged("progressBarData"); } }
            public string progressBarData { get { return string.Format("{0}/{1}", val, max); }  }

            public void SetMax(int max)
            {
                this.max = max;
            }
            public void Update(int val)
            {
                this.val = val;
            }
        }

        public WizardCommand IAddFolder
        {
            get
            {
                return new WizardCommand(() =>
                {
                    // The new folder has no path yet. SaveFolders skips blank paths, so it is
                    // stored only once a path is chosen.
                    if (folders == null) { folders = new ObservableCollection<FolderWatcherItem<ParseProcess>>(); }

                    folders.Add(CreateFolderWatcherItem(null));

                    SaveFolders();
                });
            }
        }

        private void RemoveFolder(Guid id)
        {
            // Removes by guid. If nothing matches, Find gives null and Remove does nothing. The
            // list is then saved and reloaded without the folder.
            folders?.Remove(folders.ToList().Find(f => f.guid == id));
            SaveFolders();
            ShowData(true);
        }

        private void SaveFolders()
        {
            if (_folders != null)
            {
                // Only folders with a non-blank path are stored, and the settings are written on
                // every call.
                storageData.settings.folders = _folders?.Where(w => !string.IsNullOrWhiteSpace(w?.folderWatcher?.path))?.Select(s => new ToolSettings_FolderInfo() { path = s.folderWatcher?.path})?.ToList() ?? new List<ToolSettings_FolderInfo>();
                storageData.settings.Save();
            }
        }

        private FolderWatcherItem<ParseProcess> CreateFolderWatcherItem(string path)
        {
            // Callbacks: remove by id, default folders without empty entries, and save then reload
            // the list on change. Each item gets its own ParseProcess for its progress.
            FolderWatcherItem<ParseProcess> folder = new FolderWatcherItem<ParseProcess>(
                storageData.SelectFolderHeader,
                path,
                id => RemoveFolder(id),
                () => { return storageData.default_folders?.Where(w => !string.IsNullOrEmpty(w))?.ToList(); },
                () => { SaveFolders(); ShowData(true); },
                new ParseProcess()
            );

            folder.folderWatcher.UpdateSubfolders(true);

            return folder;
        }

        private Boolean _IsActivate;
        /// <summary>
        /// Turning sharing on starts an upload run. Turning it off drops pending Send reruns; a
        /// running upload stops at its next IsActivate check.
        /// </summary>
        public Boolean IsActivate
        {
            get { return _IsActivate; }
            set
            {
                _IsActivate = value;
                OnPropertyChanged("IsActivate");

                if (_IsActivate)
                {
                    SendFiles();
                }
                else
                {
                    operations_queue.RemoveAll(a => a == operations.Send);
                }
            }
        }

        public WizardCommand IActivateShare
        {
            get
            {
                return new WizardCommand(() =>
                {
                    IsActivate = !IsActivate;
                });
            }
        }

        private ObservableCollection<StorageItem> _files;
        public ObservableCollection<StorageItem> files
        {
            get { return _files; }
            set
            {
                _files = value;
                OnPropertyChanged("files");
                // Reapplies the grid sort after each new collection.
                SetSorting?.Invoke();
            }
        }

        /// <summary>
        /// -1 means no selection. Filter resets it to this.
        /// </summary>
        private int _selectedItemIndex = -1;
        public int selectedItemIndex
        {
            get { return _selectedItemIndex; }
            set
            {
                _selectedItemIndex = value;
                OnPropertyChanged("selectedItemIndex");
            }
        }

        private int _uploadedCount;
        public int uploadedCount { get { return _uploadedCount; } set { _uploadedCount = value; OnPropertyChanged("uploadedCount"); } }

        private int _CountExists;
        public int CountExists { get { return _CountExists; } set { _CountExists = value; OnPropertyChanged("CountExists"); } }
        
        private int _CountError;
        public int CountError { get { return _CountError; } set { _CountError = value; OnPropertyChanged("CountError"); } }
        
        private int _CountDub;
        public int CountDub { get { return _CountDub; } set { _CountDub = value; OnPropertyChanged("CountDub"); } }
        
        private int _CountNotMap;
        public int CountNotMap { get { return _CountNotMap; } set { _CountNotMap = value; OnPropertyChanged("CountNotMap"); } }

        private int _CountSelected;
        public int CountSelected { get { return _CountSelected; } set { _CountSelected = value; OnPropertyChanged("CountSelected"); } }

        private int _CountTotal;
        public int CountTotal { get { return _CountTotal; } set { _CountTotal = value; OnPropertyChanged("CountTotal"); } }


        /// <summary>
        /// Holds Show, Parse and Send markers. Each starter adds its marker only while fewer than 2
        /// exist, which allows one for the running job and one for a rerun.
        /// </summary>
        List<operations> operations_queue = new List<operations>();
        private enum operations{ Show, Parse, Send }

        public DoSmth SetSorting;
        public string dg_colName;
        public ListSortDirection dg_sortdirection;

        /// <summary>
        /// Time of the last reload. Non-forced reloads within 5 seconds of it are skipped.
        /// </summary>
        private DateTime? lastProceed = null;
        private Boolean InShowProcess;

        public StorageContentVM(IStorage storageData)
        {
            this.storageData = storageData;


            // Makes every default folder appear in the settings exactly once, with paths compared
            // ignoring case. With more than one copy, all are removed and one is added back; with
            // none, one is added. E.g. ["C:\R", "c:\r"] with default "C:\R" becomes ["C:\R"].
            // settings.folders must not be null when there are default folders.
            if (storageData.default_folders != null)
            {
                foreach (String m in storageData.default_folders)
                {
                    int count = storageData.settings?.folders?.Count(w => w.path.ToLower() == m.ToLower()) ?? 0;
                    if (count > 1)
                    {
                        storageData.settings.folders = storageData.settings.folders.Where(w => w.path.ToLower() != m.ToLower()).ToList();
                        count = 0;
                    }
                    if (count == 0)
                    {
                        storageData.settings.folders.Add(new ToolSettings_FolderInfo() { path = m});
                    }
                }
            }

            folders = new ObservableCollection<FolderWatcherItem<ParseProcess>>();

            // Saved folders take precedence. The default folders are used only when the settings
            // hold none.
            if ((storageData.settings.folders?.Count ?? 0) > 0)
            {
                folders = new ObservableCollection<FolderWatcherItem<ParseProcess>>(storageData.settings.folders?.Select(s => CreateFolderWatcherItem(s.path)));
            }
            else if (storageData.default_folders != null)
            {
                folders = new ObservableCollection<FolderWatcherItem<ParseProcess>>(storageData.default_folders.Select(s => CreateFolderWatcherItem(s)));
            }

            //items
            serverStatusList = new ObservableCollection<ComboBoxItem<Item_File_Local.ServerExchangeStatus>>
            {
                new ComboBoxItem<Item_File_Local.ServerExchangeStatus>(string.Empty, Item_File_Local.ServerExchangeStatus.None),
                new ComboBoxItem<Item_File_Local.ServerExchangeStatus>(Resources.file_stat_exists, Item_File_Local.ServerExchangeStatus.Exists),
                new ComboBoxItem<Item_File_Local.ServerExchangeStatus>(Resources.Error, Item_File_Local.ServerExchangeStatus.Error)
            };
            // The first entry of each list, None with empty text, means no filter. Filter ignores
            // None.
            fileStatusList = new ObservableCollection<ComboBoxItem<Item_File_Local.FileStatus>>
            {
                new ComboBoxItem<Item_File_Local.FileStatus>(string.Empty, Item_File_Local.FileStatus.None),
                new ComboBoxItem<Item_File_Local.FileStatus>(Resources.map_stat_dub, Item_File_Local.FileStatus.Dublicate),
                new ComboBoxItem<Item_File_Local.FileStatus>(Resources.map_stat_notmap, Item_File_Local.FileStatus.NotMapFile),
                new ComboBoxItem<Item_File_Local.FileStatus>(Resources.stat_not_replay, Item_File_Local.FileStatus.NotReplayFile),
                new ComboBoxItem<Item_File_Local.FileStatus>(Resources.Error, Item_File_Local.FileStatus.Error)
            };

            ShowData(true);
        }

        /// <summary>
        /// Keeps the grid's sort so the DB query returns rows in the same order, then reloads at
        /// once.
        /// </summary>
        public void SortingEvent(ListSortDirection dg_sortdirection, string dg_colName)
        {
            this.dg_sortdirection = dg_sortdirection;
            this.dg_colName = dg_colName;
            ShowData(true);
        }

        /// <summary>
        /// Reloads the list from the DB. requared bypasses the 5-second throttle. While a reload
        /// runs, a call only queues a rerun, and that rerun starts when the running one completes.
        /// </summary>
        private void ShowData(Boolean requared = false)
        {
            {
                if (!requared)
                {
                    if (lastProceed != null)
                    {
                        if (((DateTime)lastProceed).AddSeconds(new TimeSpan(0, 0, 5).TotalSeconds) > DateTime.Now)
                        {
                            return;
                        }
                    }
                }

                lastProceed = DateTime.Now;

                // At most 2 Show markers: the running reload plus one pending.
                if (operations_queue.Count(c => c == operations.Show) < 2)
                {
                    operations_queue.Add(operations.Show);
                }
            }

            // Set on the calling thread before the worker starts, so a call in between does not
            // start a second worker.
            if (!InShowProcess)
            {
                List<Item_File_Local> temp = new List<Item_File_Local>();
                InShowProcess = true;
                using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
                {
                    bw.DoWork += (ss, e) =>
                    {
                        InShowProcess = true;

                        try
                        {
                            // Both queries use the current non-blank folder paths. The file query
                            // also uses the grid's sort column and direction.
                            temp = storageData.SelectFilesFromDB(_folders?.Select(s => s?.folderWatcher?.path)?.Where(w => !string.IsNullOrWhiteSpace(w))?.ToList() ?? new List<string>(), dg_colName, dg_sortdirection);

                            var count = storageData.CountStatFromDB(_folders?.Select(s => s?.folderWatcher?.path)?.Where(w => !string.IsNullOrWhiteSpace(w))?.ToList() ?? new List<string>());

                            if (count != null)
                            {
                                // Counts go to the backing fields on the worker thread, and their
                                // change events are raised together on completion. The total is
                                // the sum over all file statuses, e.g. {None:10, Dublicate:2}
                                // gives 12. Uploaded and exists share the server Exists count. The
                                // error count adds server errors and file errors.
                                _CountTotal = count.stat_file.Values.Sum(s => s);
                                _CountExists = _uploadedCount = count.stat_server.ContainsKey(Item_File_Local.ServerExchangeStatus.Exists) ? count.stat_server[Item_File_Local.ServerExchangeStatus.Exists] : 0;
                                _CountDub = count.stat_file.ContainsKey(Item_File_Local.FileStatus.Dublicate) ? count.stat_file[Item_File_Local.FileStatus.Dublicate] : 0;
                                _CountNotMap = count.stat_file.ContainsKey(storageData.notTargetFile) ? count.stat_file[storageData.notTargetFile] : 0;
                                _CountError = (count.stat_server.ContainsKey(Item_File_Local.ServerExchangeStatus.Error) ? count.stat_server[Item_File_Local.ServerExchangeStatus.Error] : 0) +
                                              (count.stat_file.ContainsKey(Item_File_Local.FileStatus.Error) ? count.stat_file[Item_File_Local.FileStatus.Error] : 0);
                            }
                        }
                        catch(Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "ShowData");
                            
                            // On failure the list keeps the files already shown, so a DB error
                            // does not empty the grid.
                            temp = files?.SelectMany(s => s?.files)?.Where(w => w != null)?.ToList() ?? new List<Item_File_Local>();
                        }
                    };
                    bw.ProgressChanged += (s, e) =>{ };
                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        InShowProcess = false;

                        // Files are grouped into one StorageItem per hash, ignoring case. Files
                        // with a null hash share one group.
                        originalItems = temp.GroupBy(g => g.hash?.ToLower()).Select(ss => new StorageItem(ss.ToList()))?.ToList();
                        Filter();

                        OnPropertyChanged("CountTotal");
                        OnPropertyChanged("uploadedCount");
                        OnPropertyChanged("CountExists");
                        OnPropertyChanged("CountError");
                        OnPropertyChanged("CountDub");
                        OnPropertyChanged("CountNotMap");

                        // Drops this run's marker. If a pending marker remains, it is removed and
                        // the reload runs again with the same requared flag.
                        operations_queue.Remove(operations.Show);
                        if (operations_queue.Count(c => c == operations.Show) == 1)
                        {
                            operations_queue.Remove(operations.Show);
                            ShowData(requared);
                        }
                    };
                    bw.RunWorkerAsync();
                }
            }
        }

        private Boolean _isExtendedInfo;
        public Boolean isExtendedInfo
        {
            get { return _isExtendedInfo; }
            set
            {
                _isExtendedInfo = value;
                OnPropertyChanged("isExtendedInfo");
                OnPropertyChanged("extendedInfoVisibility");
            }
        }
        public Visibility extendedInfoVisibility
        {
            get
            {
                return isExtendedInfo ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private Boolean _IsIScan;
        public Boolean IsIScan
        {
            get { return _IsIScan; }
            set
            {
                _IsIScan = value;
                OnPropertyChanged("IsIScan");

                if (_IsIScan)
                {
                    ParseFiles();
                }
                else
                {
                    parse_cancel?.Cancel();
                    operations_queue.RemoveAll(a => a == operations.Parse);
                }
            }
        }

        public WizardCommand IScan
        {
            get
            {
                return new WizardCommand(() =>
                {
                    IsIScan = !IsIScan;
                });
            }
        }


        private string _error_check;
        public string error_check { get { return _error_check; } set { _error_check = value; OnPropertyChanged("error_check"); } }

        private string _error_send;
        public string error_send { get { return _error_send; } set { _error_send = value; OnPropertyChanged("error_send"); } }


        private Boolean _InParseProcess;
        public Boolean InParseProcess
        {
            get { return _InParseProcess; }
            set
            {
                _InParseProcess = value;
                OnPropertyChanged("InParseProcess");
            }
        }

        private System.Threading.CancellationTokenSource parse_cancel;

        /// <summary>
        /// Scans all folders into the DB on a worker. It drops rows whose files are gone, then
        /// parses files that are new or were stored as errors, and counts progress per folder. The
        /// run stops when IsIScan turns off, the token is cancelled or the app closes; these checks
        /// repeat between steps.
        /// </summary>
        private void ParseFiles()
        {
            if (!IsIScan)
            {
                parse_cancel?.Cancel();
                return;
            }

            // Same rule as ShowData: one running scan and at most one pending rerun.
            if (operations_queue.Count(c => c == operations.Parse) < 2)
            {
                operations_queue.Add(operations.Parse);
            }

            if (!InParseProcess)
            {
                try
                {
                    // Settings are saved before each scan so the stored folders match the ones
                    // scanned.
                    SaveFolders();

                    if (_folders != null)
                    {
                        if (!IsIScan)
                        {
                            parse_cancel?.Cancel();
                            return;
                        }

                        using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
                        {
                            bw.DoWork += (ss, e) =>
                            {
                                InParseProcess = true;

                                try
                                {
                                    // Each run gets a new token source. Turning IsIScan off
                                    // cancels it through the setter.
                                    parse_cancel = new System.Threading.CancellationTokenSource();

                                    List<String> folders = _folders?.Select(s => s?.folderWatcher?.path)?.Where(w => !string.IsNullOrWhiteSpace(w))?.ToList();
                                    // Nothing runs without at least one non-blank path.
                                    if (folders.Count > 0)
                                    {
                                        // Files already in the DB for these folders. They are used
                                        // below to skip known files and to retry error files.
                                        List<Item_File_Local> exists = storageData.SelectFilesFromDB(folders);

                                        if (!IsIScan || parse_cancel.Token.IsCancellationRequested || GlobalSettings.Instance.app.closing) { parse_cancel?.Cancel(); return; }

                                        {
                                            // not exists
                                            List<Item_File_Local> delete = exists.Where(w => !Helpers.FileDirectoryFunctions.FileExists(w.filePath))?.ToList();
                                            // Rows whose file no longer exists on disk are removed
                                            // first. Duplicate marks are then recomputed and the
                                            // list refreshes through ProgressChanged.
                                            storageData.DeleteFiles(delete);

                                            storageData.UpdateFileStats_FindDublicate();

                                            bw.ReportProgress(0);
                                        }

                                        if (!IsIScan || parse_cancel.Token.IsCancellationRequested || GlobalSettings.Instance.app.closing) { parse_cancel?.Cancel(); return; }

                                        // ThreadFactory.Start gets ProcessCount, the items and the
                                        // token. The same call is used for folders, then file
                                        // batches, then single files.
                                        ThreadFactory.Start(GlobalSettings.Instance.ProcessCount, folders, parse_cancel.Token, (f) =>
                                        {
                                            try
                                            {
                                                if (IsIScan && !parse_cancel.Token.IsCancellationRequested && !GlobalSettings.Instance.app.closing) { } else { parse_cancel?.Cancel(); return; }

                                                Int32 ChekedCount = 0;
                                                Int32 updc = 0;

                                                // Counts the files whose extension is in
                                                // storageData.formats, ignoring case. This count
                                                // sets the folder's progress max.
                                                Int32 count = FileDirectoryFunctions.GetFiles(f, "*", Delimon.Win32.IO.SearchOption.AllDirectories).Where(w => storageData.formats.Find(ff => ff.ToLower() == FileDirectoryFunctions.GetExtension(w).ToLower()) != null).Count();

                                                _folders?.FirstOrDefault(fd => fd.folderWatcher?.path == f)?.folderWatcher?.customContentVM.SetMax(count);

                                                ChekedCount = 0;
                                                updc = 0;

                                                ThreadFactory.Start(GlobalSettings.Instance.ProcessCount, Helper.GetFiles(f, true, storageData.formats), parse_cancel.Token, (files) =>
                                                {
                                                    try
                                                    {
                                                        if (IsIScan && !GlobalSettings.Instance.app.closing && !parse_cancel.Token.IsCancellationRequested) { } else { parse_cancel?.Cancel(); return; }

                                                        List<Item_File_Local> filesParse = files.Select(s =>
                                                        {
                                                            string name = FileDirectoryFunctions.GetFileName(s);
                                                            // The second argument is the file's subfolder
                                                            // relative to f. E.g. f\a\b\x.rep gives \a\b once f
                                                            // and the name are removed and trailing slashes are
                                                            // trimmed. Files for which Create returns null are
                                                            // dropped.
                                                            return Item_File_Local.Create(s, s.Replace(f, string.Empty)
                                                                                                          .Replace(name, string.Empty)
                                                                                                          .TrimEnd(new char[] { '\\', '/' }));
                                                        }).Where(w => w != null)?.ToList();

                                                        // Files whose hash matches a DB row marked Error.
                                                        // They are deleted and inserted again as a retry.
                                                        List<Item_File_Local> errorFiles = filesParse.Where(w => exists.Find(ff => ff.fileStatus == Item_File_Local.FileStatus.Error && w.hash == ff.hash) != null).ToList();

                                                        // A file is new when no row has the same path and
                                                        // modification date, and no row has the same hash,
                                                        // since && binds tighter than ||. A copy of a known
                                                        // file under another path is therefore not inserted.
                                                        List<Item_File_Local> newFiles = filesParse.Where(w => exists.Find(ff => w.filePath == ff.filePath && w.fileModDate == ff.fileModDate || w.hash == ff.hash) == null).ToList();

                                                        if (IsIScan && !GlobalSettings.Instance.app.closing && !parse_cancel.Token.IsCancellationRequested) { } else { parse_cancel?.Cancel(); return; }

                                                        storageData.DeleteFiles(errorFiles);

                                                        ThreadFactory.Start(GlobalSettings.Instance.ProcessCount, errorFiles, parse_cancel.Token, (file) =>
                                                        {
                                                            try
                                                            {
                                                                if (!IsIScan || GlobalSettings.Instance.app.closing || parse_cancel.Token.IsCancellationRequested) { parse_cancel?.Cancel(); return; }
                                                                storageData.InsertFiles(file);

                                                                // updc counts inserts across both passes for this
                                                                // folder. The progress sent is checked batches plus
                                                                // inserts so far.
                                                                System.Threading.Interlocked.Increment(ref updc);

                                                                bw.ReportProgress(ChekedCount + updc, f);
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                ExceptionFunctions.Catch(ex, "ParseFiles");
                                                            }
                                                        });

                                                        ThreadFactory.Start(GlobalSettings.Instance.ProcessCount, newFiles, parse_cancel.Token, (file) =>
                                                        {
                                                            try
                                                            {
                                                                if (!IsIScan || GlobalSettings.Instance.app.closing || parse_cancel.Token.IsCancellationRequested) { parse_cancel?.Cancel(); return; }
                                                                storageData.InsertFiles(file);

                                                                System.Threading.Interlocked.Increment(ref updc);

                                                                bw.ReportProgress(ChekedCount + updc, f);
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                ExceptionFunctions.Catch(ex, "ParseFiles");
                                                            }
                                                        });

                                                        if (IsIScan && !GlobalSettings.Instance.app.closing && !parse_cancel.Token.IsCancellationRequested) { } else { parse_cancel?.Cancel(); return; }

                                                        storageData.UpdateFileStats_FindDublicate();

                                                        // Once a batch is done, every parsed file in it
                                                        // counts as checked.
                                                        System.Threading.Interlocked.Add(ref ChekedCount, filesParse.Count);

                                                        bw.ReportProgress(ChekedCount, f);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        ExceptionFunctions.Catch(ex, "ParseFiles");
                                                    }
                                                });

                                                // Duplicates are recomputed after each batch and
                                                // once more per folder.
                                                storageData.UpdateFileStats_FindDublicate();

                                                bw.ReportProgress(ChekedCount, f);
                                            }
                                            catch (Exception ex)
                                            {
                                                ExceptionFunctions.Catch(ex, "ParseFiles");
                                            }
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionFunctions.Catch(ex, "ParseFiles");
                                }
                            };
                            bw.ProgressChanged += (s, e) =>
                            {
                                try
                                {
                                    // UserState holds the folder path, which picks the progress
                                    // bar. ProgressPercentage carries a file count here, not a
                                    // percent.
                                    _folders?.FirstOrDefault(fd => fd.folderWatcher?.path == e?.UserState?.ToString())?.folderWatcher?.customContentVM.Update(e.ProgressPercentage);
                                    // Sums the checked counts of all folders. Negative values
                                    // count as 0.
                                    error_check = string.Format(Resources.Processed_files, _folders.Sum(su => Math.Max(0, su.folderWatcher?.customContentVM?.val ?? 0)));

                                    // Each progress step asks for a throttled reload and starts or
                                    // queues an upload, so new files are sent while the scan goes
                                    // on.
                                    ShowData();
                                    SendFiles();
                                }
                                catch (Exception ex)
                                {
                                    ExceptionFunctions.Catch(ex, "ParseFiles");
                                    GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_checking + ": " + ex.Message, NotificationItem.DisplayMode.both));
                                }
                            };
                            bw.RunWorkerCompleted += (s, e) =>
                            {
                                try
                                {
                                    // A forced reload so the final counts show even inside the
                                    // 5-second window.
                                    InParseProcess = false;
                                    operations_queue.Remove(operations.Parse);
                                    ShowData(true);
                                    if (operations_queue.Count(c => c == operations.Parse) == 1)
                                    {
                                        operations_queue.Remove(operations.Parse);
                                        ParseFiles();
                                    }

                                    parse_cancel?.Dispose();
                                    parse_cancel = null;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionFunctions.Catch(ex, "ParseFiles");
                                    GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_checking + ": " + ex.Message, NotificationItem.DisplayMode.both));
                                }
                            };
                            bw.RunWorkerAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "ParseFiles");
                    GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_checking + ": " + ex.Message, NotificationItem.DisplayMode.both));
                }
            }
        }

        private Boolean _InSendProcess;
        public Boolean InSendProcess
        {
            get { return _InSendProcess; }
            set
            {
                _InSendProcess = value;
                OnPropertyChanged("InSendProcess");
            }
        }

        /// <summary>
        /// Uploads the files the DB lists for the server. It asks the server which hashes it lacks,
        /// marks the rest Exists and uploads the missing ones in blocks. It then re-reads the list
        /// and repeats while any entry has status None. It stops when sharing is off, the app
        /// closes or the server check returns null.
        /// </summary>
        private void SendFiles()
        {
            if (!IsActivate)
            {
                return;
            }

            if (operations_queue.Count(c => c == operations.Send) < 2)
            {
                operations_queue.Add(operations.Send);
            }

            if (!InSendProcess)
            {
                try
                {
                    // Set before the worker starts, so a second call only queues a rerun.
                    InSendProcess = true;
                    using (BackgroundWorker bw = new BackgroundWorker{ WorkerReportsProgress = true })
                    {
                        bw.DoWork += (ss, e) =>
                        {
                            InSendProcess = true;
                            try
                            {
                                Int32 counter = 0;

                                List<ServerDataFileCheck> data = storageData.SelectFilesForServer().Where(w => Helpers.FileDirectoryFunctions.FileExists(w.path))?.ToList();

                                // stat is compared to the enum name as text, so unsent files must
                                // hold "None".
                                while(data != null && data.Count(c => c.stat == Item_File_Local.ServerExchangeStatus.None.ToString()) > 0)
                                {
                                    {
                                        // Sends the hash and size of every listed file, not only
                                        // unsent ones. resp.data holds the hashes the server does
                                        // not have.
                                        ServerDataFileCheckResponse resp = storageData.CheckExistsFilesOnServer(data?.Select(s => new ServerDataFileCheck() { hash = s.hash, size = s.size }).ToList());

                                        // A null response ends the run. The completion handler
                                        // still runs.
                                        if (resp == null) { return; }
                                        {
                                            // Exists
                                            List<String> exists = data?.Where(w => resp.data?.Contains(w.hash) != true)?.Select(s => s.hash)?.ToList();
                                            // Hashes missing from resp.data are marked Exists.
                                            // With resp.data null, every file counts as existing.
                                            storageData.UpdateServerStats(exists, Item_File_Local.ServerExchangeStatus.Exists);

                                            {
                                                bw.ReportProgress(0);

                                                if (GlobalSettings.Instance.app.closing || !IsActivate) { return; }

                                                if ((resp.data?.Count ?? 0) > 0)
                                                {
                                                    // NotExists
                                                    List<ServerDataFileCheck> notexists = data?.Where(w => resp.data?.Contains(w.hash) == true)?.ToList();

                                                    while (notexists?.Count > 0)
                                                    {
                                                        if (GlobalSettings.Instance.app.closing || !IsActivate) { return; }

                                                        List<ServerDataFileCheck> notexists_block = new List<ServerDataFileCheck>();

                                                        // A block fills until its size total reaches
                                                        // 5,200,000 or the list ends, and the file that
                                                        // crosses the limit is included. E.g. sizes
                                                        // 3,000,000, 3,000,000 and 1,000 give a block of the
                                                        // first two (6,000,000). A single file over the
                                                        // limit still forms a block of its own.
                                                        for (Int32 i = 0, maxsize = 0; maxsize < 5200000 && notexists.Count > i; i++)
                                                        {
                                                            if (GlobalSettings.Instance.app.closing || !IsActivate) { return; }
                                                            maxsize += notexists[i].size;
                                                            notexists_block.Add(notexists[i]);
                                                        }
                                                        if (GlobalSettings.Instance.app.closing || !IsActivate) { return; }
                                                        try
                                                        {
                                                            // NotExists ok
                                                            List<String> notexists_ok = storageData.UploadNewFilesToServer(notexists_block);
                                                            // A null reply from the upload marks the whole block
                                                            // as Exists.
                                                            if (notexists_ok == null) { notexists_ok = notexists_block.Select(s => s.hash)?.ToList() ?? new List<string>(); }
                                                            storageData.UpdateServerStats(notexists_ok, Item_File_Local.ServerExchangeStatus.Exists);

                                                            bw.ReportProgress(0);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            ExceptionFunctions.Catch(ex, "SendFiles");
                                                            GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_send + ": " + ex.Message, NotificationItem.DisplayMode.both));
                                                            // A failed block is marked Error, and the loop goes
                                                            // on to the next block.
                                                            storageData.UpdateServerStats(notexists_block.Select(s => s.hash).ToList(), Item_File_Local.ServerExchangeStatus.Error);
                                                        }

                                                        // NotExists Other
                                                        List<String> needStr = notexists_block.Select(s => s.hash)?.ToList();

                                                        if (GlobalSettings.Instance.app.closing || !IsActivate) { return; }

                                                        // Removes the handled block by hash. Every block
                                                        // holds at least one file, so the loop always ends.
                                                        notexists = notexists.Where(w => needStr?.Contains(w.hash) != true)?.ToList();

                                                        counter += notexists_block.Count;
                                                        // UserState carries the running upload count, shown
                                                        // as processed files.
                                                        bw.ReportProgress(0, counter.ToString());
                                                    }
                                                }

                                                if (!IsActivate) { return; }

                                                // Re-read after each round. The outer loop ends once
                                                // no entry is None any more.
                                                data = storageData.SelectFilesForServer().Where(w => Helpers.FileDirectoryFunctions.FileExists(w.path))?.ToList();
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionFunctions.Catch(ex, "SendFiles");
                                GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_send + ": " + ex.Message, NotificationItem.DisplayMode.both));
                            }
                        };
                        bw.ProgressChanged += (s, e) =>
                        {
                            try
                            {
                                // Each progress step triggers a throttled reload. error_send is
                                // cleared unless a count was passed.
                                ShowData();

                                error_send = string.Empty;
                                if(!string.IsNullOrWhiteSpace(e.UserState?.ToString()))
                                {
                                    error_send = string.Format(Resources.Processed_files, e.UserState?.ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionFunctions.Catch(ex, "SendFiles");
                                GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_send + ": " + ex.Message, NotificationItem.DisplayMode.both));
                            }
                        };
                        bw.RunWorkerCompleted += (s, e) =>
                        {
                            try
                            {
                                InSendProcess = false;
                                ShowData(true);
                                error_send = string.Empty;
                                // Same rerun rule as the other jobs: at most one pending Send runs
                                // after this one.
                                operations_queue.Remove(operations.Send);
                                if (operations_queue.Count(c => c == operations.Send) == 1)
                                {
                                    operations_queue.Remove(operations.Send);
                                    SendFiles();
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionFunctions.Catch(ex, "SendFiles");
                                GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_send + ": " + ex.Message, NotificationItem.DisplayMode.both));
                            }
                        };
                        bw.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "SendFiles");
                    GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, Resources.error_checking + ": " + ex.Message, NotificationItem.DisplayMode.both));
                }
            }
        }

        public WizardCommand<string> IDeleteMapFile
        {
            get
            {
                return new WizardCommand<string>((p) =>
                {
                    try
                    {
                        Helpers.FileDirectoryFunctions.FileDelete(p);
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "IDeleteMapFile");
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, ex.Message, NotificationItem.DisplayMode.both));
                    }
                });
            }
        }

        public WizardCommand<string> IOpenInFolder
        {
            get
            {
                return new WizardCommand<string>((p) =>
                {
                    try
                    {
                        // Opens Explorer with the file selected. The path is quoted so paths with
                        // spaces stay whole.
                        System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + p + "\"");
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "IOpenInFolder");
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, ex.Message, NotificationItem.DisplayMode.both));
                    }
                });
            }
        }

        public WizardCommand<string> ICopyFilePath
        {
            get
            {
                return new WizardCommand<string>((p) =>
                {
                    try
                    {
                        Clipboard.SetText(p);
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.info, Resources.CopyFilePathSuccess + ": " + p, NotificationItem.DisplayMode.both));
                    }
                    catch (Exception ex)
                    {
                        ExceptionFunctions.Catch(ex, "ICopyFilePath");
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, ex.Message, NotificationItem.DisplayMode.both));
                    }
                });
            }
        }

        public WizardCommand<string> IOpenDetails
        {
            get
            {
                return new WizardCommand<string>(
                    (p) =>
                    {
                        try
                        {
                            SimpleWindow window = new SimpleWindow(p, new ReplayInfoTabsViewModel(p));
                            window.Show();
                            window.Focus();
                        }
                        catch (Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "IOpenDetails");
                            GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error, ex.Message, NotificationItem.DisplayMode.both));
                        }
                    },
                    (p) =>
                    {
                        // Details are available only for replay storage.
                        return storageData is StorageItem_Replay;
                    }
                 );
            }
        }

        private String _fileNameFilter;
        public String fileNameFilter
        {
            get { return _fileNameFilter; }
            set
            {
                _fileNameFilter = value;
                OnPropertyChanged("fileNameFilter");
                Filter();
            }
        }

        private String _extInfoFilter;
        public String extInfoFilter
        {
            get { return _extInfoFilter; }
            set
            {
                _extInfoFilter = value;
                OnPropertyChanged("extInfoFilter");
                Filter();
            }
        }

        public ObservableCollection<ComboBoxItem<Item_File_Local.ServerExchangeStatus>> serverStatusList { get; set; }
        private ComboBoxItem<Item_File_Local.ServerExchangeStatus> _serverStatusFilter;
        public ComboBoxItem<Item_File_Local.ServerExchangeStatus> serverStatusFilter {
            get
            {
                return _serverStatusFilter;
            }
            set
            {
                _serverStatusFilter = value;
                OnPropertyChanged("serverStatusFilter");
                Filter();
            }
        }
        public ObservableCollection<ComboBoxItem<Item_File_Local.FileStatus>> fileStatusList { get; set; }
        private ComboBoxItem<Item_File_Local.FileStatus> _fileStatusFilter;
        public ComboBoxItem<Item_File_Local.FileStatus> fileStatusFilter {
            get
            {
                return _fileStatusFilter;
            }
            set
            {
                _fileStatusFilter = value;
                OnPropertyChanged("fileStatusFilter");
                Filter();
            }
        }

        private List<StorageItem> originalItems;
        /// <summary>
        /// Applies the four filters to originalItems on a worker and swaps in the result on
        /// completion. Filters combine with AND, and the text filters ignore case. A group passes
        /// when at least one of its files matches. The selection is cleared first.
        /// </summary>
        private void Filter()
        {
            selectedItemIndex = -1;

            using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
            {
                //Filter
                List<StorageItem> _items = new List<StorageItem>(originalItems ?? new List<StorageItem>());

                // _items is copied on the calling thread before the worker starts, so the worker
                // filters that snapshot.
                bw.DoWork += (ss, e) =>
                {
                    if (originalItems == null) { originalItems = new List<StorageItem>(); }
                    if (originalItems?.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(fileNameFilter))
                        {
                            _items = _items.Where(w => w.files.Count(c => c.fileName.ToLower().Contains(fileNameFilter.ToLower())) > 0).ToList();
                        }
                        if (!string.IsNullOrWhiteSpace(extInfoFilter))
                        {
                            _items = _items.Where(w => w.files.Count(c => c.extendedInfo?.filterSource?.ToLower()?.Contains(extInfoFilter.ToLower()) == true) > 0).ToList();
                        }

                        if (serverStatusFilter != null && serverStatusFilter.value != Item_File_Local.ServerExchangeStatus.None)
                        {
                            _items = _items.Where(w => w.files.Count(c => c.serverStatus == serverStatusFilter.value) > 0).ToList();
                        }
                        if (fileStatusFilter != null && fileStatusFilter.value != Item_File_Local.FileStatus.None)
                        {
                            _items = _items.Where(w => w.files.Count(c => c.fileStatus == fileStatusFilter.value) > 0).ToList();
                        }
                    }
                };
                // Setting files raises the change event and reapplies the sort. When Filter calls
                // overlap, the last one to complete sets the list.
                bw.RunWorkerCompleted += (s, e) => { files = new ObservableCollection<StorageItem>(_items); };

                bw.RunWorkerAsync();
            }
        }
    }
}
