/*
 * Manages a row of search tabs in which a tab numbered 0 always sits at the end as a placeholder;
 * selecting it turns it into a real tab and adds a fresh placeholder. Subclasses supply loading
 * and removal of saved tabs and the form each tab shows, and Create picks the local or remote
 * subclass. _CreateTab does both new-tab and dropped-path work, while CloseTab and the close-all
 * handler keep at least one numbered tab in the row.
 */
using Delimon.Win32.IO;

using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;

using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    public abstract class Search_TabsPanelVM : ISearchVM
    {
        private bool _IsAllowDrop = false;

        /// <summary>
        /// Subclasses keep the saved tab list in step: LoadSavedTabs runs in the constructor, and
        /// RemoveTabFromSave runs for every tab that is closed.
        /// </summary>
        protected abstract void LoadSavedTabs();
        protected abstract void RemoveTabFromSave(Guid tabID);
        protected abstract SearchTemplateVM CreateForm(Guid parent_tab_id);


        public TabControlScrollVM<SearchItem> tabControl { get; set; }

        public bool IsAllowDrop
        {
            get
            {
                return _IsAllowDrop;
            }
            set
            {
                _IsAllowDrop = value;
                this.OnPropertyChanged("IsAllowDrop");
            }
        }



        /// <summary>
        /// One tab is made per dropped path, but only the last one changes the selection.
        /// </summary>
        public void OpenDroppedFile(string[] files)
        {
            for (int f = 0; f < files.Length; f++)
            {
                _CreateTab(files[f], f == files.Length - 1);
            }
        }


        protected Search_TabsPanelVM(DisplayReplayData displayReplayData, SetGuid displayReplayData_setCurrentTab) : base(displayReplayData, displayReplayData_setCurrentTab)
        {
            // The first delegate handles a chosen tab: the placeholder makes a new tab, and a real
            // tab shows its data and becomes the only checked tab. The others select the
            // placeholder, list only numbered tabs, and close all tabs.
            tabControl = new TabControlScrollVM<SearchItem>((tab) =>
            {
                displayReplayData_setCurrentTab?.Invoke(tab?.tabID ?? Guid.Empty);

                if (tab != null)
                {
                    if (tab.tab_number == 0)
                    {
                        this._CreateTab(null);
                    }
                    else
                    {
                        tab.CallShowData();
                        tabControl?.items?.ToList()?.ForEach(f => f.IsChecked = false);
                        tab.IsChecked = true;
                    }
                }
            }, () =>
            {
                tabControl.selectedItem = tabControl.items.FirstOrDefault(f => f.tab_number == 0);
            }, (tabs) => new ObservableCollection<SearchItem>(tabs.Where(w => w.tab_number > 0)), () =>
            {
                // Each tab is disposed and removed from the save before the collection is
                // replaced, and a new tab is made so the row is never empty.
                foreach (SearchItem l in tabControl.items)
                {
                    l.Dispose();
                    RemoveTabFromSave(l.tabID);
                }

                this.tabControl.items = new ObservableCollection<SearchItem>();
                _CreateTab();

                GC.Collect();
            });
            // Saved tabs load first, so the tab made next goes after them.
            LoadSavedTabs();
            this._CreateTab();
        }


        /// <summary>
        /// Does nothing for an empty id or when only one item remains.
        /// </summary>
        protected void CloseTab(Guid id)
        {
            if (id != Guid.Empty && tabControl.items.Count > 1)
            {
                int selectedIndex = tabControl.items.IndexOf(tabControl.selectedItem);

                SearchItem closedTab = tabControl.items.FirstOrDefault(w => w.tabID == id);
                int closedIndex = tabControl.items.IndexOf(closedTab);

                closedTab?.Dispose();
                RemoveTabFromSave(id);

                tabControl.items = new ObservableCollection<SearchItem>(tabControl.items.Where(w => w.tabID != id));

                // If no numbered tab is left, one is made from the placeholder.
                if (tabControl.items?.Count(w => w.tab_number > 0) == 0)
                {
                    _CreateTab();
                }

                // The selection moves back one place when it was at or after the closed tab: with
                // the selection at index 2 and the closed tab at 1, index 1 is selected; the
                // result is never below 0.
                tabControl.selectedItem = tabControl.items[Math.Max(selectedIndex >= closedIndex ? selectedIndex - 1 : selectedIndex, 0)];
            }
        }
        protected void SetTab(Guid id)
        {
            // Falls back to the first item when no tab has this id.
            tabControl.selectedItem = tabControl.items.FirstOrDefault(f => f.tabID == id) ?? tabControl.items.FirstOrDefault();
        }

        /// <summary>
        /// A path that is neither an existing folder nor an existing file gives no parameters, and
        /// the call then acts as a plain new tab.
        /// </summary>
        private void _CreateTab(string filePath = null, bool setSelectedItem = true)
        {
            SearchTemplateVM.CmdParams cpars = null;

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                FileAttributes attr = FileDirectoryFunctions.GetAttributes(filePath);

                if (attr.HasFlag(FileAttributes.Directory))
                {
                    if (FileDirectoryFunctions.DirectoryExists(filePath))
                    {
                        // For a folder only the folder is passed; for a file, both the file and
                        // its folder.
                        cpars = new SearchTemplateVM.CmdParams(null, filePath);
                    }
                }
                else
                {
                    if (FileDirectoryFunctions.FileExists(filePath))
                    {
                        cpars = new SearchTemplateVM.CmdParams(filePath, FileDirectoryFunctions.GetDirectoryName(filePath));
                    }
                }
            }

            if (this.tabControl.items == null)
            {
                this.tabControl.items = new ObservableCollection<SearchItem>();
            }

            if (cpars != null)
            {
                if (this.tabControl.items.FirstOrDefault(f => f.tab_number == 0) != null)
                {
                    // The placeholder is given the next number: with tabs numbered 1 and 0, the
                    // highest is 1, so it gets 2.
                    this.tabControl.items.FirstOrDefault(f => f.tab_number == 0)?.UpdateTemplate((tabControl.items.Count == 0 ? 0 : tabControl.items.Max(s => s.tab_number)) + 1);
                }
                else
                {
                    this.tabControl.items.Add(new SearchItem((tabControl.items.Count == 0 ? 0 : tabControl.items.Max(s => s.tab_number)) + 1, (id) => this.CreateForm(id), (id) => this.SetTab(id), (id) => this.CloseTab(id)));
                }

                // The last item is the tab just made or renumbered, which is scrolled to the
                // dropped path.
                this.tabControl.items.LastOrDefault()?.ScrollToFile(cpars);
            }
            else
            {
                // With no items the first tab is numbered 1; otherwise the placeholder is
                // renumbered as above.
                if (this.tabControl.items.Count == 0)
                {
                    this.tabControl.items.Add(new SearchItem(1, (id) => this.CreateForm(id), (id) => this.SetTab(id), (id) => this.CloseTab(id)));
                }
                else
                {
                    this.tabControl.items.FirstOrDefault(f => f.tab_number == 0)?.UpdateTemplate((tabControl.items.Count == 0 ? 0 : tabControl.items.Max(s => s.tab_number)) + 1);
                }
            }


            // A fresh placeholder is always added last, after the previous one has become a real
            // tab.
            tabControl.items.Add(new SearchItem(0, (id) => this.CreateForm(id), (id) => this.SetTab(id), (id) => this.CloseTab(id)));
            
            if (setSelectedItem)
            {
                // With more than two items, the second-to-last, the newest real tab, is selected;
                // otherwise the first item.
                if (tabControl.items.Count > 2)
                {
                    tabControl.selectedItem = tabControl.items[tabControl.items.Count - 2];
                }
                else
                {
                    tabControl.selectedItem = tabControl.items[0];
                }
            }
        }

        /// <summary>
        /// Returns null for any type other than Local or Remote.
        /// </summary>
        public static Search_TabsPanelVM Create(FolderViewerVM.Type type, DisplayReplayData displayReplayData, SetGuid displayReplayData_setCurrentTab)
        {
            switch (type)
            {
                case FolderViewerVM.Type.Local:
                    return new SearchLocalVM(displayReplayData, displayReplayData_setCurrentTab);
                case FolderViewerVM.Type.Remote:
                    return new SearchRemoteVM(displayReplayData, displayReplayData_setCurrentTab);
                default:
                    return null;
            }
        }
    }
}
