/*
 * Shows saved searches as a history list and sends the replays of the chosen entry to a display
 * callback given in the constructor. historyItems holds no state of its own: each read builds a
 * new collection from the global search data. That collection keeps only entries with at least one
 * replay, sorted descending by the first 16 characters of Name. Setting selectedHistoryItem calls
 * displayReplayList at once. The delete commands edit the global list and then raise a change for
 * historyItems so that bindings read it again.
 */
using SyriZa.Model;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    //History
    public class SearchHistoryVM : OnPropertyChange, ISearchForm, IDisposable
    {
        private TS_SearchData _selectedHistoryItem;
        private SetListItemViews displayResult;

        /// <summary>
        /// Each read makes a new collection, so a removal only shows up after the OnPropertyChanged
        /// call in the delete commands.
        /// </summary>
        public ObservableCollection<TS_SearchData> historyItems => new ObservableCollection<TS_SearchData>(GlobalSettings.Instance.app.searchData
                .Where(w => w != null && w.listReplays?.Count > 0)
                .OrderByDescending(o => o.Name?.Substring(0, 16)));

        public TS_SearchData selectedHistoryItem
        {
            get => _selectedHistoryItem;
            set { _selectedHistoryItem = value; OnPropertyChanged(nameof(selectedHistoryItem)); displayReplayList(); }
        }
        public WizardCommand IDelete => new WizardCommand(() =>
        {
            // The entry is looked up by guid in the filtered list, so only entries that are shown
            // can be removed.
            GlobalSettings.Instance.app.searchData.Remove(historyItems.FirstOrDefault(f => f.guid == selectedHistoryItem.guid));
            OnPropertyChanged(nameof(historyItems));
        },
        () => selectedHistoryItem != null);
        /// <summary>
        /// Enabled only for the guid of the currently selected entry, so a row button works only on
        /// the selected row.
        /// </summary>
        public WizardCommand<Guid> IDeleteGuid => new WizardCommand<Guid>((guid) =>
        {
            GlobalSettings.Instance.app.searchData.Remove(historyItems.FirstOrDefault(f => f.guid == guid));
            OnPropertyChanged(nameof(historyItems));
        },
        (guid) => selectedHistoryItem?.guid == guid);

        public SearchHistoryVM(SetListItemViews displayResult)
        {
            this.displayResult = displayResult;
        }
        private void displayReplayList()
        {
            // With no selection, a null list is sent in History mode to empty the display.
            if (selectedHistoryItem == null)
            {
                displayResult?.Invoke(FolderViewerVM.Mode.History, FolderViewerVM.Type.Local,null);
                return;
            }

            Search.Site.SearchItem.SourceType sourceType = Search.Site.SearchItem.SourceType.None;
            // The stored source type string is parsed ignoring case. The result picks Local for
            // None and Remote for any other value.
            Enum.TryParse(selectedHistoryItem.sourceType, true, out sourceType);

            // Site entries become remote items. Local entries become items only if their file
            // still exists, and the Where drops the nulls left by missing files.
            displayResult?.Invoke(FolderViewerVM.Mode.History,
                sourceType == Search.Site.SearchItem.SourceType.None ? FolderViewerVM.Type.Local : FolderViewerVM.Type.Remote,
                selectedHistoryItem?.listReplays?.Select(s => s.isFromSite
                    ? FileOrFolder.Item_File_Remote.Create(sourceType
                        , s.name
                        , s.path_data
                        , s.path_data_sub
                        , s.path
                        , s.pagePath
                        ) as FileOrFolder.Item_Base
                    : (FileDirectoryFunctions.FileExists(s.path)
                        ? FileOrFolder.Item_File_Local.Create(s.path, s.path_relative)
                        : null)
                    ).Where(w => w != null).ToList());
        }

        public void Dispose()
        {

        }


        public void UpdateSearchPath(string path)
        {
        }
    }
}
