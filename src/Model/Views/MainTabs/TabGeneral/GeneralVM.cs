using System;
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.Model.Helpers;

namespace SyriZa.Model.Views.MainTabs.TabGeneral
{
    /// <summary>
    /// Main-tab content: a search panel on the left and replay info tabs on the right. The panel's
    /// selection callback shows the picked replay in replayInfo.
    /// </summary>
    public class GeneralVM : OnPropertyChange, IMainTabContent
    {
        public ISearchVM leftPanel { get; set; }
        public ReplayInfoTabsViewModel replayInfo { get; set; }
        /// <summary>
        /// This constructor uses a single history template. ScrollToFile only acts on a
        /// Search_TabsPanelVM, so for this instance it does nothing.
        /// </summary>
        public GeneralVM()
        {
            replayInfo = new ReplayInfoTabsViewModel();
            leftPanel = new SearchTemplateVM(Guid.Empty, FolderViewerVM.Type.History,
                (replay) => { replayInfo.DisplayReplay(replay); }, null);
        }
        public GeneralVM(FolderViewerVM.Type type)
        {
            replayInfo = new ReplayInfoTabsViewModel();
            leftPanel = Search_TabsPanelVM.Create(type, (replay) => { replayInfo.DisplayReplay(replay); },
                (tab) => { replayInfo?.SetCurrentTabId(tab); });
        }
        public void ScrollToFile(SearchTemplateVM.CmdParams droppedFile)
        {
            // Any missing link in this chain gives null, and the scroll is then skipped.
            var search_localVM = (leftPanel as Search_TabsPanelVM)?.tabControl?.selectedItem?.template;
            search_localVM?.ScrollToFile(droppedFile);
        }
    }
}
