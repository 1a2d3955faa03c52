using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Modules.Module_Notification;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using System.Windows.Controls;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    /// <summary>
    /// Abstract base that keeps the two values passed at construction for derived search view
    /// models; nothing here checks them for null.
    /// </summary>
    public abstract class ISearchVM : OnPropertyChange
    {
        protected DisplayReplayData displayReplayData;
        protected SetGuid displayReplayData_setCurrentTab;
        protected ISearchVM(DisplayReplayData displayReplayData, SetGuid displayReplayData_setCurrentTab)
        {
            this.displayReplayData = displayReplayData;
            this.displayReplayData_setCurrentTab = displayReplayData_setCurrentTab;
        }
    }
}
