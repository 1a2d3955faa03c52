/*
 * Switcher view model for one game version range, adding two editable command-line argument
 * strings to the shared base behaviour.
 */
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Switcher;

namespace SyriZa.Model.Views.MainTabs.TabSwitcher
{
    public class Switcher_129_131 : Switcher_Base
    {
        protected override string tab_type_name => Properties.Resources.switcher_129_131;

        /// <summary>
        /// Backed by settings.cmd_args_new. The settings file is saved only when the value actually
        /// changes.
        /// </summary>
        public string cmd_args_131
        {
            get => switcher.settings.cmd_args_new;
            set
            {
                bool c = switcher.settings.cmd_args_new != value;
                switcher.settings.cmd_args_new = value;
                if (c) GlobalSettings.Instance.local_Switcher.Save();
            }
        }

        /// <summary>
        /// Backed by settings.cmd_args_old, with the same save-on-change rule.
        /// </summary>
        public string cmd_args_129
        {
            get => switcher.settings.cmd_args_old;
            set
            {
                bool c = switcher.settings.cmd_args_old != value;
                switcher.settings.cmd_args_old = value;
                if (c) GlobalSettings.Instance.local_Switcher.Save();
            }
        }

        public Switcher_129_131() : base(new SwitcherItem_129_131())
        {
            // Assigning gameFolder runs the base setter, which validates and stores the path. The
            // first callback stores a newly chosen path and refreshes the detected version, and
            // the last callback only refreshes the version.
            gameFolder = new FolderWatcher(Properties.Resources.SelectGameFolder, savedGameFolder, p =>
            {
                savedGameFolder = p;
                SetCurrentVersion(p);
            }, WatcherMode.All, p => SetCurrentVersion(p));
        }
    }
}
