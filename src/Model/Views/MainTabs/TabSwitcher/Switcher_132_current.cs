/*
 * Switcher view model for another game version range, adding one command-line argument string,
 * backed by settings.cmd_args_old, to the shared base behaviour.
 */
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Switcher;

namespace SyriZa.Model.Views.MainTabs.TabSwitcher
{
    public class Switcher_132_current : Switcher_Base
    {
        protected override string tab_type_name => Properties.Resources.switcher_132_current;

        public string cmd_args
        {
            get => switcher.settings.cmd_args_old;
            set
            {
                // Saves the settings file only when the value differs from the stored one.
                bool c = switcher.settings.cmd_args_old != value;
                switcher.settings.cmd_args_old = value;
                if (c) GlobalSettings.Instance.local_Switcher.Save();
            }
        }

        public Switcher_132_current() : base(new SwitcherItem_current())
        {
            // The folder watcher follows the same pattern as the other switchers: store and
            // refresh on choice, or refresh only.
            gameFolder = new FolderWatcher(Properties.Resources.SelectGameFolder, savedGameFolder, p =>
            {
                savedGameFolder = p;
                SetCurrentVersion(p);
            }, WatcherMode.All, p => SetCurrentVersion(p));
        }
    }
}
