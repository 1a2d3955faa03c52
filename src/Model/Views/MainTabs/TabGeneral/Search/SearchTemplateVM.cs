/*
 * Pairs a file list view with a search form for one tab. The list's path callback forwards path
 * changes to the form's UpdateSearchPath. The form is a history view for the History type and a
 * SearchBaseVM for any other type, and either one sends its results into the list through
 * SetItems. Dispose only disposes the form.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Tool;
using System;


namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    public class SearchTemplateVM : ISearchVM, IDisposable
    {
        /// <summary>
        /// Holds a dropped file's path and its folder, which cannot change after construction.
        /// </summary>
        public class CmdParams
        {
            public string filePath { get; private set; }
            public string folderPath { get; private set; }
            public CmdParams(string filePath, string folderPath)
            {
                this.filePath = filePath;
                this.folderPath = folderPath;
            }
        }

        private FolderViewerVM _itemListControl;
        private ISearchForm _searchForm;
        public FolderViewerVM itemListControl
        {
            get => _itemListControl;
            set
            {
                _itemListControl = value;
                OnPropertyChanged(nameof(itemListControl));
            }
        }

        public ISearchForm searchForm
        {
            get => _searchForm;
            set
            {
                _searchForm = value;
                OnPropertyChanged(nameof(searchForm));
            }
        }

        public SearchTemplateVM(Guid parent_tab_id, FolderViewerVM.Type type, DisplayReplayData displayReplayData, SetGuid displayReplayData_setCurrentTab) : base(displayReplayData, displayReplayData_setCurrentTab)
        {
            // The callback uses searchForm, which is assigned after the list. Until then the
            // null-conditional call drops path changes.
            itemListControl = new FolderViewerVM(displayReplayData, p =>
            {
                searchForm?.UpdateSearchPath(p);
            });

            // Both branches wrap the same SetItems call, so the list gets results the same way
            // whichever form is used.
            searchForm = type != FolderViewerVM.Type.History ? (ISearchForm)new SearchBaseVM(parent_tab_id, type, (mode, t, items) =>
                      {
                          itemListControl?.SetItems(mode, t, items);
                      }) : new SearchHistoryVM((mode, t, items) =>
                      {
                          itemListControl?.SetItems(mode, t, items);
                      });
        }


        public void Dispose()
        {
            searchForm?.Dispose();
        }

        public void ScrollToFile(CmdParams droppedFile)
        {
            // Needs a non-blank folder, but filePath is passed on without a check.
            if (droppedFile != null && !string.IsNullOrWhiteSpace(droppedFile.folderPath))
            {
                // The form moves to the folder before the list scrolls, so the scroll runs against
                // that folder's listing.
                searchForm?.UpdateSearchPath(droppedFile.folderPath);
                itemListControl.ScrollToReplay(droppedFile.filePath);
            }
        }
    }
}
