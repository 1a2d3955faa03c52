/*
 * Runs searches on the local PC as tabs. CreateForm builds Local-type search templates.
 * LoadSavedTabs rebuilds tabs from the tab store in global settings, and RemoveTabFromSave drops a
 * closed tab from that store.
 */
using SyriZa.Model;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    //Search on PC
    public class SearchLocalVM : Search_TabsPanelVM
    {
        public SearchLocalVM(DisplayReplayData displayReplayData, SetGuid displayReplayData_setCurrentTab) : base(displayReplayData, displayReplayData_setCurrentTab)
        {

        }

        protected override SearchTemplateVM CreateForm(Guid parent_tab_id)
        {
            return new SearchTemplateVM(parent_tab_id, FolderViewerVM.Type.Local, displayReplayData, displayReplayData_setCurrentTab);
        }

        protected override void LoadSavedTabs()
        {
            // Restores nothing unless the store exists and its first value is non-null.
            if (GlobalSettings.Instance.app.tabs != null && GlobalSettings.Instance.app.tabs.Values.FirstOrDefault() != null)
            {
                // Creates the tab list on demand, so restored tabs are added to any tabs already
                // present.
                if (tabControl.items == null)
                {
                    tabControl.items = new ObservableCollection<Search.SearchItem>();
                }

                foreach (var item in GlobalSettings.Instance.app.tabs)
                {
                    // The number is Count + 1, so tabs are numbered from 1 in the order the store
                    // is enumerated. The store key becomes the tab id, and the callbacks route
                    // creation, selection and closing back to this panel.
                    tabControl.items.Add(new Search.SearchItem(tabControl.items.Count + 1,
                        item.Key,
                        (Guid id) => CreateForm(id),
                        (Guid id) => SetTab(id),
                        (Guid id) => CloseTab(id)));
                }
            }
        }

        protected override void RemoveTabFromSave(Guid tabID)
        {
            // A tab id that is not in the store leaves it unchanged.
            if (GlobalSettings.Instance.app.tabs.ContainsKey(tabID))
            {
                GlobalSettings.Instance.app.tabs.Remove(tabID);
            }
        }
    }
}
