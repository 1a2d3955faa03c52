using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Modules.Module_Notification;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Linq;
using System.Threading;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    /// <summary>
    /// Wraps a local or remote search form, runs its search on a BackgroundWorker, and passes the
    /// sorted results to displayResult.
    /// </summary>
    public class SearchBaseVM : OnPropertyChange, ISearchForm, IDisposable
    {
        private Search_Form _form;
        public Search_Form form { get { return _form; } set { _form = value; OnPropertyChanged("form"); } }
        public void Dispose()
        {
            form?.Dispose();
        }
        private SetListItemViews displayResult;

        public SearchBaseVM(Guid parent_tab_id, FolderViewerVM.Type type,
            SetListItemViews displayResult)
        {
            this.displayResult = displayResult;
            // Any other type leaves form null, so CanSearch is false and Search only raises the
            // missing-parameters notification.
            switch (type)
            {
                case FolderViewerVM.Type.Local:
                    form = new Search_Folder_View(parent_tab_id, () => this.ISearch?.CanExecute(null), displayResult);
                    break;
                case FolderViewerVM.Type.Remote:
                    form = new SearchSiteVM(parent_tab_id, () => this.ISearch?.CanExecute(null), displayResult);
                    break;
            }
        }

        public void UpdateSearchPath(string path)
        {
            form?.UpdateSearchPath(path);
        }

        private CancellationTokenSource stopSearch;
        private int searchRun;
        /// <summary>
        /// True exactly while a token source exists. Setting false cancels the running search's
        /// token and drops the source.
        /// </summary>
        public bool IsSearching
        {
            get
            {
                return stopSearch != null;
            }
            set
            {
                if (value)
                {
                    stopSearch = new CancellationTokenSource();
                }
                else
                {
                    stopSearch?.Cancel();
                    stopSearch = null;
                }
                OnPropertyChanged("IsSearching");
            }
        }
        private string _searchStatus;
        public string searchStatus { get { return _searchStatus; } set { _searchStatus = value; OnPropertyChanged("searchStatus"); } }

        public WizardCommand ISearch
        {
            get
            {
                return new WizardCommand(
                    () => Search(),
                    () =>
                    {
                        return form?.CanSearch() ?? false;
                    });
            }
        }
        private void Search()
        {
            // A second invocation during a search acts as a cancel toggle.
            if (IsSearching)
            {
                searchStatus = $"{searchStatus}{Environment.NewLine}{Resources.Canceled_manually}";
                IsSearching = false;
                return;
            }
            if (form?.CanSearch() ?? false)
            {
                this.IsSearching = true;
                // Kept locally because IsSearching = false nulls stopSearch, yet the worker must
                // still see this run's cancellation.
                CancellationTokenSource searchToken = stopSearch;
                // Numbers each run so that a cancelled run finishing after a newer one has started
                // is ignored on completion.
                int run = ++searchRun;
                // Clears the displayed list before the search starts.
                this.displayResult?.Invoke(FolderViewerVM.Mode.Search, form.type, null);
                using (BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true })
                {
                    bw.DoWork += (ss, e) =>
                    {
                        e.Result = form.Search(searchToken.Token, (value, desc) => { bw?.ReportProgress(value, desc); });
                    };
                    bw.ProgressChanged += (s, e) =>
                    {
                        searchStatus = e.UserState?.ToString();
                    };
                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        if (run != searchRun)
                        {
                            return;
                        }
                        // An error or a null result shows an empty list instead of stale items.
                        if (e.Error != null || e.Result == null)
                        {
                            this.displayResult?.Invoke(FolderViewerVM.Mode.Search, form.type, null);
                        }
                        else
                        {
                            List<Item_Base> result = (List<Item_Base>)e.Result;
                            // Folders first, then by extension and name, both descending; items
                            // that are not Item_File_Local sort with a null extension.
                            this.displayResult?.Invoke(FolderViewerVM.Mode.Search, form.type,
                                result.OrderByDescending(o => o is Item_Folder)
                                    .ThenByDescending(o => (o as Item_File_Local)?.fileExt)
                                    .ThenByDescending(o => o.fileName).ToList());
                            // History is saved only for non-empty results.
                            if ((result?.Count ?? 0) > 0)
                            {
                                form.SaveSearchHistory(result);
                            }
                        }

                        // Notifies with the last progress message before the status is cleared.
                        GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.info,
                    searchStatus, NotificationItem.DisplayMode.both));

                        searchStatus = null;
                        this.IsSearching = false;
                    };
                    bw?.RunWorkerAsync();
                }
            }
            else
            {
                searchStatus = null;
                GlobalSettings.Instance.modules.notification.Notify(new NotificationItem(NotificationItem.NotificationType.error
                , Resources.Set_search_params, NotificationItem.DisplayMode.both));
                this.IsSearching = false;
            }
        }
    }
}
