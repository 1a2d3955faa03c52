/*
 * Switcher view model for a third game line, using only the shared base behaviour plus its own
 * folder watcher.
 */
using SyriZa.Model.Views.Controls;
using SyriZa.Switcher;

namespace SyriZa.Model.Views.MainTabs.TabSwitcher
{
    public class Switcher_Netease : Switcher_Base
    {
        protected override string tab_type_name => Properties.Resources.switcher_Netease;

        public Switcher_Netease() : base(new SwitcherItem_Netease())
        {
            // Assigning the watcher runs the base setter's validation and version read.
            gameFolder = new FolderWatcher(Properties.Resources.SelectGameFolder, savedGameFolder, p =>
            {
                savedGameFolder = p;
                SetCurrentVersion(p);
            }, WatcherMode.All, p => SetCurrentVersion(p));
        }
    }
}
