/*
 * Tab panel for site searches that builds Remote-type templates. Its persistence hooks return at
 * once, so remote tabs are never restored from settings or removed from them.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using System;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    //Search on site
    public class SearchRemoteVM : Search_TabsPanelVM
    {
        public SearchRemoteVM(DisplayReplayData displayReplayData, SetGuid displayReplayData_setCurrentTab) : base(displayReplayData, displayReplayData_setCurrentTab)
        {
        }
        protected override SearchTemplateVM CreateForm(Guid parent_tab_id)
        {
            return new SearchTemplateVM(parent_tab_id, FolderViewerVM.Type.Remote, displayReplayData, displayReplayData_setCurrentTab);
        }
        protected override void LoadSavedTabs()
        {
            return;
        }

        protected override void RemoveTabFromSave(Guid tabID)
        {
            return;
        }
    }
}
